/*
 * Holds the ordered positioning-value rows of one machine and stop type as an editable grid. The
 * constructor loads the rows from the database and wires each row's add, remove and arrow events
 * back to this collection. The collection then adds, removes or swaps rows, renumbers them and
 * sends a rebind message. Any change to the collection marks the grid dirty. SaveAll deletes the
 * stored rows for both the current and the originally loaded stop type before each row writes
 * itself again, while SaveAs writes the rows under another machine without deleting.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using imos.Data.Model.PXM;
using ElementManagerControl.ViewModel.PropertyGridViewModel.CAMMachine;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using System.Linq;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Empty marker message that the arrow handlers send through the message broker when the row
    /// order changes.
    /// </summary>
    public interface ICAMMachinePositioningGridRebindMessage : IMessage { }
    public class CAMMachinePositioningGridRebindMessage : ICAMMachinePositioningGridRebindMessage
    { }
    public class CAMMachinePositioningCollectionGridViewModel : BasePropertyGridViewModel, IGridExpandedStateRows
    {
        /// <summary>
        /// Passed unchanged to the database query that loads the rows.
        /// </summary>
        private int _uiFlags;
        #region Properties
        private ObservableCollection<CAMMachinePositioningItemViewModel> _positioningCollection = new ObservableCollection<CAMMachinePositioningItemViewModel>();
        public ObservableCollection<CAMMachinePositioningItemViewModel> PositioningCollection
        {
            get { return _positioningCollection; }
            set { _positioningCollection = value; }
        }

        private ObservableCollection<ICamDlMachinePosValues> _machineCollection;
        private string _machine = string.Empty;
        private string _stopType = string.Empty;
        /// <summary>
        /// Stop type the stored rows were last loaded or saved under; it is kept apart from
        /// _stopType so a rename can still delete the old rows.
        /// </summary>
        private string _stopTypeOrigName = string.Empty;
        #endregion
        #region Construction
        public CAMMachinePositioningCollectionGridViewModel(string machine, int uiFlags, string stopType)
        {
            _machine = machine;
            _uiFlags = uiFlags;
            _stopType = stopType;
            _stopTypeOrigName = stopType;
            // Rows are loaded before the change handler is attached, so the initial load neither
            // sets DataChanged nor runs RefreshNumber.
            this.FillPropertyGrid(null);
            _positioningCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(_positioningCollection_CollectionChanged);
        }

        /// <summary>
        /// Renames the stop type for this grid and for every row; the database is only touched on
        /// the next SaveAll.
        /// </summary>
        public void SetStopTypeName(string name)
        {
            _stopType = name;
            if (_positioningCollection != null)
            {
                foreach (CAMMachinePositioningItemViewModel itemVM in this._positioningCollection)
                {
                    itemVM.StopType = name;
                }
            }
        }

        #region ImosSQLTableViewModel
        public override imos.Data.ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Every add, remove or replace marks the grid dirty and renumbers the rows 1, 2, 3 in
        /// collection order.
        /// </summary>
        private void _positioningCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            DataChanged = true;
            RefreshNumber();
        }

        /// <summary>
        /// Dirty when the base flag is set or any row reports its own change; the loop stops at the
        /// first changed row.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool dataChanged = base.GetDataChanged();
            if (!dataChanged && _positioningCollection != null)
            {
                foreach (CAMMachinePositioningItemViewModel vm in _positioningCollection)
                {
                    if (vm.DataChanged)
                    {
                        dataChanged = true;
                        break;
                    }
                }
            }
            return dataChanged;
        }

        private IEnumerable<ICamDlMachinePosValues> LoadMachineOperationCollectionSQL(string machineName)
        {
            return new CamDlMachinePosValuesCollection(_sqlConnect, machineName, _uiFlags, _stopType).GetimosDataCollection();
        }

        public override void FillPropertyGrid(string name)
        {
            // Replaces _machineCollection and appends to the existing rows rather than clearing
            // them.
            _machineCollection = new ObservableCollection<ICamDlMachinePosValues>(LoadMachineOperationCollectionSQL(_machine));
            foreach (ICamDlMachinePosValues machinePosValues in _machineCollection)
            {
                CAMMachinePositioningItemViewModel itemVM = new CAMMachinePositioningItemViewModel(machinePosValues, _machine);
                itemVM.OnAddNewRow += new EventHandler(OnAddNewRowMethod);
                itemVM.OnRemoveRow += new EventHandler(OnRemoveRowMethod);
                itemVM.OnArrowUpButtonClick += new EventHandler(ArrowUpButtonClickEvent);
                itemVM.OnArrowDownButtonClick += new EventHandler(ArrowDownButtonClickEvent);
                this._positioningCollection.Add(itemVM);
            }
        }

        private void OnRemoveRowMethod(object sender, EventArgs e)
        {
            this.PositioningCollection.Remove(sender as CAMMachinePositioningItemViewModel);
        }

        private void OnAddNewRowMethod(object sender, EventArgs e)
        {
            this.AddEmptyMachinePosition();
        }

        private void RefreshNumber()
        {
            for (int i = 0; i < _positioningCollection.Count; ++i)
            {
                _positioningCollection[i].Number = Convert.ToString(i + 1);
            }
        }

        public void DeleteAll()
        {
            // Deleting under both names means that after a rename, for example loaded as A and
            // renamed to B, rows stored under A and under B are removed before the rows are
            // written again.
            CamDlMachinePosValuesCollection.Delete(_sqlConnect, _machine, _stopType);
            if (!string.IsNullOrEmpty(_stopTypeOrigName))
            {
                CamDlMachinePosValuesCollection.Delete(_sqlConnect, _machine, _stopTypeOrigName);
            }
        }

        public void SaveAll()
        {
            // Stored rows are wiped first so removed or reordered rows do not survive; afterwards
            // the current stop type becomes the original one.
            DeleteAll();
            foreach (CAMMachinePositioningItemViewModel itemVM in this._positioningCollection)
            {
                itemVM.SaveAll();
            }
            _stopTypeOrigName = _stopType;
            this.DataChanged = false;
        }

        /// <summary>
        /// Writes each row for the given machine name without deleting anything first.
        /// </summary>
        public void SaveAs(string machineName)
        {
            foreach (CAMMachinePositioningItemViewModel itemVM in this._positioningCollection)
            {
                itemVM.SaveAs(machineName);
            }
            this.DataChanged = false;
        }

        public void AddEmptyMachinePosition()
        {
            CamDlMachinePosValues camDlMachinePosValues = new CamDlMachinePosValues(_sqlConnect);
            camDlMachinePosValues.ReadEmptyFields();
            camDlMachinePosValues.Machine = _machine;
            camDlMachinePosValues.StopType = _stopType;
            // New rows go to the end: with 3 rows the sequence number is 4.
            camDlMachinePosValues.SequenceNum = _positioningCollection.Count + 1;
            CAMMachinePositioningItemViewModel itemVM = new CAMMachinePositioningItemViewModel(camDlMachinePosValues, _machine);
            itemVM.OnArrowUpButtonClick += new EventHandler(ArrowUpButtonClickEvent); ;
            itemVM.OnArrowDownButtonClick += new EventHandler(ArrowDownButtonClickEvent); ;
            itemVM.OnAddNewRow += new EventHandler(OnAddNewRowMethod);
            itemVM.OnRemoveRow += new EventHandler(OnRemoveRowMethod);
            itemVM.IsExpanded = true;
            // Adding raises CollectionChanged, which sets DataChanged and renumbers the rows.
            _positioningCollection.Add(itemVM);
            this.OnPropertyChanged(() => this.PositioningCollection);
        }

        /// <summary>
        /// Swaps the sending row with the one above it; the top row and rows not in the collection
        /// are left alone. Each of the two index assignments is a replace, so the collection
        /// handler also runs.
        /// </summary>
        private void ArrowUpButtonClickEvent(object sender, EventArgs args)
        {
            CAMMachinePositioningItemViewModel cvm = sender as CAMMachinePositioningItemViewModel;
            if (cvm != null)
            {
                int index = _positioningCollection.IndexOf(cvm);
                if (index > 0)
                {
                    int destIndex = index - 1;
                    CAMMachinePositioningItemViewModel toMove = _positioningCollection[destIndex];
                    _positioningCollection[index] = toMove;
                    _positioningCollection[destIndex] = cvm;
                    RefreshNumber();
                    if (_messageBroker != null)
                    {
                        _messageBroker.Receive<ICAMMachinePositioningGridRebindMessage>(new CAMMachinePositioningGridRebindMessage());
                    }
                    DataChanged = true;
                }
            }
        }

        private void ArrowDownButtonClickEvent(object sender, EventArgs args)
        {
            CAMMachinePositioningItemViewModel cvm = sender as CAMMachinePositioningItemViewModel;
            if (cvm != null)
            {
                int index = _positioningCollection.IndexOf(cvm);
                // The bottom row stays in place; otherwise the row swaps with the one below, so
                // row index 1 of 3 moves to index 2.
                if (index < _positioningCollection.Count - 1)
                {
                    int destIndex = index + 1;
                    CAMMachinePositioningItemViewModel toMove = _positioningCollection[destIndex];
                    _positioningCollection[index] = toMove;
                    _positioningCollection[destIndex] = cvm;
                    RefreshNumber();
                    if (_messageBroker != null)
                    {
                        _messageBroker.Receive<ICAMMachinePositioningGridRebindMessage>(new CAMMachinePositioningGridRebindMessage());
                    }
                    DataChanged = true;
                }
            }
        }

        #endregion

        #region IGridExpandedStateRowsViewModel
        public override List<GridRowItemViewModel> GetTableRowItems()
        {
            // Row view models are returned as their GridRowItemViewModel base type in their
            // current order.
            return this.PositioningCollection.ToList<GridRowItemViewModel>();
        }
        /// <summary>
        /// Always reports rows, even when the collection is empty.
        /// </summary>
        public override bool ExistsRowItems()
        {
            return true;
        }
        #endregion
    }
}
