/*
 * Keeps one grid row bound to a single stop-type record. Each setter writes straight into that
 * record, marks the row as changed and raises a change notification. The row's details hold the
 * record's additional parameters and two positioning groups, which are both built from the
 * record's machine name and stop-type name. A rename goes to this row's two groups and then to the
 * owning collection. Save and SaveAs write the record first and then both groups, and only after
 * that clear the change flags.
 */
using System.Collections.ObjectModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.PXM;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel.CAMMachine
{
    /// <summary>
    /// One grid row for a stop type of a machine: its name, comment, mirroring and part sizes, and
    /// in its details the additional properties, the possible and the user-specific positioning
    /// criteria and the stop type it is linked to.
    /// </summary>
    public class CAMMachineStopTypeItemViewModel : GridRowItemViewModel
    {
        /// <summary>
        /// The record every property reads and writes directly; the row keeps no separate copy of
        /// its values.
        /// </summary>
        private readonly ICamDlMachineStopType _stopType;
        /// <summary>
        /// Built with 0 as its second argument; the user group below gets 1, and both hold a
        /// reference back to this row.
        /// </summary>
        private readonly CAMMachinePositioningViewModel _possiblePositioning;
        private readonly CAMMachinePositioningViewModel _userPositioning;
        /// <summary>
        /// The row's own dirty flag, set by the setters and by RemoveStopType and cleared only by
        /// Save and SaveAs; GetDataChanged ORs it with the base flag.
        /// </summary>
        private bool _changed;
        /// <summary>
        /// Held only in the view model: it is never written to the record, and setting it does not
        /// set _changed.
        /// </summary>
        private string _number;

        public CAMMachineStopTypeItemViewModel(ICamDlMachineStopType stopType, CAMMachineStopTypesViewModel machineStopTypeCollection)
        {
            _stopType = stopType;
            MachineStopTypeCollection = machineStopTypeCollection;

            // Both groups get the machine name and the current stop-type name, which StopType's
            // setter later updates through SetStopTypeName.
            _possiblePositioning = new CAMMachinePositioningViewModel(stopType.Name, 0, stopType.StopType, this);
            _userPositioning = new CAMMachinePositioningViewModel(stopType.Name, 1, stopType.StopType, this);
            Properties = new ObservableCollection<BasePropertyViewModel>
            {
                new CAMMachineAdditionalParametersViewModel(stopType),
                _possiblePositioning,
                _userPositioning
            };
        }

        /// <summary>The stop-type grid of the machine that holds this row.</summary>
        public CAMMachineStopTypesViewModel MachineStopTypeCollection { get; }

        public string Number
        {
            get { return _number; }
            set { SetProperty(ref _number, value, () => Number); }
        }

        /// <summary>
        /// A new name is handed to the positioning criteria of this row and to the links of the
        /// other rows.
        /// </summary>
        public string StopType
        {
            get { return _stopType.StopType; }
            set
            {
                // The old name is read before the record is overwritten, because the collection
                // needs both names to find what to rename.
                string oldName = _stopType.StopType;
                _stopType.StopType = value;
                _possiblePositioning.SetStopTypeName(value);
                _userPositioning.SetStopTypeName(value);
                // Runs after this row's own groups have the new name, so by then the record and
                // both groups agree.
                MachineStopTypeCollection.RenameStopType(this, oldName, value);
                SetChanged(() => StopType);
            }
        }

        public string Comment
        {
            get { return _stopType.Comment; }
            set { _stopType.Comment = value; SetChanged(() => Comment); }
        }

        public bool XMirrored
        {
            get { return _stopType.XMirrored; }
            set { _stopType.XMirrored = value; SetChanged(() => XMirrored); }
        }

        public bool YMirrored
        {
            get { return _stopType.YMirrored; }
            set { _stopType.YMirrored = value; SetChanged(() => YMirrored); }
        }

        public float MinPartX
        {
            get { return _stopType.MinPartX; }
            set { _stopType.MinPartX = value; SetChanged(() => MinPartX); }
        }

        public float MinPartY
        {
            get { return _stopType.MinPartY; }
            set { _stopType.MinPartY = value; SetChanged(() => MinPartY); }
        }

        public float MaxPartX
        {
            get { return _stopType.MaxPartX; }
            set { _stopType.MaxPartX = value; SetChanged(() => MaxPartX); }
        }

        public float MaxPartY
        {
            get { return _stopType.MaxPartY; }
            set { _stopType.MaxPartY = value; SetChanged(() => MaxPartY); }
        }

        /// <summary>The stop type whose positioning criteria this one uses.</summary>
        public string LinkedPos
        {
            get { return _stopType.LinkedPos; }
            // Marks the row as changed but raises no property notification, unlike the other
            // setters.
            set { _stopType.LinkedPos = value; _changed = true; }
        }

        /// <summary>
        /// Forwards a rename of some stop type to both of this row's groups.
        /// </summary>
        public void RenameStopType(string oldName, string newName)
        {
            _possiblePositioning.RenameStopType(oldName, newName);
            _userPositioning.RenameStopType(oldName, newName);
        }

        public void RemoveStopType(string stopType)
        {
            // Both groups are asked, so that each rebuilds its list without the removed name.
            bool possibleRemoved = _possiblePositioning.RemoveStopType(stopType);
            bool userRemoved = _userPositioning.RemoveStopType(stopType);
            // The row becomes dirty only if at least one group held the name; if neither did, the
            // flag stays as it was.
            if (possibleRemoved || userRemoved)
            {
                _changed = true;
            }
        }

        /// <summary>
        /// Empties both groups but leaves _changed untouched.
        /// </summary>
        public void DeletePositioning()
        {
            _possiblePositioning.DeleteAll();
            _userPositioning.DeleteAll();
        }

        protected override bool GetDataChanged()
        {
            return _changed || base.GetDataChanged();
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            // Returns null if the record is not an ImosDataBase.
            return _stopType as ImosDataBase;
        }

        public void Save()
        {
            // The record is inserted before the groups save, so it exists in storage before its
            // positioning rows are written.
            _stopType.Insert();
            _possiblePositioning.Save();
            _userPositioning.Save();
            SetChange(false);
            _changed = false;
        }

        public void SaveAs(string machineName)
        {
            // The machine name is overwritten before Insert, so the inserted row belongs to
            // machineName; both groups are saved under that name as well.
            _stopType.Name = machineName;
            _stopType.Insert();
            _possiblePositioning.SaveAs(machineName);
            _userPositioning.SaveAs(machineName);
            SetChange(false);
            _changed = false;
        }

        /// <summary>
        /// Shared by most setters so that marking dirty and notifying always happen together.
        /// </summary>
        private void SetChanged<T>(System.Linq.Expressions.Expression<System.Func<T>> property)
        {
            _changed = true;
            OnPropertyChanged(property);
        }
    }
}
