/*
 * Wraps one machine program-name attribute record as an editable grid row. The constructor fills
 * two lists, the four attribute types and the condition attributes the user may choose from, and
 * preselects the entries that match the stored record. Each property setter writes straight into
 * the record and sets a private change flag, which the base class reads through GetDataChanged and
 * which Save and SaveAs clear. The stored AttributeType drives which editors are visible: a
 * fixed-text type shows a text box in place of the attribute combo, and the start and length
 * fields are hidden for two of the types.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Conditions;
using imos.Data.Model.PXM;
using imos.MVVMHelper;
using WPFFramework.ContextMenus.DynContextMenus;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel.CAMMachine
{
    /// <summary>
    /// One grid row bound to a single ICamDlMachinePrognameAttr record; row commands only raise
    /// events for the owner of the grid to handle.
    /// </summary>
    public class CAMMachineProgramNameItemViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewRemoveRowViewModel
    {
        #region Fields

        /// <summary>
        /// Set by every setter that writes into the record and cleared by Save and SaveAs; reported
        /// through GetDataChanged.
        /// </summary>
        private bool _attrChanged;
        private ICamDlMachinePrognameAttr _progNameAttr;
        /// <summary>
        /// The current entry of the attribute type list; its Index is written into the record's
        /// AttributeType.
        /// </summary>
        private imos.Data.Model.Basisdaten.DataListElement _selectedType;
        private List<DataListElement> _attributeTypeList;

        /// <summary>
        /// Points at the list element whose Key equals the stored Attribute, or stays null when
        /// none matches.
        /// </summary>
        private imos.Data.Model.Basisdaten.DataListElement _selectedAttribute;
        private List<DataListElement> _attributeList;

        #endregion


        #region Constructor

        /// <summary>
        /// The type list is filled first; both fill methods read the record, so it must be set
        /// before either call.
        /// </summary>
        public CAMMachineProgramNameItemViewModel(ICamDlMachinePrognameAttr prognameAttr)
        {
            _progNameAttr = prognameAttr;
            FillAttributeTypeList();
            FillAttributeList();
        }

        #endregion


        #region Commands

        private RelayCommand _arrowDownButtonClick;

        /// <summary>
        /// Created on first access and added to the inherited Commands collection once.
        /// </summary>
        public RelayCommand ArrowDownButtonClick
        {
            get
            {
                if (_arrowDownButtonClick == null)
                {
                    _arrowDownButtonClick = new RelayCommand(ArrowDownButtonClickMethod);
                    Commands.Add(_arrowDownButtonClick);
                }

                return _arrowDownButtonClick;
            }
        }
        private RelayCommand _arrowUpButtonClick;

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

        private IEnumerable<object> _contextMenu;

        public event EventHandler OnAddNewRow;
        public event EventHandler OnRemoveRow;

        public event EventHandler OnArrowUpButtonClick;

        public event EventHandler OnArrowDownButtonClick;

        /// <summary>
        /// Built once from the add-row and remove-row menu items and then reused for every later
        /// sender.
        /// </summary>
        public IEnumerable<object> GetMenuItems(object sender)
        {
            return _contextMenu ?? (_contextMenu = ((BaseGridViewRowContextMenuHandler)new GridViewAddNewRowContextMenuHandler(this)).GetMenuItems(sender).Concat(((BaseGridViewRowContextMenuHandler)new GridViewRemoveRowContextMenuHandler(this)).GetMenuItems(sender)));
        }

        private RelayCommand _addNewRowCommand;

        public RelayCommand AddNewRowCommand
        {
            get { return _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(AddNewRowCommandMethod)); }
        }

        /// <summary>
        /// The handler is copied to a local first so an unsubscribe between check and call cannot
        /// leave a null delegate.
        /// </summary>
        private void AddNewRowCommandMethod(object param)
        {
            EventHandler handler = OnAddNewRow;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private RelayCommand _removeRowCommand;

        public RelayCommand RemoveRowCommand
        {
            get { return _removeRowCommand ?? (_removeRowCommand = new RelayCommand(RemoveRowCommandMethod)); }
        }

        private void RemoveRowCommandMethod(object param)
        {
            EventHandler handler = OnRemoveRow;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion



        #region Properties

        /// <summary>
        /// Leaving the fixed-text type clears Attribute, because in that mode the field held free
        /// text rather than an attribute key.
        /// </summary>
        public DataListElement SelectedType
        {
            get
            {
                return _selectedType;
            }
            set
            {
                if (_selectedType.Index == (int)GET_TYPE.GET_TYP_FIX_TEXT && value.Index != (int)GET_TYPE.GET_TYP_FIX_TEXT)
                {
                    _progNameAttr.Attribute = "";
                }
                SetProperty(ref _selectedType, value, () => SelectedType);
                if (_progNameAttr != null)
                {
                    // Written before the visibility notifications below, since all four visibility
                    // getters read AttributeType from the record.
                    _progNameAttr.AttributeType = _selectedType.Index;
                }
                OnPropertyChanged(() => AttributeComboBoxVisible);
                OnPropertyChanged(() => AttributeTextBoxVisible);
                OnPropertyChanged(() => AttributeLengthVisible);
                OnPropertyChanged(() => AttributeStartVisible);
                _attrChanged = true;
            }
        }

        public List<DataListElement> AttributeTypeList
        {
            get { return _attributeTypeList; }
        }

        /// <summary>
        /// Stores the chosen element's Key as the record's Attribute; raises no change
        /// notification.
        /// </summary>
        public DataListElement SelectedAttribute
        {
            get
            {
                return _selectedAttribute;
            }
            set
            {
                _selectedAttribute = value;
                if (_progNameAttr != null)
                {
                    _progNameAttr.Attribute = _selectedAttribute.Key;
                }
                _attrChanged = true;
            }
        }

        public List<imos.Data.Model.Basisdaten.DataListElement> AttributeList
        {
            get { return _attributeList; }
            set { SetProperty(ref _attributeList, value, () => AttributeList); }
        }

        /// <summary>
        /// Hidden for the fixed-text type, where AttributeTextBoxVisible shows the text box
        /// instead; the two properties always return opposite values.
        /// </summary>
        public Visibility AttributeComboBoxVisible
        {
            get
            {
                if (_progNameAttr != null && _progNameAttr.AttributeType == (int)GET_TYPE.GET_TYP_FIX_TEXT)
                {
                    return Visibility.Hidden;
                }
                return Visibility.Visible;
            }
        }

        public Visibility AttributeTextBoxVisible
        {
            get
            {
                if (_progNameAttr != null && _progNameAttr.AttributeType == (int)GET_TYPE.GET_TYP_FIX_TEXT)
                {
                    return Visibility.Visible;
                }
                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// Hidden for the fixed-text and full-length types and visible for every other type;
        /// AttributeLengthVisible follows the same rule.
        /// </summary>
        public Visibility AttributeStartVisible
        {
            get
            {
                if (_progNameAttr != null)
                {
                    switch (_progNameAttr.AttributeType)
                    {
                        case (int)GET_TYPE.GET_TYP_FIX_TEXT:
                        case (int)GET_TYPE.GET_TYP_ATTR_LENGTH:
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
                if (_progNameAttr != null)
                {
                    switch (_progNameAttr.AttributeType)
                    {
                        case (int)GET_TYPE.GET_TYP_FIX_TEXT:
                        case (int)GET_TYPE.GET_TYP_ATTR_LENGTH:
                            return Visibility.Hidden;
                    }
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Reads Attribute for any type, but writes it only when the type is fixed text, so in
        /// other modes typing in the box has no effect.
        /// </summary>
        public string FixText
        {
            get
            {
                if (_progNameAttr != null)
                {
                    return _progNameAttr.Attribute;
                }
                return "";
            }
            set
            {
                if (_progNameAttr != null && _progNameAttr.AttributeType == (int)GET_TYPE.GET_TYP_FIX_TEXT)
                {
                    _progNameAttr.Attribute = value;
                    _attrChanged = true;
                }
            }
        }

        /// <summary>
        /// The setter uses Convert.ToInt32, so "3" stores 3, a null string stores 0 and non-numeric
        /// text throws FormatException.
        /// </summary>
        public string Number
        {
            get
            {
                if (_progNameAttr != null)
                {
                    return _progNameAttr.SequenceNum.ToString();
                }
                return "";
            }

            set
            {
                if (_progNameAttr != null)
                {
                    _progNameAttr.SequenceNum = Convert.ToInt32(value);
                    _attrChanged = true;
                    OnPropertyChanged(() => Number);
                }
            }
        }

        public string AttributeLength
        {
            get
            {
                if (_progNameAttr != null)
                {
                    return _progNameAttr.AttributeLength.ToString();
                }
                return "";
            }
            // A value that fails to parse stores 0; for example "12" stores 12 and "abc" stores 0.
            set
            {
                int length = 0;
                if (_progNameAttr != null)
                {
                    int.TryParse(value, out length);

                    _progNameAttr.AttributeLength = length;
                    _attrChanged = true;
                }
            }
        }

        public string AttributeStart
        {
            get
            {
                if (_progNameAttr != null)
                {
                    return _progNameAttr.AttributeStart.ToString();
                }
                return "";
            }
            // Parsed the same way as AttributeLength: text that is not a number stores 0.
            set
            {
                int start = 0;
                if (_progNameAttr != null)
                {
                    int.TryParse(value, out start);

                    _progNameAttr.AttributeStart = start;
                    _attrChanged = true;
                }
            }
        }

        /// <summary>
        /// Replaces the inherited change detection with the local flag set by the setters.
        /// </summary>
        protected override bool GetDataChanged()
        {
            return _attrChanged;
        }
        #endregion


        #region Functions

        /// <summary>
        /// Requests the visibility rows for the three ids 10200, 10300 and 10400, reads each
        /// attribute's name row to get a translated label, and sorts the result by that label.
        /// </summary>
        private void FillAttributeList()
        {
            DataListElement elem = null;
            List<DataListElement> attList = new List<DataListElement>();

            ConditionsAttrVisibilityCollection condAttrList = new ConditionsAttrVisibilityCollection(_sqlConnect);
            ConditionsAttrName attrName = new ConditionsAttrName(_sqlConnect);

            List<int> attrList = new List<int>();
            attrList.Add(10200);
            attrList.Add(10300);
            attrList.Add(10400);

            ObservableCollection<IConditionsAttrVisibility> list = (ObservableCollection<IConditionsAttrVisibility>)(object)condAttrList.GetimosDataCollection(attrList);

            foreach (IConditionsAttrVisibility iter in list)
            {
                // The same attrName object is read again for each attribute, so its MsgNum and
                // Attribute hold the current attribute's row only until the next pass of the loop.
                attrName.Read(new WhereTemplate[] { new WhereTemplate { ID = "ATTRIBUTE", Value = iter.Attribute } });

                elem = new DataListElement();
                elem.Name = Translate(attrName.MsgNum, attrName.Attribute);
                elem.Key = iter.Attribute;
                attList.Add(elem);

                // Marks the element matching the stored Attribute as the preselection; sorting
                // later keeps the same element objects, so the selection is still part of the
                // sorted list.
                if (string.Compare(_progNameAttr.Attribute, iter.Attribute) == 0)
                {
                    _selectedAttribute = elem;
                }
            }
            AttributeList = attList.OrderBy(e => e.Name).ToList();
        }

        /// <summary>
        /// Builds the four attribute types in a fixed order, each labelled by a translated message
        /// number with a fallback text.
        /// </summary>
        private void FillAttributeTypeList()
        {
            DataListElement elem = null;

            _attributeTypeList = new List<DataListElement>();

            elem = new DataListElement { Index = (int)GET_TYPE.GET_TYP_FIX_TEXT, Name = this.Translate(25910, "fester Text") };
            _attributeTypeList.Add(elem);
            elem = new DataListElement { Index = (int)GET_TYPE.GET_TYP_ATTR_LENGTH, Name = this.Translate(25911, "komplette Länge des Merkmals") };
            _attributeTypeList.Add(elem);
            elem = new DataListElement { Index = (int)GET_TYPE.GET_TYP_ATTR_START, Name = this.Translate(25912, "Beginn des Merkmals") };
            _attributeTypeList.Add(elem);
            elem = new DataListElement { Index = (int)GET_TYPE.GET_TYP_ATTR_START_CNT, Name = this.Translate(25913, "Ende des Merkmals") };
            _attributeTypeList.Add(elem);

            // The stored AttributeType is used directly as a position in this four-entry list, so
            // it must lie in 0 to 3.
            _selectedType = _attributeTypeList[_progNameAttr.AttributeType];
        }

        /// <summary>
        /// Inserts the record and then clears the change flag.
        /// </summary>
        public void Save()
        {
            ((IimosData)_progNameAttr).Insert();
            _attrChanged = false;
        }
        #endregion

        /// <summary>
        /// Moves the record to the given machine name before inserting, so the copy is stored under
        /// that machine.
        /// </summary>
        public void SaveAs(string machineName)
        {
            _progNameAttr.Machine = machineName;
            ((IimosData)_progNameAttr).Insert();
            _attrChanged = false;
        }

        #region Command Methods

        /// <summary>
        /// Only raises the event; moving the row is left to the subscriber.
        /// </summary>
        private void ArrowDownButtonClickMethod(object param)
        {
            var handler = OnArrowDownButtonClick;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void ArrowUpButtonClickMethod(object param)
        {
            var handler = OnArrowUpButtonClick;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
