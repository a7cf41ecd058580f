/*
 * A view-model for one positioning row in a CAM workflow grid, wrapping a single workflow
 * positioning record with its sequence number, positioning type (Attribute) and positioning value
 * (AttrValue). The constructor queues two combo-box builds on the UI dispatcher. The type list
 * comes from the positioning-names table. The value list depends on the selected type's data code
 * and is either a translated value list or a filtered list of condition principles. Choosing a new
 * type clears the stored value and rebuilds the value combo. Row insert, remove and move commands
 * only raise events, so the owning grid does the work.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModel.CAMMachine;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Conditions;
using imos.Data.Model.PXM;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using WPFFramework.ContextMenus.DynContextMenus;

namespace ElementManagerControl.ViewModel.Content.Workflow_Center.PropertyGridElements.CAMWorkflows
{
    public class CAMWorkflowPositioningItemViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewRemoveRowViewModel
    {
        #region Fields

        /// <summary>
        /// The record that every property, combo getter and setter reads or writes; save methods
        /// persist it with Insert.
        /// </summary>
        private ICamDlWorkflowPosValues _posValues;

        private GridComboBoxPropertyViewModel _positioningTypeSnapList;
        private GridComboBoxPropertyViewModel _positioningValueSnapList;
        RelayCommand _arrowDownButtonClick;
        RelayCommand _arrowUpButtonClick;
        /// <summary>
        /// Cached context-menu items, built on the first GetMenuItems call.
        /// </summary>
        private IEnumerable<object> _contextMenu;
        private RelayCommand _addNewRowCommand;
        private RelayCommand _removeRowCommand;

        #endregion

        #region Events

        /// <summary>
        /// Raised with this row as sender; subscribers perform the actual insert, remove or move.
        /// </summary>
        public event EventHandler OnAddNewRow;
        public event EventHandler OnRemoveRow;

        public event EventHandler OnArrowUpButtonClick;
        public event EventHandler OnArrowDownButtonClick;

        #endregion

        #region Properties

        public ICamDlWorkflowPosValues PosValues
        {
            get
            {
                return _posValues;
            }
            set
            {
                _posValues = value;
            }
        }

        public string Number
        {
            // Reading this throws if no record was passed to the constructor.
            get { return _posValues.SequenceNum.ToString(); }
            set
            {
                // Convert.ToInt32 turns null into 0 and throws FormatException for non-numeric
                // text; "12" stores 12.
                _posValues.SequenceNum = Convert.ToInt32(value);
                DataChanged = true;
                OnPropertyChanged(() => Number);
            }
        }

        /// <summary>
        /// Gets the PositioningTypeSelectedName property.
        /// </summary>
        public string PositioningTypeSelectedName
        {
            get
            {
                // Returns an empty string until the queued combo build has run or while nothing is
                // selected.
                if ((this.PositioningTypeSnapList != null) && (this.PositioningTypeSnapList.SelectedItem != null))
                {
                    return this.PositioningTypeSnapList.SelectedItem.Name;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the PositioningValueSelectedName property.
        /// </summary>
        public string PositioningValueSelectedName
        {
            get
            {
                if ((this.PositioningValueSnapList != null) && (this.PositioningValueSnapList.SelectedItem != null))
                {
                    return this.PositioningValueSnapList.SelectedItem.Name;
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

        #region IContextMenu

        public enum FIELD_ID
        {
            POSITIONING_TYPE,
            POSITIONING_VALUE
        }

        #endregion

        #region Constructors

        public CAMWorkflowPositioningItemViewModel(ICamDlWorkflowPosValues posValue)
        {
            // The SQL connection comes from the service locator before any list is loaded, because
            // every list query below uses it.
            ServiceLocator.TryResolve<ISQLConnect>(out _sqlConnect);
            _posValues = posValue;
            // Both builders queue their work with BeginInvoke, so they run after the constructor
            // returns and in call order; the value builder therefore finds the type combo already
            // assigned when it reads its selection.
            CreatePositioningType();
            CreatePositioningValue();

            // Marks the freshly loaded row as unchanged; only later edits through Number or the
            // combos set the flag again.
            DataChanged = false;
        }
        #endregion

        #region Methods

        public void SaveAll()
        {
            if (_posValues != null)
            {
                // Nothing is written and the changed flag is kept when no record is set.
                _posValues.Insert();
                DataChanged = false;
            }
        }

        public void SaveAs(string workflowName)
        {
            if (_posValues != null)
            {
                // The workflow name is set before Insert so the record is stored under the new
                // workflow.
                _posValues.Workflow = workflowName;
                _posValues.Insert();
                DataChanged = false;
            }
        }

        public ObservableCollection<DataListElement> GetPositioningTypeList()
        {
            var positioningTypeCollection = new ObservableCollection<DataListElement>();
            DataListElement p = null;
            var values = new CamDlPositioningNamesCollection(this._sqlConnect).GetimosDataCollection();
            foreach (ICamDlPositioningNames value in values)
            {
                p = new DataListElement();
                // The key is the attribute that the type combo's setter writes into the record,
                // and the name is a translated display text.
                p.Key = value.Attribute;
                p.Name = this.Translate(value.MsgNum, value.Attribute);
                // DataType is carried in Data so that CreatePositioningValue can choose the kind
                // of value list; it is unboxed there as int.
                p.Data = value.DataType;
                positioningTypeCollection.Add(p);
            }
            return positioningTypeCollection;
        }

        private void CreatePositioningType()
        {
            base.UIDispatcher.Dispatcher.BeginInvoke(new Action(() =>
            {
                // The getter and setter lambdas bind the combo to the record's Attribute through
                // the FIELD_ID.POSITIONING_TYPE case.
                this.PositioningTypeSnapList = PropertyGridHelperClass.GetGridComboBoxProperty(null, this.GetPositioningTypeList(), modelObject => this.GetComboBoxValue(modelObject, FIELD_ID.POSITIONING_TYPE), (modelObject, newValue) =>
                {
                    this.SetComboBoxValue(modelObject, FIELD_ID.POSITIONING_TYPE, newValue);
                });
                // Refreshes the bound name, which only now has a combo to read from.
                OnPropertyChanged(() => PositioningTypeSelectedName);
            }));

        }

        private void CreatePositioningValue()
        {
            base.UIDispatcher.Dispatcher.BeginInvoke(new Action(() =>
            {
                GridComboBoxPropertyViewModel positioningValue = null;
                // With no type selected the value combo is set to null, so no value can be chosen.
                if (this.PositioningTypeSnapList != null && this.PositioningTypeSnapList.SelectedItem != null)
                {
                    // Data codes 36 and 41 both produce the list for code 41, 42 produces its own
                    // list, 4 produces a translated value list for the selected attribute, and any
                    // other code leaves the value combo null.
                    switch ((int)this.PositioningTypeSnapList.SelectedItem.Data)
                    {
                        case 4:
                            positioningValue = this.CreatePositioningValueTransComboBox((string)this.PositioningTypeSnapList.SelectedItem.Key);
                            break;

                        case 36:
                        case 41:
                            positioningValue = this.CreatePositioningConditionComboBox(41);
                            break;

                        case 42:
                            positioningValue = this.CreatePositioningConditionComboBox(42);
                            break;
                    }
                }
                this.PositioningValueSnapList = positioningValue;
                OnPropertyChanged(() => PositioningValueSelectedName);
            }));
        }

        /// <summary>
        /// Lists the allowed values of one attribute, keyed by the value stored in AttrValue and
        /// shown with translated names.
        /// </summary>
        private GridComboBoxPropertyViewModel CreatePositioningValueTransComboBox(string attribute)
        {
            CamDlPositioningValueTransCollection collection = new CamDlPositioningValueTransCollection(this._sqlConnect, attribute);
            var result = new ObservableCollection<DataListElement>();
            DataListElement p = null;
            foreach (ICamDlPositioningValueTrans value2 in collection.GetimosDataCollection())
            {
                p = new DataListElement();
                p.Key = value2.AttrValue;
                p.Name = this.Translate(value2.MsgNum, value2.AttrValue);
                result.Add(p);
            }
            return PropertyGridHelperClass.GetGridComboBoxProperty(null, result, modelObject => this.GetComboBoxValue(modelObject, FIELD_ID.POSITIONING_VALUE), (modelObject, newValue) =>
            {
                this.SetComboBoxValue(modelObject, FIELD_ID.POSITIONING_VALUE, newValue);
            });
        }

        private GridComboBoxPropertyViewModel CreatePositioningConditionComboBox(int datatype)
        {
            int condType;
            int condTypeEnd;
            // Fills the inclusive condition-type range that belongs to the data code.
            CAMMachinePositioningItemViewModel.GetCondTypeBeginAndEnd(out condType, out condTypeEnd, datatype);
            ConditionPrincipleCollection conditionPrincipleCollection = new ConditionPrincipleCollection(this._sqlConnect);
            ObservableCollection<DataListElement> obs = new ObservableCollection<DataListElement>();
            DataListElement p = null;
            foreach (IConditionPrinciple condPrinc in conditionPrincipleCollection.GetimosDataCollection())
            {
                // Add only conditions with valid condTypes
                if (condPrinc.CondType >= condType && condPrinc.CondType <= condTypeEnd)
                {
                    p = new DataListElement();
                    // Key and display name are both the condition name, so AttrValue stores the
                    // name itself.
                    p.Key = condPrinc.Name;
                    p.Name = condPrinc.Name;
                    obs.Add(p);
                }
            }
            return PropertyGridHelperClass.GetGridComboBoxProperty(null, obs, modelObject => this.GetComboBoxValue(modelObject, FIELD_ID.POSITIONING_VALUE), (modelObject, newValue) =>
            {
                this.SetComboBoxValue(modelObject, FIELD_ID.POSITIONING_VALUE, newValue);
            });
        }

        protected override Object GetComboBoxValue<T>(IimosData fields, T type)
        {
            // Anything other than a FIELD_ID gives null here and is rejected; the fields argument
            // is ignored and values always come from the record.
            var t = type as FIELD_ID?;
            if (t == null)
                throw new NotSupportedException();
            return GetComboBoxValue(t.Value);
        }

        private object GetComboBoxValue(FIELD_ID type)
        {
            object result = null;
            switch (type)
            {
                case FIELD_ID.POSITIONING_TYPE:
                    // Type selection is matched by the record's Attribute, which corresponds to
                    // the Key of type list entries.
                    result = _posValues.Attribute;
                    break;
                case FIELD_ID.POSITIONING_VALUE:
                    result = _posValues.AttrValue;
                    break;
            }
            return result;
        }

        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            var t = type as FIELD_ID?;
            if (t == null)
                throw new NotSupportedException();
            SetComboBoxValue(t.Value, newValue);
        }

        /// <summary>
        /// Called from the combo setters built above, with the field that the combo edits.
        /// </summary>
        private void SetComboBoxValue(FIELD_ID type, DataListElement newValue)
        {
            switch (type)
            {
                case FIELD_ID.POSITIONING_TYPE:
                    // The type case reads newValue.Key directly, so it expects a selected entry.
                    _posValues.Attribute = newValue.Key;
                    // The old value belongs to the previous type's list, so it is cleared before
                    // the value combo is rebuilt for the new type.
                    _posValues.AttrValue = string.Empty;
                    // The rebuild is queued on the dispatcher, so PositioningValueSnapList still
                    // holds the old combo when this method returns.
                    CreatePositioningValue();
                    DataChanged = true;
                    OnPropertyChanged(() => PositioningTypeSelectedName);
                    break;
                case FIELD_ID.POSITIONING_VALUE:
                    // A null selection leaves the stored value and the changed flag as they are;
                    // only the displayed name is refreshed.
                    if (newValue != null)
                    {
                        _posValues.AttrValue = newValue.Key;
                        DataChanged = true;
                    }
                    OnPropertyChanged(() => PositioningValueSelectedName);
                    break;
            }
        }

        #region IContextMenu

        public RelayCommand ArrowDownButtonClick
        {
            get
            {
                // Created lazily and registered in the base Commands collection once; the row-add
                // and row-remove commands are not registered there.
                if (_arrowDownButtonClick == null)
                {
                    _arrowDownButtonClick = new RelayCommand(ArrowDownButtonClickMethod);
                    Commands.Add(_arrowDownButtonClick);
                }
                return _arrowDownButtonClick;
            }
        }

        void ArrowDownButtonClickMethod(object param)
        {
            if (OnArrowDownButtonClick != null)
            {
                OnArrowDownButtonClick(this, EventArgs.Empty);
            }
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

        void ArrowUpButtonClickMethod(object param)
        {
            if (OnArrowUpButtonClick != null)
            {
                OnArrowUpButtonClick(this, EventArgs.Empty);
            }
        }

        public IEnumerable<object> GetMenuItems(object sender)
        {
            // Built once from add-row items followed by remove-row items; later calls return that
            // same sequence whatever sender they pass.
            return _contextMenu ?? (_contextMenu = new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender).Concat(new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender)));
        }

        public RelayCommand AddNewRowCommand
        {
            get
            {
                // Created lazily on first access and reused afterwards.
                return _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(AddNewRowCommandMethod));
            }
        }

        private void AddNewRowCommandMethod(object param)
        {
            if (OnAddNewRow != null)
            {
                OnAddNewRow(this, EventArgs.Empty);
            }
        }

        public RelayCommand RemoveRowCommand
        {
            get
            {
                return _removeRowCommand ?? (_removeRowCommand = new RelayCommand(RemoveRowCommandMethod));
            }
        }

        private void RemoveRowCommandMethod(object param)
        {
            if (OnRemoveRow != null)
            {
                OnRemoveRow(this, EventArgs.Empty);
            }
        }

        #endregion

        #endregion
    }
}
