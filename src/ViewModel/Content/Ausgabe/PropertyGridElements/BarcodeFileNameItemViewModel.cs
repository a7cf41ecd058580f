/*
 * Presents one part of a barcode file name as an editable grid row over an IBarcodeFileNameAttr
 * record. A part is either fixed text or an attribute used whole, from its start or from its end,
 * which are type indexes 0 to 3. The fixed text and the attribute key share the record's single
 * Attribute field, so switching type rewrites that field. CondType limits which attributes are
 * offered; setting it rebuilds the list and selects the stored key again. The add, remove and move
 * commands only raise events and leave the list itself to the owning collection, while edits set a
 * flag that GetDataChanged reports and SaveAs clears.
 */
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Services.Data.Mem.Constraints;
using imos.MVVMHelper;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using WPFFramework.ContextMenus.DynContextMenus;

namespace ElementManagerControl.ViewModel.Content.Ausgabe.PropertyGridElements
{
    public class BarcodeFileNameItemViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewRemoveRowViewModel
    {
        private IConditionsAttrNameDataMem _conditionsAttrNameData;
        /// <summary>
        /// This is the row's only change flag: the setters set it, SaveAs clears it, and
        /// GetDataChanged returns it.
        /// </summary>
        private bool _attrChanged = false;
        private imos.Data.Model.Basisdaten.IBarcodeFileNameAttr _fileNameAttr;
        private imos.Data.Model.Basisdaten.DataListElement _selectedType;
        private List<imos.Data.Model.Basisdaten.DataListElement> _attributeTypeList;
        private imos.Data.Model.Basisdaten.DataListElement _selectedAttribute;
        private List<imos.Data.Model.Basisdaten.DataListElement> _attributeList;
        /// <summary>
        /// Caches the column size of the record's ATTRIBUTE field once it is known.
        /// </summary>
        private int? _maxLengthOfFixText;
        private int _condType;

        private IEnumerable<object> _contextMenu;

        public event EventHandler OnAddNewRow;
        public event EventHandler OnRemoveRow;
        public event EventHandler OnArrowUpButtonClick;
        public event EventHandler OnArrowDownButtonClick;

        public IConditionsAttrNameDataMem ConditionsAttrNameData
        {
            get
            {
                // Resolved through the ServiceLocator on first use, unless a value was assigned
                // before that.
                return _conditionsAttrNameData ?? (_conditionsAttrNameData = ServiceLocator.Resolve<IConditionsAttrNameDataMem>());
            }
            set
            {
                _conditionsAttrNameData = value;
            }
        }
        public imos.Data.Model.Basisdaten.DataListElement SelectedType
        {
            get
            {
                return _selectedType;
            }
            set
            {
                // When leaving fixed text (index 0) for an attribute type, the field still holds
                // the typed text, so it is replaced by the selected attribute's key, or emptied
                // when none is selected. Moving between attribute types, or back to fixed text,
                // leaves the field as it is, so a key then shows as fixed text.
                if (_selectedType.Index == 0 && value.Index != 0)
                {
                    if (_selectedAttribute != null)
                    {
                        _fileNameAttr.Attribute = _selectedAttribute.Key;
                    }
                    else
                    {
                        _fileNameAttr.Attribute = "";
                    }
                }

                SetProperty(ref _selectedType, value, () => SelectedType);

                // The record's AttributeType is written before the notifications below, because
                // the visibility properties read the type from the record, not from _selectedType.
                if (_fileNameAttr != null)
                {
                    _fileNameAttr.AttributeType = _selectedType.Index;
                }

                this.OnPropertyChanged(() => AttributeComboBoxVisible);
                this.OnPropertyChanged(() => AttributeTextBoxVisible);
                this.OnPropertyChanged(() => AttributeStartVisible);
                this.OnPropertyChanged(() => AttributeLengthVisible);
                this.OnPropertyChanged(() => SelectedAttribute);
                this.OnPropertyChanged(() => FixText);
                this.OnPropertyChanged(() => Attribute);
                this.OnPropertyChanged(() => SelectedAttributeName);

                // Set even when the same type is chosen again.
                _attrChanged = true;
            }
        }
        public List<imos.Data.Model.Basisdaten.DataListElement> AttributeTypeList
        {
            get { return _attributeTypeList; }
        }
        public string Attribute
        {
            get  
            {
                return _fileNameAttr.Attribute; 
            }
        }
        public string SelectedAttributeName
        {
            get
            {
                if (SelectedAttribute == null)
                {
                    return string.Empty;
                }
                return SelectedAttribute.Name;
            }
        }
        public imos.Data.Model.Basisdaten.DataListElement SelectedAttribute
        {
            get { return _selectedAttribute; }
            set 
            {
                // Writes the key into the shared Attribute field whatever the type is, and null
                // empties the field.
                _selectedAttribute = value;

                if (_fileNameAttr != null)
                {
                    if (value == null)
                    {
                        _fileNameAttr.Attribute = string.Empty;
                    }
                    else
                    {
                        _fileNameAttr.Attribute = _selectedAttribute.Key;
                    }
                } 
                
                _attrChanged = true;
                this.OnPropertyChanged(() => SelectedAttribute);
                this.OnPropertyChanged(() => Attribute);
                this.OnPropertyChanged(() => SelectedAttributeName);
            }
        }
        public List<imos.Data.Model.Basisdaten.DataListElement> AttributeList
        {
            get
            {
                return _attributeList; 
            }
            set
            {
                SetProperty(ref _attributeList, value, () => AttributeList);                   
            }
        }
        public Visibility AttributeComboBoxVisible
        {
            get 
            {
                // Type 0 (fixed text) hides the combo box and shows the text box below; every
                // other type, and a row without a record, shows the combo box instead.
                if (_fileNameAttr != null)
                {
                    if (_fileNameAttr.AttributeType == 0)
                    {
                        return Visibility.Hidden;
                    }
                } 
                return Visibility.Visible; 
            }
        }
        public Visibility AttributeTextBoxVisible
        {
            get 
            {
                if (_fileNameAttr != null)
                {
                    if (_fileNameAttr.AttributeType == 0)
                    {
                        return Visibility.Visible;
                    }
                }
                return Visibility.Hidden; 
            }
        }
        public Visibility AttributeStartVisible
        {
            get
            {
                // Start and length inputs are shown only for types 2 and 3, or when the row has no
                // record; the same rule holds for AttributeLengthVisible.
                if (_fileNameAttr != null)
                {
                    if (_fileNameAttr.AttributeType == 0 || _fileNameAttr.AttributeType == 1)
                    {
                        return Visibility.Hidden;
                    }
                }
                return Visibility.Visible;
            }
        }
        public Visibility AttributeLengthVisible
        {
            get 
            {
                if (_fileNameAttr != null)
                {
                    if (_fileNameAttr.AttributeType == 0 || _fileNameAttr.AttributeType == 1)
                    {
                        return Visibility.Hidden;
                    }
                }
                return Visibility.Visible;
            }
        }
        public string FixText
        {
            get
            {
                if (_fileNameAttr != null)
                {
                    // Returns the shared Attribute field for every type, so on an attribute row it
                    // shows the key.
                    return _fileNameAttr.Attribute;
                }
                return "";
            }
            set
            {
                if (_fileNameAttr != null)
                {
                    // Ignored unless the row is fixed text, so typed or pasted text cannot replace
                    // an attribute key.
                    if (_fileNameAttr.AttributeType == 0)
                    {
                        _fileNameAttr.Attribute = value;                       
                        _attrChanged = true;
                        this.OnPropertyChanged(() => Attribute);
                        this.OnPropertyChanged(() => SelectedAttributeName);
                    }                   
                }               
            }
        }
        public int MaxLengthOfFixText
        {
            get
            {
                // Taken from the column size of the record's ATTRIBUTE field. When the record or
                // the field info is missing, nothing is cached, 0 is returned, and the lookup is
                // tried again on the next read.
                return _maxLengthOfFixText ?? (_maxLengthOfFixText = ((IimosData)_fileNameAttr)?.GetFieldInfo("ATTRIBUTE")?.ColumnSize) ?? 0;
            }
        }

        public string Number
        {
            get
            {
                if (_fileNameAttr != null)
                {
                    return _fileNameAttr.SequenceNum.ToString();
                }
                return "";
            }
            set
            {
                if (_fileNameAttr != null)
                {
                    // Expects digits, as written by the collection's RefreshNumber. It updates
                    // SequenceNum but does not set _attrChanged; the collection marks a move as a
                    // change itself.
                    _fileNameAttr.SequenceNum = Convert.ToInt32(value);
                    this.OnPropertyChanged(() => Number);
                }
            }
        }
        public string AttributeStart
        {
            get
            {
                if (_fileNameAttr != null)
                {
                    return _fileNameAttr.AttributeStart.ToString();
                }
                return "";
            }
            set
            {

                int start = 0;
                if (_fileNameAttr != null)
                {
                    // TryParse leaves 0 on bad or empty input, so "abc" or "" stores 0;
                    // AttributeLength behaves the same.
                    Int32.TryParse(value, out start);
                    _fileNameAttr.AttributeStart = start;
                    _attrChanged = true;
                    this.OnPropertyChanged(() => AttributeStart);
                }
            }
        }
        public string AttributeLength
        {
            get
            {
                if (_fileNameAttr != null)
                {
                    return _fileNameAttr.AttributeLength.ToString();
                }
                return "";
            }
            set
            {
                int length = 0;
                if (_fileNameAttr != null)
                {
                    Int32.TryParse(value, out length);
                    _fileNameAttr.AttributeLength = length;
                    _attrChanged = true;
                    this.OnPropertyChanged(() => AttributeLength);
                }
            }
        }
        public int LNum
        {
            get { return _fileNameAttr.LNum; }
            // The collection's Clean sets this to keep the part under its layout's LNum.
            set { _fileNameAttr.LNum = value; }
        }
        public int CondType
        {
            get
            {
                return _condType;
            }
            set
            {
                // Only a different value triggers work: the attribute list is rebuilt and, on an
                // attribute row, the stored key is looked up again. A key listed only for 10300 or
                // 10400 is emptied when the type becomes 10250, while fixed-text rows keep their
                // text.
                if (_condType != value)
                {
                    _condType = value;
                    FillAttributeList();
                    if (_fileNameAttr != null && _fileNameAttr.AttributeType != 0)
                    {
                        _selectedAttribute = AttributeList.FirstOrDefault(dle2 => dle2.Key == _fileNameAttr.Attribute);
                        _fileNameAttr.Attribute = _selectedAttribute != null ? _selectedAttribute.Key : string.Empty;
                    }                   
                    this.OnPropertyChanged(() => SelectedAttribute);
                    this.OnPropertyChanged(() => SelectedAttributeName);
                }
            }

        }
        public BarcodeFileNameItemViewModel(imos.Data.Model.Basisdaten.IBarcodeFileNameAttr filenameAttr, int condType)
            : base()
        {
            // The record and the type are stored before the two fill methods, which read both. The
            // field is set directly, so the CondType setter's refresh does not run here.
            _fileNameAttr = filenameAttr;
            _condType = condType;
            FillAttributeTypeList();
            FillAttributeList();
        }

        /// <summary>
        /// Inserts the part under the principle's name; returns false when it could not be written.
        /// </summary>
        public bool SaveAs(string principleName)
        {
            bool retVal = true;
            try
            {
                // The record takes the new name and always goes through Insert, so each save
                // writes it under principleName.
                _fileNameAttr.Name = principleName;
                _fileNameAttr.Insert();

                _attrChanged = false;
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imosCoder, ex, string.Format("BarcodeFileNameItemViewModel->SaveAs: ", ex.ToString()));
                retVal = false;
            }
            return retVal;
        }
        private void FillAttributeTypeList()
        {
            try
            {
                imos.Data.Model.Basisdaten.DataListElement dle = null;
                // List positions equal the Index values 0 to 3, so the stored AttributeType
                // indexes the list directly; a type outside that range throws, and the exception
                // is logged.
                _attributeTypeList = new List<imos.Data.Model.Basisdaten.DataListElement>();

                dle = new imos.Data.Model.Basisdaten.DataListElement() { Index = 0, Name = this.Translate(25910, "fester Text") };
                _attributeTypeList.Add(dle);
                dle = new imos.Data.Model.Basisdaten.DataListElement() { Index = 1, Name = this.Translate(25911, "komplette Länge des Merkmals") };
                _attributeTypeList.Add(dle);
                dle = new imos.Data.Model.Basisdaten.DataListElement() { Index = 2, Name = this.Translate(25912, "Beginn des Merkmals") };
                _attributeTypeList.Add(dle);
                dle = new imos.Data.Model.Basisdaten.DataListElement() { Index = 3, Name = this.Translate(25913, "Ende des Merkmals") };
                _attributeTypeList.Add(dle);

                _selectedType = _attributeTypeList[_fileNameAttr.AttributeType];
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imosCoder, ex, string.Format("BarcodeFileNameItemViewModel->FillAttributeTypeList: ", ex.ToString()));
            }
        }
        private void FillAttributeList()
        {
            try
            {
                // The types are cumulative: 10250 offers 10200 and 10250, 10300 adds 10300, and
                // 10400 adds 10400 as well. Any other CondType passes an empty list of types.
                List<int> listCondType = new List<int>();

                if (CondType == 10250) //Position, 
                {
                    listCondType.Add(10200); //Allgemein
                    listCondType.Add(10250); //Position
                }
                if (CondType == 10300) //Artikel
                {
                    listCondType.Add(10200); //Allgemein
                    listCondType.Add(10250); //Position
                    listCondType.Add(10300); //Artikel
                }
                if (CondType == 10400) //Unterposition
                {
                    listCondType.Add(10200); //Allgemein
                    listCondType.Add(10250); //Position
                    listCondType.Add(10300); //Artikel
                    listCondType.Add(10400); //Unterposition
                }

                IEnumerable<DataListElement> attributeList = ConditionsAttrNameData.GetDataListElementListByAttrVisibilityAndCondTypeFilteredAndOrdered(listCondType);
                // FirstOrDefault is used only for its side effect: it stops at the first element
                // whose key equals the stored Attribute and selects it. When none matches,
                // _selectedAttribute keeps its previous value.
                attributeList.FirstOrDefault(attr =>
                {
                    if (string.Compare(_fileNameAttr.Attribute, attr.Key) == 0)
                    {
                        _selectedAttribute = attr;
                        return true;
                    }
                    return false;
                });

                // Assigned through the property so the change is announced.
                AttributeList = new List<imos.Data.Model.Basisdaten.DataListElement>(attributeList);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imosCoder, ex, string.Format("BarcodeFileNameItemViewModel->FillAttributeList: ", ex.ToString()));
            }
        }
        protected override bool GetDataChanged()
        {
            return _attrChanged;
        }
        #region ICopyable

        public override object GetCopyPasteValue()
        {
            // AttrType is the boxed type index and Attribute the selected key, and both are null
            // when nothing is selected; the other entries are the display strings.
            return new Dictionary<string, object>
            {
                ["AttrType"] = SelectedType?.Index,
                ["Attribute"] = SelectedAttribute?.Key,
                ["AttributeStart"] = AttributeStart,
                ["AttributeLength"] = AttributeLength,
                ["FixText"] = FixText
            };
        }

        public override void SetCopyPasteValue(object value)
        {
            IUIDispatcher uIDispatcher = new UIDispatcher();
            // Applied later on the UI dispatcher. The type is set first, so the FixText assignment
            // at the end takes effect only when the pasted type is fixed text.
            uIDispatcher?.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Dictionary<string, object> dict = value as Dictionary<string, object>;

                    int attrType = 0;
                    if (dict.ContainsKey("AttrType") && dict["AttrType"] != null)
                    {
                        // The entry must hold a boxed int; a missing or null entry means fixed
                        // text.
                        attrType = (int)dict["AttrType"];
                    }

                    // An unknown type index or attribute key leaves the current selection
                    // unchanged.
                    DataListElement selectedType = AttributeTypeList.FirstOrDefault(dli => dli.Index == attrType);

                    if (selectedType != null)
                    {
                        SelectedType = selectedType;
                    }

                    string attribute = dict.ContainsKey("Attribute") && dict["Attribute"] != null ? (string)dict["Attribute"] : string.Empty;

                    DataListElement selectedAtribute = AttributeList.FirstOrDefault(dli => dli.Key == attribute);

                    if (selectedAtribute != null)
                    {
                        SelectedAttribute = selectedAtribute;
                    }

                    // A missing start or length becomes an empty string, which the setters turn
                    // into 0.
                    string attributeStart = dict.ContainsKey("AttributeStart") && dict["AttributeStart"] != null ? (string)dict["AttributeStart"] : string.Empty;
                    AttributeStart = attributeStart;

                    string attributeLenght = dict.ContainsKey("AttributeLength") && dict["AttributeLength"] != null ? (string)dict["AttributeLength"] : string.Empty;
                    AttributeLength = attributeLenght;

                    FixText = (string)dict["FixText"];
                }
                ));
        }
        #endregion

        RelayCommand _arrowDownButtonClick = null;
        public RelayCommand ArrowDownButtonClick
        {
            get
            {
                // Created on first read and added to the base Commands collection. The command
                // only raises the event, and the collection performs the move; ArrowUpButtonClick
                // works the same way.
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
            OnArrowDownButtonClick?.Invoke(this, EventArgs.Empty);
        }

        RelayCommand _arrowUpButtonClick = null;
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

        #region IContextMenuHandler
        public IEnumerable<object> GetMenuItems(object sender)
        {
            // Built on the first call with that call's sender, and the same add and remove items
            // are returned on every later call.
            return _contextMenu ?? (_contextMenu = new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender).Concat(new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender)));
        }
        #endregion

        #region IGridViewAddNewRowViewModel
        RelayCommand _addNewRowCommand = null;
        public RelayCommand AddNewRowCommand
        {
            get
            {
                return _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(AddNewRowCommandMethod));
            }
        }
        private void AddNewRowCommandMethod(object param)
        {
            // The collection's handler appends a new row at the end; nothing happens when no
            // handler is attached.
            if (OnAddNewRow != null)
            {
                OnAddNewRow(this, EventArgs.Empty);
                
            }
        }
        #endregion

        #region IGridViewRemoveRowViewModel
        RelayCommand _removeRowCommand;
        public RelayCommand RemoveRowCommand
        {
            get
            {
                return _removeRowCommand ?? (_removeRowCommand = new RelayCommand(RemoveRowCommandMethod));
            }
        }

        private void RemoveRowCommandMethod(object param)
        {
            // The collection's handler removes this row and renumbers the rest.
            if (OnRemoveRow != null)
            {
                OnRemoveRow(this, EventArgs.Empty);
            }
        }
        #endregion


    }
}
