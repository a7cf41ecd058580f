/*
 * View model for one grid row that edits an IDocmanFileNameAttr record, one part of a file name.
 * The part is either fixed text (AttributeType 0) or taken from an attribute, whole (1) or by
 * start and length (2 and 3). The constructor builds the four-entry type list and then the
 * attribute list, which comes from the conditions attribute-name service filtered by 10200 and the
 * row's condition type. Property setters write straight into the wrapped record, set _attrChanged
 * and raise notifications for the visibility and text properties that depend on the type. Save and
 * SaveAs insert the record and clear the flag, while the commands and context menu only raise
 * events for the owning grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using imos.Data;
using imos.Data.Services.Data.Mem.Constraints;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Conditions;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;
using System.Windows;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.ContextMenus.DynContextMenus;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class DocmanFileNameItemViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewRemoveRowViewModel
    {
        #region events
        public event EventHandler OnAddNewRow;
        public event EventHandler OnRemoveRow;
        public event EventHandler OnArrowUpButtonClick;
        public event EventHandler OnArrowDownButtonClick;
        #endregion

        #region fields
        private IConditionsAttrNameDataMem _conditionsAttrNameData;
        /// <summary>
        /// Set by edits to type, attribute, fixed text, start and length; read by GetDataChanged
        /// and cleared again by Save and SaveAs.
        /// </summary>
        private bool _attrChanged;
        private IDocmanFileNameAttr _fileNameAttr;
        private DataListElement _selectedType;
        private List<DataListElement> _attributeTypeList;
        private DataListElement _selectedAttribute;
        private List<DataListElement> _attributeList;
        /// <summary>
        /// Cache for MaxLengthOfFixText; stays null until the record's field info yields a column
        /// size.
        /// </summary>
        private int? _maxLengthOfFixText;
        /// <summary>
        /// Second filter value passed after 10200 when loading the attribute list; changing it
        /// through CondType reloads the list.
        /// </summary>
        private int _condType;
        private RelayCommand _arrowDownButtonClick;
        private RelayCommand _arrowUpButtonClick;
        private IEnumerable<object> _contextMenu;
        private RelayCommand _addNewRowCommand;
        private RelayCommand _removeRowCommand;
        #endregion

        #region properties
        public IConditionsAttrNameDataMem ConditionsAttrNameData
        {
            // Resolved from ServiceLocator on first use unless a value was assigned through the
            // setter.
            get { return _conditionsAttrNameData ?? (_conditionsAttrNameData = ServiceLocator.Resolve<IConditionsAttrNameDataMem>()); }
            set { _conditionsAttrNameData = value; }
        }
        public DataListElement SelectedType
        {
            get { return _selectedType; }
            set
            {
                // When the row leaves fixed text (index 0) for an attribute type, the free text
                // held in Attribute is replaced by the selected attribute's key, or emptied,
                // before the type changes. For example, type 0 with text "ABC" switched to type 1
                // while attribute key "X" is selected leaves Attribute as "X".
                if (_selectedType.Index == 0 && value.Index != 0)
                {
                    if (_selectedAttribute != null)
                        _fileNameAttr.Attribute = _selectedAttribute.Key;
                    else
                        _fileNameAttr.Attribute = "";
                }
                SetProperty(ref _selectedType, value, () => SelectedType);
                // The type entry's Index is stored as AttributeType, so list positions and type
                // numbers must stay equal.
                if (_fileNameAttr != null)
                    _fileNameAttr.AttributeType = _selectedType.Index;
                // Every dependent property is refreshed because both the visible editors and the
                // meaning of Attribute depend on the type.
                OnPropertyChanged(() => this.AttributeComboBoxVisible);
                OnPropertyChanged(() => this.AttributeTextBoxVisible);
                OnPropertyChanged(() => this.AttributeStartVisible);
                OnPropertyChanged(() => this.AttributeLengthVisible);
                OnPropertyChanged(() => this.SelectedAttribute);
                OnPropertyChanged(() => this.FixText);
                OnPropertyChanged(() => this.Attribute);
                OnPropertyChanged(() => this.SelectedAttributeName);
                _attrChanged = true;
            }
        }

        public List<DataListElement> AttributeTypeList
        {
            get { return _attributeTypeList; }
        }

        public string Attribute
        {
            // The same record field holds the fixed text for type 0 and the attribute key for the
            // other types.
            get { return _fileNameAttr.Attribute; }
        }

        public string SelectedAttributeName
        {
            get
            {
                if (SelectedAttribute == null)
                    return string.Empty;
                return SelectedAttribute.Name;
            }
        }

        public DataListElement SelectedAttribute
        {
            get
            {
                return _selectedAttribute;
            }
            set
            {
                _selectedAttribute = value;
                if (_fileNameAttr != null)
                {
                    // A null selection clears the stored key to an empty string, while the type is
                    // left unchanged.
                    if (value == null)
                        _fileNameAttr.Attribute = string.Empty;
                    else
                        _fileNameAttr.Attribute = _selectedAttribute.Key;
                }
                _attrChanged = true;
                OnPropertyChanged(() => SelectedAttribute);
                OnPropertyChanged(() => Attribute);
                OnPropertyChanged(() => SelectedAttributeName);
            }
        }

        public List<DataListElement> AttributeList
        {
            get { return _attributeList; }
            set { SetProperty(ref _attributeList, value, () => AttributeList); }
        }

        /// <summary>
        /// The combo box is shown for types 1 to 3 and hidden for fixed text; without a record it
        /// defaults to visible.
        /// </summary>
        public Visibility AttributeComboBoxVisible
        {
            get
            {
                if (_fileNameAttr != null && _fileNameAttr.AttributeType == 0)
                    return Visibility.Hidden;
                else
                    return Visibility.Visible;
            }
        }

        public Visibility AttributeTextBoxVisible
        {
            get
            {
                // Mirror of AttributeComboBoxVisible: the text box only appears for type 0.
                if (_fileNameAttr != null && _fileNameAttr.AttributeType == 0)
                    return Visibility.Visible;
                else
                    return Visibility.Hidden;
            }
        }

        public Visibility AttributeStartVisible
        {
            get
            {
                // Start and length only apply to types 2 and 3, which cut a piece out of the
                // attribute value.
                if (_fileNameAttr != null && (_fileNameAttr.AttributeType == 0 || _fileNameAttr.AttributeType == 1))
                    return Visibility.Hidden;
                else
                    return Visibility.Visible;
            }
        }

        public Visibility AttributeLengthVisible
        {
            get
            {
                if(_fileNameAttr != null && (_fileNameAttr.AttributeType == 0 || _fileNameAttr.AttributeType == 1))
                    return Visibility.Hidden;
                else
                    return Visibility.Visible;
            }
        }

        public string FixText
        {
            get
            {
                // Returns the stored field whatever the type, so for attribute types this shows
                // the key.
                if (_fileNameAttr != null)
                    return _fileNameAttr.Attribute;
                return "";
            }
            set
            {
                // Writes are ignored unless the type is fixed text, so an attribute key cannot be
                // overwritten through this property.
                if (_fileNameAttr != null && _fileNameAttr.AttributeType == 0)
                {
                    _fileNameAttr.Attribute = value;
                    _attrChanged = true;
                    OnPropertyChanged(() => this.Attribute);
                    OnPropertyChanged(() => this.SelectedAttributeName);
                }
            }
        }

        public int MaxLengthOfFixText
        {
            get
            {
                if (!_maxLengthOfFixText.HasValue)
                {
                    // Column size of the record's ATTRIBUTE field, used as the text limit. If the
                    // lookup yields null, the cache stays empty, the lookup runs again on the next
                    // read and 0 is returned.
                    _maxLengthOfFixText = _fileNameAttr?.GetFieldInfo("ATTRIBUTE")?.ColumnSize;
                }
                return _maxLengthOfFixText ?? 0;
            }
        }

        public string Number
        {
            get
            {
                if (_fileNameAttr != null)
                    return _fileNameAttr.SequenceNum.ToString();
                return "";
            }
            set
            {
                if (_fileNameAttr != null)
                {
                    // Convert.ToInt32 maps a null string to 0 and throws FormatException on
                    // non-numeric text.
                    _fileNameAttr.SequenceNum = Convert.ToInt32(value);
                    OnPropertyChanged(() => this.Number);
                }
            }
        }

        public string AttributeStart
        {
            get
            {
                if (_fileNameAttr != null)
                    return _fileNameAttr.AttributeStart.ToString();
                return "";
            }
            set
            {
                int iValue = 0;
                if (_fileNameAttr != null)
                {
                    // TryParse leaves iValue at 0 on failure, so "" or "abc" stores 0.
                    int.TryParse(value, out iValue);
                    _fileNameAttr.AttributeStart = iValue;
                    _attrChanged = true;
                    OnPropertyChanged(() => this.AttributeStart);
                }
            }
        }

        public string AttributeLength
        {
            get
            {
                if (_fileNameAttr != null)
                    return _fileNameAttr.AttributeLength.ToString();
                return "";
            }
            set
            {
                int iValue = 0;
                if (_fileNameAttr != null)
                {
                    int.TryParse(value, out iValue);
                    _fileNameAttr.AttributeLength = iValue;
                    _attrChanged = true;
                    OnPropertyChanged(() => this.AttributeLength);
                }
            }
        }

        public int LNum
        {
            get { return _fileNameAttr.LNum; }
            // Plain pass-through to the record, with no change notification and no change flag.
            set { _fileNameAttr.LNum = value; }
        }
        #endregion

        protected override bool GetDataChanged()
        {
            // Only edits that set _attrChanged count as changes; Number and LNum edits do not.
            return _attrChanged;
        }

        public int CondType
        {
            get { return _condType; }
            set
            {
                // Assigning the current value does nothing. Otherwise the list is reloaded for the
                // new type, and for attribute types the stored key is matched again. A key missing
                // from the new list is cleared, while fixed text (type 0) is kept as it is.
                if (_condType != value)
                {
                    _condType = value;
                    FillAttributeList();
                    if (_fileNameAttr != null && _fileNameAttr.AttributeType != 0)
                    {
                        _selectedAttribute = AttributeList.FirstOrDefault(dle2 => dle2.Key == _fileNameAttr.Attribute);
                        _fileNameAttr.Attribute = _selectedAttribute == null ? string.Empty : _selectedAttribute.Key;
                    }
                    OnPropertyChanged(() => this.SelectedAttribute);
                    OnPropertyChanged(() => this.SelectedAttributeName);
                }
            }
        }

        private void FillAttributeList()
        {
            // The filter list holds 10200 and the current condition type, in that order.
            var list = ConditionsAttrNameData.GetDataListElementListByAttrVisibilityAndCondTypeFilteredAndOrdered(
                            new List<int> { 10200,
                                                _condType
                                          });

            // FirstOrDefault is used for the predicate's side effect: the first entry whose key
            // equals the stored attribute becomes _selectedAttribute. If none matches, the
            // previous selection stays.
            var selected = list.FirstOrDefault(attr =>
            {
                if(String.Compare(_fileNameAttr.Attribute, attr.Key) == 0)
                {
                    _selectedAttribute = attr;
                    return true;
                }
                return false;
            });

            // Assigned through the AttributeList setter so that bound views get a change
            // notification.
            AttributeList = new List<DataListElement>(list);
        }

        /// <summary>
        /// Builds the list straight from the database: one Read per visibility row, each named by
        /// Translate, then sorted by name. Because the loop does not stop, the last matching entry
        /// becomes the selection.
        /// </summary>
        private void FillAttributeList_NoCache()
        {
            DataListElement ele = null;
            List<DataListElement> list = new List<DataListElement>();

            var lvas = new ConditionsAttrVisibilityCollection(_sqlConnect).GetimosDataCollection(
                            new List<int> { 10200,
                                                _condType
                                          });

            ConditionsAttrName l = new ConditionsAttrName(_sqlConnect);

            foreach (IConditionsAttrVisibility at in lvas)
            {
                l.Read(new WhereTemplate { ID = "ATTRIBUTE", Value = at.Attribute });
                ele = new DataListElement()
                {
                    Name = Translate(l.MsgNum, l.Attribute),
                    Key = at.Attribute
                };
                list.Add(ele);
                if (String.Compare(_fileNameAttr.Attribute, at.Attribute) == 0)
                {
                    _selectedAttribute = ele;
                }
            }

            AttributeList = list.OrderBy(e => e.Name).ToList();
        }

        /// <summary>
        /// Builds the four type entries with Index 0 to 3 in list order.
        /// </summary>
        private void FillAttributeTypeList()
        {
            DataListElement ele = null;
            _attributeTypeList = new List<DataListElement>();

            ele = new DataListElement()
            {
                Index = 0,
                Name = Translate(25910, "fester Text")
            };

            _attributeTypeList.Add(ele);

            ele = new DataListElement()
            {
                Index = 1,
                Name = Translate(25911, "komplette Länge des Merkmals")
            };

            _attributeTypeList.Add(ele);

            ele = new DataListElement()
            {
                Index = 2,
                Name = Translate(25912, "Beginn des Merkmals")
            };

            _attributeTypeList.Add(ele);

            ele = new DataListElement()
            {
                Index = 3,
                Name = Translate(25913, "Ende des Merkmals")
            };
            _attributeTypeList.Add(ele);

            // The initial selection is found by indexing with the record's AttributeType, so a
            // value outside 0 to 3 throws ArgumentOutOfRangeException.
            _selectedType = _attributeTypeList[_fileNameAttr.AttributeType];
        }

        public DocmanFileNameItemViewModel(IDocmanFileNameAttr filenameAttr, int condType)
        {
            _fileNameAttr = filenameAttr;
            _condType = condType;
            // The type list is built before the attribute list; both read the record, so
            // filenameAttr must not be null.
            FillAttributeTypeList();
            FillAttributeList();
        }

        public void Save()
        {
            // The change flag is cleared only after Insert returns; if Insert throws, the row
            // stays marked as changed.
            _fileNameAttr.Insert();
            _attrChanged = false;
        }

        public void SaveAs(string docManagerName)
        {
            // The record is renamed before inserting, so it is stored under the new name.
            _fileNameAttr.Name = docManagerName;
            _fileNameAttr.Insert();
            _attrChanged = false;
        }

        public override object GetCopyPasteValue()
        {
            // Snapshot keyed by the names that SetCopyPasteValue reads back; AttrType is a
            // nullable int and the other values are strings.
            return new Dictionary<string, object>()
            {
                {"AttrType", SelectedType?.Index },
                {"Attribute", SelectedAttribute?.Key },
                {"AttributeStart", AttributeStart },
                {"AttributeLength", AttributeLength },
                {"FixText", FixText }
            };
        }

        public override void SetCopyPasteValue(object value)
        {
            IUIDispatcher dipatcher = new UIDispatcher();
            if (dipatcher != null)
            {
                // The paste runs later on the UI dispatcher through BeginInvoke, not during this
                // call.
                dipatcher.Dispatcher.BeginInvoke(new Action(() => {
                    Dictionary<string, object> dict = value as Dictionary<string, object>;
                    int attrType = 0;
                    // A missing or null AttrType falls back to 0, which is fixed text.
                    if (dict.ContainsKey("AttrType") && dict["AttrType"] != null)
                        attrType = (int)dict["AttrType"];
                    var typeToSet = AttributeTypeList.FirstOrDefault(dli => dli.Index == attrType);
                    // The type is applied first because the SelectedType setter rewrites Attribute
                    // when leaving type 0; the attribute selection follows and can overwrite it.
                    if (typeToSet != null)
                        SelectedType = typeToSet;
                    string attribute = dict.ContainsKey("Attribute") && dict["Attribute"] != null ? (string)dict["Attribute"] : string.Empty;
                    var attrToSet = AttributeList.FirstOrDefault(dli => dli.Key == attribute);
                    if (attrToSet != null)
                        SelectedAttribute = attrToSet;
                    string attrStart = dict.ContainsKey("AttributeStart") && dict["AttributeStart"] != null ? (string)dict["AttributeStart"] : string.Empty;
                    AttributeStart = (string)dict["AttributeStart"];
                    string attrLength = dict.ContainsKey("AttributeLength") && dict["AttributeLength"] != null ? (string)dict["AttributeLength"] : string.Empty;
                    AttributeLength = (string)dict["AttributeLength"];
                    // FixText comes last and takes effect only if the pasted type is 0, so it
                    // cannot overwrite a pasted attribute key.
                    FixText = (string)dict["FixText"];
                }));
            }
        }

        public RelayCommand ArrowDownButtonClick
        {
            get
            {
                // Created on first access and added to the base Commands collection once.
                if (_arrowDownButtonClick == null)
                {
                    _arrowDownButtonClick = new RelayCommand(ArrowDownButtonClickMethod);
                    Commands.Add(_arrowDownButtonClick);
                }
                return _arrowDownButtonClick;
            }
        }
        private void ArrowDownButtonClickMethod(object param)
        {
            // Only raises the event; moving the row is left to the subscriber.
            OnArrowDownButtonClick?.Invoke(this, EventArgs.Empty);
        }
        public RelayCommand ArrowUpButtonClick
        {
            get
            {
                if (_arrowUpButtonClick == null)
                {
                    _arrowUpButtonClick = new RelayCommand(ArrowUpButtonClickMethod);
                    Commands.Add(_arrowUpButtonClick);
                }
                return _arrowUpButtonClick;
            }
        }
        private void ArrowUpButtonClickMethod(object param)
        {
            OnArrowUpButtonClick?.Invoke(this, EventArgs.Empty);
        }

        public IEnumerable<object> GetMenuItems(object sender)
        {
            // Built on the first call and cached, with the add-row items followed by the
            // remove-row items; later calls return the cached sequence whatever the sender.
            return _contextMenu ?? (_contextMenu = (new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender)).Concat(new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender)));
        }

        #region add new row command
        public RelayCommand AddNewRowCommand
        {
            get
            {
                // Created lazily; unlike the arrow commands, it is not added to Commands.
                return _addNewRowCommand
                    ?? (_addNewRowCommand = new RelayCommand(AddNewRowCommandMethod));
            }
        }

        private void AddNewRowCommandMethod(object param)
        {
            // The grid that subscribes to OnAddNewRow creates the new row.
            OnAddNewRow?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region remove row command
        public RelayCommand RemoveRowCommand
        {
            get
            {
                return _removeRowCommand ?? (_removeRowCommand = new RelayCommand(RemoveRowCommandMethod));
            }
        }

        private void RemoveRowCommandMethod(object param)
        {
            // The grid that subscribes to OnRemoveRow removes the row.
            OnRemoveRow?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }
}
