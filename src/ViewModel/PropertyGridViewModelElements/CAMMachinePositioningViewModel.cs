/*
 * Shows a machine's positioning criteria as an expandable group whose body is a positioning grid,
 * plus a combo box that links the current stop type to another stop type. The constructor builds
 * the grid for one machine, flag value and stop type, and hooks the group's New button to add an
 * empty row. Save, save-as and delete-all calls are passed on to that grid. The combo box reads
 * and writes the LinkedPos of the shared stop-type item, and every rename or removal of a stop
 * type rebuilds it from the stop-type name list.
 */
using System;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModel.CAMMachine;
using imos.Data;
using imos.Data.Model.Basisdaten;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class CAMMachinePositioningViewModel : GroupWithUserControlPropertyViewModel
    {
        public enum FIELD_ID
        {
            STOP_TYPE
        }

        private CAMMachineStopTypeItemViewModel _machineStopTypeItem;

        public string LinkedPosLabel
        {
            get
            {
                return Translate(25821, "Verknüpfung herstellen:");
            }
        }

        private string _stopType = string.Empty;

        private GridComboBoxPropertyViewModel _linkedPosSnapIn;
        public GridComboBoxPropertyViewModel LinkedPosSnapIn
        {
            get
            {
                return _linkedPosSnapIn;
            }
            set
            {
                SetProperty(ref _linkedPosSnapIn, value, () => LinkedPosSnapIn);
            }
        }

        private CAMMachinePositioningCollectionGridViewModel _machinePositionCollection;

        /// <summary>
        /// A uiFlags value of zero selects the label for possible criteria and any other value the
        /// user-specific label; the same flags are passed on to the grid.
        /// </summary>
        public CAMMachinePositioningViewModel(string machineName, int uiFlags, string stopType, CAMMachineStopTypeItemViewModel machineStopTypeItem)
        {
            _machineStopTypeItem = machineStopTypeItem;

            _stopType = stopType;

            if (uiFlags == 0)
            {
                Label = Translate(25822, "Mögliche Positionierungskriterien");
            }
            else
            {
                Label = Translate(25823, "Benutzerspezifische Positionierungskriterien");
            }

            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;

            // The grid must exist before the New handler and SnapIn use it; the forwarding methods
            // below still check it for null.
            _machinePositionCollection = new CAMMachinePositioningCollectionGridViewModel(machineName, uiFlags, stopType);
            OnNewButtonClick += NewButtonClickCommand;
            SnapIn = _machinePositionCollection;

            CreateLinkedOPCombobox();
        }

        private void CreateLinkedOPCombobox()
        {
            // The combo box is built later on the UI dispatcher, so LinkedPosSnapIn can still be
            // null right after the constructor or a rename returns. The closure reads _stopType
            // when it runs, so the name list follows the latest SetStopTypeName call.
            UIDispatcher.Dispatcher.BeginInvoke(new Action(() =>
            {
                LinkedPosSnapIn =
                PropertyGridHelperClass.GetGridComboBoxProperty(null, _machineStopTypeItem.MachineStopTypeCollection.GetStopTypeNameList(_stopType), (modelObject) =>
                {
                    return GetComboBoxValue(modelObject, FIELD_ID.STOP_TYPE);
                },
                (modelObject, newValue) =>
                {
                    SetComboBoxValue(modelObject, FIELD_ID.STOP_TYPE, newValue);
                });
            })
            );
        }

        public void SetStopTypeName(string name)
        {
            _stopType = name;
            // The stored name is always replaced, but the grid is only told about non-empty names.
            if (_machinePositionCollection != null && !string.IsNullOrEmpty(name))
            {
                _machinePositionCollection.SetStopTypeName(name);
            }
        }

        /// <summary>
        /// The grid's change state and the DataChanged flag set by picking a link in the combo box
        /// both count.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool dataChanged = base.GetDataChanged();

            if (!dataChanged && _machinePositionCollection != null)
                dataChanged = _machinePositionCollection.DataChanged;

            return dataChanged;
        }

        private void NewButtonClickCommand(object sender, EventArgs e)
        {
            if (_machinePositionCollection != null)
            {
                _machinePositionCollection.AddEmptyMachinePosition();
            }
        }

        public void DeleteAll()
        {
            if (_machinePositionCollection != null)
            {
                _machinePositionCollection.DeleteAll();
            }
        }

        public void Save()
        {
            if (_machinePositionCollection != null)
            {
                _machinePositionCollection.SaveAll();
            }
        }

        public void SaveAs(string machineName)
        {
            if (_machinePositionCollection != null)
            {
                _machinePositionCollection.SaveAs(machineName);
            }
        }

        /// <summary>
        /// Callback entry used by the combo box; a key that is not a FIELD_ID raises
        /// NotSupportedException.
        /// </summary>
        protected object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (fieldId == null)
                throw new NotSupportedException();

            return this.GetComboBoxValue((FIELD_ID)fieldId);
        }

        /// <summary>
        /// Reading the link also toggles the whole group: a non-empty LinkedPos disables it and an
        /// empty or null one enables it, so each combo box read re-evaluates Enabled.
        /// </summary>
        private object GetComboBoxValue(FIELD_ID type)
        {
            object value = null;
            if (type == FIELD_ID.STOP_TYPE)
            {
                value = _machineStopTypeItem.LinkedPos;
                if (!string.IsNullOrEmpty(_machineStopTypeItem.LinkedPos))
                {
                    Enabled = false;
                }
                else
                {
                    Enabled = true;
                }
            }
            
            return value;
        }

        protected void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (fieldId == null)
                throw new NotSupportedException();

            this.SetComboBoxValue((FIELD_ID)fieldId, newValue);
        }

        /// <summary>
        /// Stores the chosen element's Key as the link and sets DataChanged; a null selection or a
        /// missing stop-type item changes nothing.
        /// </summary>
        private void SetComboBoxValue(FIELD_ID type, DataListElement newValue)
        {
            if (type == FIELD_ID.STOP_TYPE && _machineStopTypeItem != null && newValue != null)
            {
                _machineStopTypeItem.LinkedPos = newValue.Key;
                DataChanged = true;
            }
        }

        /// <summary>
        /// Only a link equal to oldName (culture-sensitive, case-sensitive compare) follows the
        /// rename, and the combo box is dropped first in that case; it is rebuilt in every case.
        /// </summary>
        public void RenameStopType(string oldName, string newName)
        {
            if (String.Compare(_machineStopTypeItem.LinkedPos, oldName) == 0)
            {
                _machineStopTypeItem.LinkedPos = newName;
                LinkedPosSnapIn = null;
            }

            CreateLinkedOPCombobox();
        }

        /// <summary>
        /// Returns true when the removed stop type was the linked one, after clearing the link to
        /// empty; the combo box is rebuilt either way.
        /// </summary>
        public bool RemoveStopType(string stopType)
        {
            bool removed = false;

            if (String.Compare(_machineStopTypeItem.LinkedPos, stopType) == 0)
            {
                removed = true;
                _machineStopTypeItem.LinkedPos = string.Empty;
            }

            CreateLinkedOPCombobox();

            return removed;
        }
    }
}
