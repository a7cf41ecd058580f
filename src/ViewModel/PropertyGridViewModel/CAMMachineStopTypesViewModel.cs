using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModel.CAMMachine;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.PXM;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Expander group with the grid of the stop types of one machine; the group's New button adds
    /// a row, and each row holds the additional properties and the positioning criteria of its stop
    /// type in its details.
    /// </summary>
    public class CAMMachineStopTypesViewModel : GroupPropertyViewModel
    {
        private readonly string _machineName;
        private readonly ISQLConnect _sqlConnect;
        private readonly ObservableCollection<CAMMachineStopTypeItemViewModel> _stopTypeCollection = new ObservableCollection<CAMMachineStopTypeItemViewModel>();
        private readonly List<CAMMachineStopTypeItemViewModel> _removedItems = new List<CAMMachineStopTypeItemViewModel>();

        public ObservableCollection<CAMMachineStopTypeItemViewModel> StopTypeCollection
        {
            get { return _stopTypeCollection; }
        }

        public CAMMachineStopTypesViewModel(string machineName)
        {
            _machineName = machineName;
            ServiceLocator.TryResolve(out _sqlConnect);
            Label = "Anschläge";
            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;

            foreach (ICamDlMachineStopType stopType in new CamDlMachineStopTypeCollection(_sqlConnect, machineName).GetimosDataCollection())
            {
                _stopTypeCollection.Add(new CAMMachineStopTypeItemViewModel(stopType, this));
            }
            RefreshNumber();

            // Hooked after loading, so filling the grid does not mark it as changed.
            _stopTypeCollection.CollectionChanged += StopTypeCollection_CollectionChanged;
            OnNewButtonClick += OnNewButtonClickMethod;
        }

        /// <summary>
        /// The names of the other stop types of the machine, which the stop type can be linked to.
        /// </summary>
        public ObservableCollection<DataListElement> GetStopTypeNameList(string stopType)
        {
            var list = new ObservableCollection<DataListElement>();
            foreach (CAMMachineStopTypeItemViewModel item in _stopTypeCollection.Where(i => string.Compare(i.StopType, stopType) != 0))
            {
                list.Add(new DataListElement { Index = list.Count, Name = item.StopType, Key = item.StopType });
            }
            return list;
        }

        public void AddNewItem()
        {
            CamDlMachineStopType stopType = new CamDlMachineStopType(_sqlConnect);
            stopType.ReadEmptyFields();
            stopType.Name = _machineName;

            CAMMachineStopTypeItemViewModel item = new CAMMachineStopTypeItemViewModel(stopType, this);
            item.IsExpanded = true;
            _stopTypeCollection.Add(item);
        }

        /// <summary>
        /// Tells the other rows that a stop type was renamed, so that links to it follow the name.
        /// </summary>
        public void RenameStopType(CAMMachineStopTypeItemViewModel renamed, string oldName, string newName)
        {
            foreach (CAMMachineStopTypeItemViewModel item in _stopTypeCollection.Where(i => i != renamed))
            {
                item.RenameStopType(oldName, newName);
            }
        }

        protected override bool GetDataChanged()
        {
            return base.GetDataChanged() || _stopTypeCollection.Any(i => i.DataChanged);
        }

        /// <summary>
        /// All stored stop types of the machine are deleted and the current rows are written again,
        /// so rows removed in the grid do not come back; the positioning criteria of removed rows
        /// are deleted with them.
        /// </summary>
        public void Save()
        {
            CamDlMachineStopTypeCollection.Delete(_sqlConnect, _machineName);
            foreach (CAMMachineStopTypeItemViewModel item in _removedItems)
            {
                item.DeletePositioning();
            }
            _removedItems.Clear();

            foreach (CAMMachineStopTypeItemViewModel item in _stopTypeCollection)
            {
                item.Save();
            }
            DataChanged = false;
        }

        /// <summary>
        /// Saving under a new name clears the stop types of that machine first, so the rows written
        /// here replace whatever it held before.
        /// </summary>
        public void SaveAs(string machineName)
        {
            CamDlMachineStopTypeCollection.Delete(_sqlConnect, machineName);
            foreach (CAMMachineStopTypeItemViewModel item in _stopTypeCollection)
            {
                item.SaveAs(machineName);
            }
            DataChanged = false;
        }

        private void OnNewButtonClickMethod(object sender, EventArgs e)
        {
            AddNewItem();
        }

        private void StopTypeCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (CAMMachineStopTypeItemViewModel removed in e.OldItems)
                {
                    _removedItems.Add(removed);
                    foreach (CAMMachineStopTypeItemViewModel item in _stopTypeCollection)
                    {
                        item.RemoveStopType(removed.StopType);
                    }
                }
            }
            RefreshNumber();
            DataChanged = true;
        }

        private void RefreshNumber()
        {
            for (int i = 0; i < _stopTypeCollection.Count; i++)
            {
                _stopTypeCollection[i].Number = Convert.ToString(i + 1);
            }
        }
    }
}
