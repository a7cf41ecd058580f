/*
 * Wraps one machine positioning record as an editable grid row, with two linked combo boxes for
 * the positioning type and its value. The constructor queues the building of both combo boxes on
 * the UI dispatcher. The value list depends on the data type of the selected type entry, so
 * picking a new type clears the stored value and rebuilds the value list. Combo reads and writes
 * go through GetComboBoxValue and SetComboBoxValue, keyed by FIELD_ID, straight onto the wrapped
 * record. Row commands only raise events; the owner of the grid handles adding, removing and
 * moving rows.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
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
    /// One grid row bound to a single ICamDlMachinePosValues record; every edit is written straight
    /// into that record, and it is persisted only by SaveAll or SaveAs.
    /// </summary>
    public class CAMMachinePositioningItemViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewRemoveRowViewModel
    {
        #region Fields

        /// <summary>
        /// The wrapped record that all getters and setters read and write; SaveAll and SaveAs check
        /// it for null before inserting.
        /// </summary>
        private ICamDlMachinePosValues _machinePositioning;
        private GridComboBoxPropertyViewModel _positioningTypeSnapList;
        /// <summary>
        /// Built from the selected type's data type, and set to null when that data type has no
        /// matching value list.
        /// </summary>
        private GridComboBoxPropertyViewModel _positioningValueSnapList;

        #endregion


        #region Constructor

        /// <summary>
        /// Both combo builders are queued with BeginInvoke rather than run here, so the combo
        /// properties are still null right after construction and fill in later on the UI thread.
        /// </summary>
        public CAMMachinePositioningItemViewModel(ICamDlMachinePosValues machinePositioning, string machineName)
        {
            _machinePositioning = machinePositioning;
            _machineName = machineName;
            ServiceLocator.TryResolve(out _sqlConnect);
            CreatePositioningType();
            CreatePositioningValue();
        }

        #endregion


        #region Commands

        private RelayCommand _arrowDownButtonClick;

        /// <summary>
        /// Created on first access and also added to the inherited Commands collection, so it is
        /// registered only once however often the binding reads it.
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
        /// Built on the first call by joining the add-row and remove-row menu items, then cached,
        /// so later calls return the same items whatever sender they pass.
        /// </summary>
        public IEnumerable<object> GetMenuItems(object sender)
        {
            return _contextMenu ?? (_contextMenu = ((BaseGridViewRowContextMenuHandler) new GridViewAddNewRowContextMenuHandler(this)).GetMenuItems(sender).Concat(((BaseGridViewRowContextMenuHandler) new GridViewRemoveRowContextMenuHandler(this)).GetMenuItems(sender)));
        }

        private RelayCommand _addNewRowCommand;

        public RelayCommand AddNewRowCommand
        {
            get { return _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(AddNewRowCommandMethod)); }
        }

        /// <summary>
        /// The handler is copied to a local first so that an unsubscribe between the null check and
        /// the call cannot leave a null delegate.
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
        /// Exposes the integer SequenceNum as text for the grid cell; the setter uses
        /// Convert.ToInt32, so "7" stores 7, a null string stores 0 and non-numeric text throws
        /// FormatException.
        /// </summary>
        public string Number
        {
            get { return _machinePositioning.SequenceNum.ToString(); }
            set
            {
                _machinePositioning.SequenceNum = Convert.ToInt32(value);
                OnPropertyChanged(() => Number);
            }
        }

        /// <summary>
        /// Passes straight through to the record, without a change notification and without setting
        /// DataChanged.
        /// </summary>
        public string StopType
        {
            get { return _machinePositioning.StopType; }
            set
            {
                _machinePositioning.StopType = value;
            }
        }

        /// <summary>
        /// Returns an empty string until the dispatcher has built the combo and an item is
        /// selected.
        /// </summary>
        public string PositioningTypeSelectedName
        {
            get
            {
                if (PositioningTypeSnapList != null && PositioningTypeSnapList.SelectedItem != null)
                {
                    return PositioningTypeSnapList.SelectedItem.Name;
                }
                return string.Empty;
            }
        }

        public string PositioningValueSelectedName
        {
            get
            {
                if (PositioningValueSnapList != null && PositioningValueSnapList.SelectedItem != null)
                {
                    return PositioningValueSnapList.SelectedItem.Name;
                }
                return string.Empty;
            }
        }

        public GridComboBoxPropertyViewModel PositioningTypeSnapList
        {
            get { return _positioningTypeSnapList; }
            set { SetProperty(ref _positioningTypeSnapList, value, () => PositioningTypeSnapList); }
        }

        public GridComboBoxPropertyViewModel PositioningValueSnapList
        {
            get { return _positioningValueSnapList; }
            set { SetProperty(ref _positioningValueSnapList, value, () => PositioningValueSnapList); }
        }
        #endregion


        #region Functions

        private string _machineName = string.Empty;

        /// <summary>
        /// Inserts the record and then clears DataChanged, so the row counts as unchanged only
        /// after the insert call has returned.
        /// </summary>
        public void SaveAll()
        {
            if (_machinePositioning != null)
            {
                ((IimosData)_machinePositioning).Insert();
                DataChanged = false;
            }
        }

        /// <summary>
        /// Moves the record to the given machine name before inserting it, so the copy is written
        /// under that machine rather than the one passed to the constructor.
        /// </summary>
        public void SaveAs(string machineName)
        {
            if (_machinePositioning != null)
            {
                _machinePositioning.Machine = machineName;
                ((IimosData)_machinePositioning).Insert();
                DataChanged = false;
            }
        }

        /// <summary>
        /// Each entry keeps the attribute as Key, a translated label as Name and the type's
        /// DataType in Data; CreatePositioningValue later switches on that Data value to choose the
        /// value list.
        /// </summary>
        public ObservableCollection<DataListElement> GetPositioningTypeList()
        {
            ObservableCollection<DataListElement> simpleTransList = new ObservableCollection<DataListElement>();

            DataListElement element = null;

            foreach (ICamDlPositioningNames e in new CamDlPositioningNamesCollection(_sqlConnect).GetimosDataCollection())
            {
                element = new DataListElement();
                element.Key = e.Attribute;
                element.Name = Translate(e.MsgNum, e.Attribute);
                element.Data = e.DataType;

                simpleTransList.Add(element);
            }
            return simpleTransList;
        }


        private void CreatePositioningType()
        {
            // Queued on the UI dispatcher ahead of CreatePositioningValue, so when that second
            // action runs, this type combo already exists and its selection can be read.
            UIDispatcher.Dispatcher.BeginInvoke(new Action(() =>
            {
                PositioningTypeSnapList = PropertyGridHelperClass.GetGridComboBoxProperty(null, GetPositioningTypeList(),
                                modelObject => GetComboBoxValue(modelObject, FIELD_ID.POSITIONING_TYPE),
                                (modelObject, newValue) => SetComboBoxValue(modelObject, FIELD_ID.POSITIONING_TYPE, newValue));
            }));
        }

        public enum FIELD_ID
        {
            POSITIONING_TYPE,
            POSITIONING_VALUE
        }

        /// <summary>
        /// Rebuilds the value combo for whatever type is selected now; it is called from the
        /// constructor and again whenever the type changes.
        /// </summary>
        private void CreatePositioningValue()
        {
            UIDispatcher.Dispatcher.BeginInvoke(new Action(() =>
            {
                GridComboBoxPropertyViewModel properyModel = null;
                if (PositioningTypeSnapList != null && PositioningTypeSnapList.SelectedItem != null)
                {
                    // Data type 4 lists fixed values for the selected attribute; 36 and 41 both
                    // use the condition range for 41, and 42 uses its own range.
                    switch ((int)PositioningTypeSnapList.SelectedItem.Data)
                    {
                        case 4:
                            properyModel = CreatePositioningValueTransComboBox(PositioningTypeSnapList.SelectedItem.Key);
                            break;
                        case 36:
                        case 41:
                            properyModel = CreatePositioningConditionComboBox(41);
                            break;
                        case 42:
                            properyModel = CreatePositioningConditionComboBox(42);
                            break;
                        default:
                            break;
                    }
                }

                // Runs even when no case matched, so an unknown data type or a missing selection
                // removes the value combo entirely.
                PositioningValueSnapList = properyModel;

                OnPropertyChanged(() => PositioningValueSelectedName);
            }));
        }

        private GridComboBoxPropertyViewModel CreatePositioningValueTransComboBox(string attribute)
        {
            CamDlPositioningValueTransCollection snapValueTrans = new CamDlPositioningValueTransCollection(_sqlConnect, attribute);
            ObservableCollection<DataListElement> simpleTransList = new ObservableCollection<DataListElement>();

            DataListElement element = null;

            foreach (ICamDlPositioningValueTrans iter in snapValueTrans.GetimosDataCollection())
            {
                element = new DataListElement();
                element.Key = iter.AttrValue;
                element.Name = Translate(iter.MsgNum, iter.AttrValue);
                simpleTransList.Add(element);
            }

            return PropertyGridHelperClass.GetGridComboBoxProperty(null, simpleTransList,
                        modelObject => GetComboBoxValue(modelObject, FIELD_ID.POSITIONING_VALUE),
                        (modelObject, newValue) => SetComboBoxValue(modelObject, FIELD_ID.POSITIONING_VALUE, newValue));
        }

        /// <summary>
        /// Lists, by name, the condition principles whose CondType falls inside the range for the
        /// given data type; Key and Name are both set to the condition name.
        /// </summary>
        private GridComboBoxPropertyViewModel CreatePositioningConditionComboBox(int datatype)
        {
            int declareDatatypeBegin;
            int declareDatatypeEnd;
            GetCondTypeBeginAndEnd(out declareDatatypeBegin, out declareDatatypeEnd, datatype);
            ConditionPrincipleCollection cond = new ConditionPrincipleCollection(_sqlConnect);
            ObservableCollection<DataListElement> simpleTransList = new ObservableCollection<DataListElement>();

            DataListElement element = null;

            foreach (IConditionPrinciple e in cond.GetimosDataCollection())
            {
                // Both bounds are inclusive; for data type 42 the range is 10350 to 10350, so only
                // conditions with exactly that type are kept.
                if (e.CondType >= declareDatatypeBegin && e.CondType <= declareDatatypeEnd)
                {
                    element = new DataListElement();
                    element.Key = e.Name;
                    element.Name = e.Name;
                    simpleTransList.Add(element);
                }
            }

            return PropertyGridHelperClass.GetGridComboBoxProperty(null, simpleTransList,
                        modelObject => GetComboBoxValue(modelObject, FIELD_ID.POSITIONING_VALUE),
                        (modelObject, newValue) => SetComboBoxValue(modelObject, FIELD_ID.POSITIONING_VALUE, newValue));
        }
        /// <summary>
        /// Data type 42 gives the single value 10350 as both bounds; any other value, including 41,
        /// gives 10500 to 10999.
        /// </summary>
        internal static void GetCondTypeBeginAndEnd(out int condtypeBegin, out int condtypeEnd,
              int datatype)
        {
            condtypeBegin = 10500;
            condtypeEnd = 10999;

            if (datatype == 42)
            {
                condtypeBegin = 10350;
                condtypeEnd = 10350;
            }
            else
            {
                condtypeBegin = 10500;
                condtypeEnd = 10999;
            }
        }

        #region Combobox

        /// <summary>
        /// Entry point used by the combo getters; the fields argument is ignored and any key that
        /// is not a FIELD_ID throws NotSupportedException.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            var result = type as FIELD_ID?;

            if (result == null)
            {
                throw new NotSupportedException();
            }
            return GetComboBoxValue(result.Value);
        }
        /// <summary>
        /// Reads Attribute for the type combo and AttrValue for the value combo; an unknown key
        /// returns null.
        /// </summary>
        private object GetComboBoxValue(FIELD_ID type)
        {
            object retVal = null;
            switch (type)
            {
                case FIELD_ID.POSITIONING_TYPE:
                    retVal = _machinePositioning.Attribute;
                    break;

                case FIELD_ID.POSITIONING_VALUE:
                    retVal = _machinePositioning.AttrValue;
                    break;

                default:
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Same guard as the getter: only FIELD_ID keys are accepted before passing on to the
        /// private overload.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            var result = type as FIELD_ID?;

            if (result == null)
            {
                throw new NotSupportedException();
            }

            SetComboBoxValue(result.Value, newValue);
        }

        /// <summary>
        /// A new type clears the stored value and rebuilds the value list, since the old value came
        /// from the previous type's list; a new value is stored only when non-null.
        /// </summary>
        private void SetComboBoxValue(FIELD_ID type, DataListElement newValue)
        {
            switch (type)
            {
                case FIELD_ID.POSITIONING_TYPE:
                    _machinePositioning.Attribute = newValue.Key;
                    // Cleared before CreatePositioningValue so the new value combo does not show a
                    // value that belonged to the old type.
                    _machinePositioning.AttrValue = string.Empty;

                    CreatePositioningValue();

                    DataChanged = true;

                    OnPropertyChanged(() => PositioningTypeSelectedName);
                    break;

                case FIELD_ID.POSITIONING_VALUE:
                    // A null selection leaves AttrValue and DataChanged as they were, but the
                    // selected-name notification is still raised so the cell refreshes.
                    if (newValue != null)
                    {
                        _machinePositioning.AttrValue = newValue.Key;
                        DataChanged = true;
                    }

                    OnPropertyChanged(() => PositioningValueSelectedName);
                    break;
                default:
                    break;
            }
        }

        #endregion


        #region Command Methods

        /// <summary>
        /// Only raises the event; moving the row and renumbering are left to whoever subscribes.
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
        #endregion
    }
}
