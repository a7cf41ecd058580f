/*
 * Loads the program-name attribute rows of one machine into an observable list of item view
 * models. It wires each row's add, remove and move events back to handlers here, and writes the
 * list back by first deleting the machine's stored rows and then letting each item save itself.
 * Change tracking has two sources. Any change to the list sets the inherited DataChanged flag.
 * GetDataChanged also reports true when any single item reports a change. Moves swap neighbouring
 * entries, renumber the rows and send a rebind message through the message broker when one is set.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel.CAMMachine;
using imos.Data.Model.PXM;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class CAMMachineProgramNameCollectionViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Machine whose rows are loaded and whose stored rows Save deletes and rewrites. SaveAs
        /// targets another name and leaves this field as it is.
        /// </summary>
        private string _machineName = string.Empty;
        private ObservableCollection<CAMMachineProgramNameItemViewModel> _programNameCollection = new ObservableCollection<CAMMachineProgramNameItemViewModel>();

        public ObservableCollection<CAMMachineProgramNameItemViewModel> ProgramNameCollection
        {
            get { return _programNameCollection; }
            set { _programNameCollection = value; }
        }

        /// <summary>
        /// Loads the rows at once, so the list is already filled when construction returns.
        /// </summary>
        public CAMMachineProgramNameCollectionViewModel(string machineName)
        {
            _machineName = machineName;
            FillPropertyGrid(machineName);
        }

        public override void FillPropertyGrid(string name)
        {
            // Rows are read for the passed name and appended to the existing list rather than
            // replacing it.
            IEnumerable<ICamDlMachinePrognameAttr> _collection = new CamDlMachinePrognameAttrCollection(_sqlConnect, name).GetimosDataCollection();
            CAMMachineProgramNameItemViewModel _CAMMachineItem = null;

            foreach (ICamDlMachinePrognameAttr _dlMachinePrognameAttr in _collection)
            {
                _CAMMachineItem = new CAMMachineProgramNameItemViewModel(_dlMachinePrognameAttr);

                _CAMMachineItem.OnAddNewRow += OnAddNewRowMethod;
                _CAMMachineItem.OnRemoveRow += OnRemoveRowMethod;
                _CAMMachineItem.OnArrowUpButtonClick += ArrowUpButtonClickEvent;
                _CAMMachineItem.OnArrowDownButtonClick += ArrowDownButtonClickEvent;
                ProgramNameCollection.Add(_CAMMachineItem);
            }

            // Attached only after the loop, so the initial Adds do not set DataChanged; later
            // adds, removals and swaps do.
            ProgramNameCollection.CollectionChanged += ProgramNameCollection_CollectionChanged;
        }

        private void ProgramNameCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            DataChanged = true;
        }

        private void OnRemoveRowMethod(object sender, EventArgs e)
        {
            // Removal raises CollectionChanged, which marks the data changed. Renumbering then
            // closes the gap: after removing the second of three rows, the remaining rows show "1"
            // and "2".
            ProgramNameCollection.Remove(sender as CAMMachineProgramNameItemViewModel);
            RefreshNumber();
        }

        private void OnAddNewRowMethod(object sender, EventArgs e)
        {
            AddNewItem();
        }

        /// <summary>
        /// Builds an empty record for this machine and appends it; it is reached from a row's add
        /// event or called directly.
        /// </summary>
        public void AddNewItem()
        {
            CamDlMachinePrognameAttr _dlMachinePrognameAttr = new CamDlMachinePrognameAttr(_sqlConnect);
            _dlMachinePrognameAttr.ReadEmptyFields();
            _dlMachinePrognameAttr.AttributeType = 1;

            _dlMachinePrognameAttr.Machine = _machineName;
            // One past the current count, which matches the slot the Add below puts it in: with 3
            // rows, the new row gets 4.
            _dlMachinePrognameAttr.SequenceNum = ProgramNameCollection.Count+1;

            CAMMachineProgramNameItemViewModel _CAMMachineItem = null;
            _CAMMachineItem = new CAMMachineProgramNameItemViewModel(_dlMachinePrognameAttr);
            _CAMMachineItem.OnAddNewRow += OnAddNewRowMethod;
            _CAMMachineItem.OnRemoveRow += OnRemoveRowMethod;
            _CAMMachineItem.OnArrowUpButtonClick += ArrowUpButtonClickEvent;
            _CAMMachineItem.OnArrowDownButtonClick += ArrowDownButtonClickEvent;
            ProgramNameCollection.Add(_CAMMachineItem);
        }

        /// <summary>
        /// The own flag wins first; only when it is false are the items scanned, stopping at the
        /// first changed one.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool _dataChanged = base.GetDataChanged();

            if (_dataChanged == false && ProgramNameCollection != null)
            {
                foreach (CAMMachineProgramNameItemViewModel _item in ProgramNameCollection)
                {
                    // Overwritten on each pass, but the break keeps the first true, so the result
                    // is false only if no item reports a change.
                    _dataChanged = _item.DataChanged;
                    if (_dataChanged == true)
                        break;
                }
            }
            return _dataChanged;
        }

        /// <summary>
        /// No single main record is returned here; the data lives in the per-row items.
        /// </summary>
        public override imos.Data.ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        public void Save()
        {
            // Deleting everything stored for the machine before the items write themselves means
            // rows removed in the list are gone from storage, and reordered rows are written fresh
            // rather than added to the old ones.
            CamDlMachinePrognameAttrCollection.Delete(_sqlConnect, _machineName);

            foreach (CAMMachineProgramNameItemViewModel _item in ProgramNameCollection)
            {
                _item.Save();
            }

            // Only this object's flag is cleared here. Whether GetDataChanged then reports false
            // also depends on each item's own DataChanged.
            DataChanged = false;
        }

        /// <summary>
        /// Same delete-then-write order, but under the given machine name. _machineName is not
        /// changed, so a later Save still targets the original machine.
        /// </summary>
        public void SaveAs(string machineName)
        {
            CamDlMachinePrognameAttrCollection.Delete(_sqlConnect, machineName);
            foreach (CAMMachineProgramNameItemViewModel _item in ProgramNameCollection)
            {
                _item.SaveAs(machineName);
            }
            DataChanged = false;
        }

        /// <summary>
        /// Sets only the displayed Number, 1-based from list position; SequenceNum on the records
        /// is not touched here.
        /// </summary>
        private void RefreshNumber()
        {
            for (int i = 0; i < _programNameCollection.Count; i++)
            {
                _programNameCollection[i].Number = Convert.ToString(i + 1);
            }
        }

        /// <summary>
        /// Swaps the row with the one above it through the indexer. Each assignment raises a
        /// Replace change, which also sets DataChanged. The first row, at index 0, is left as it
        /// is.
        /// </summary>
        private void ArrowUpButtonClickEvent(object sender, EventArgs args)
        {
            CAMMachineProgramNameItemViewModel _item = sender as CAMMachineProgramNameItemViewModel;
            if (_item != null)
            {
                int _itemIndex = _programNameCollection.IndexOf(_item);
                if (_itemIndex > 0)
                {
                    int _previousItemIndex = _itemIndex - 1;
                    CAMMachineProgramNameItemViewModel _previousItem = _programNameCollection[_previousItemIndex];
                    _programNameCollection[_itemIndex] = _previousItem;
                    _programNameCollection[_previousItemIndex] = _item;

                    RefreshNumber();
                    // Asks the view to rebind after the swap; with no broker, the swap still
                    // happens but no message is sent.
                    if (_messageBroker != null)
                        _messageBroker.Receive<ICAMMachineProgramNameGridRebindMessage>(new CAMMachineProgramNameGridRebindMessage());
                    DataChanged = true;
                }
            }
        }

        private void ArrowDownButtonClickEvent(object sender, EventArgs args)
        {
            CAMMachineProgramNameItemViewModel _item = sender as CAMMachineProgramNameItemViewModel;
            if (_item != null)
            {
                int _itemIndex = _programNameCollection.IndexOf(_item);
                // The last row has no successor, so a click on it does nothing.
                if (_itemIndex < _programNameCollection.Count - 1)
                {
                    int _nextItemIndex = _itemIndex + 1;
                    CAMMachineProgramNameItemViewModel _nextItem = _programNameCollection[_nextItemIndex];
                    _programNameCollection[_itemIndex] = _nextItem;
                    _programNameCollection[_nextItemIndex] = _item;

                    RefreshNumber();
                    if (_messageBroker != null)
                        _messageBroker.Receive<ICAMMachineProgramNameGridRebindMessage>(new CAMMachineProgramNameGridRebindMessage());
                    DataChanged = true;
                }
            }
        }
    }
}
