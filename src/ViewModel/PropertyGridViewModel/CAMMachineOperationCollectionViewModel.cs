/*
 * Shows the machine operations of one machine and stop type as a property grid: each operation
 * becomes a group with a name box, an operation-type list, an orientation list and, when the
 * machining type calls for it, a direction list. The constructor loads the operations and the type
 * list, then builds every group from _machineCollection and records in _dataToGroupDict which
 * group belongs to which operation. Editor delegates read and write the operation through the
 * field enum. Setters use that dictionary to refresh the group's label or fields. Up, down and
 * delete buttons change the order of Properties, and RecalcSequenceNum then renumbers SequenceNum
 * from each group's position.
 */
using imos;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.PXM;
using imos.Data.Services;
using imos.Data.Services.DataAccess;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using WPFFramework.Data;
using WPFFramework.ViewModel;
using static ElementManagerControl.ViewModel.PropertyGridViewModel.PropertyGridHelperClass;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class CAMMachineOperationCollectionViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Passed to the operation collection loader, so it must be set before
        /// LoadMachineOperationCollectionSQL runs.
        /// </summary>
        private int _uiFlags = 0;
        private string _machine = String.Empty;
        private ObservableCollection<DataListElement> _operationTypeList;
        /// <summary>
        /// Filled by casting the loader's result, so the collection must really be an
        /// ObservableCollection or the constructor throws InvalidCastException.
        /// </summary>
        ObservableCollection<ICamDlMachineOperation> _machineCollection;
        /// <summary>
        /// Links each operation to the group that edits it. FillOperationPropertyGrid rebuilds it,
        /// and the value setters index it directly, so an operation without a group makes them
        /// throw KeyNotFoundException.
        /// </summary>
        private Dictionary<ICamDlMachineOperation, ElementManagerControl.ViewModel.PropertyGridViewModelElements.GroupPropertyViewModel> _dataToGroupDict = new Dictionary<ICamDlMachineOperation, PropertyGridViewModelElements.GroupPropertyViewModel>();
        private CamDlOperationDataDecoder _operationDataDecode = new CamDlOperationDataDecoder();

        /// <summary>
        /// Selects which operation field the shared getters and setters touch; COMMENTAR stands for
        /// the Description text.
        /// </summary>
        private enum MACHINE_OPERATION_FIELD_TYPE
        {
            OPERATION_TYPE,
            IMMERSION,
            STARTENDPOINT,
            COMMENTAR
        };

        /// <summary>
        /// The order matters: _machine and _uiFlags are read by the loader, and _operationTypeList
        /// must exist before FillPropertyGrid builds the type combo boxes.
        /// </summary>
        public CAMMachineOperationCollectionViewModel(string machine, int uiFlags, string stopType)
        {
            _machine = machine;
            _uiFlags = uiFlags;
            _machineCollection = (ObservableCollection<ICamDlMachineOperation>)LoadMachineOperationCollectionSQL(_machine, stopType);
            _operationTypeList = _operationDataDecode.GetMachineOperationList();
            FillPropertyGrid(null);
        }

        /// <summary>
        /// No single database item backs this grid, so there is no main item to return.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        /// <summary>
        /// The name argument is ignored; every call rebuilds the whole grid from
        /// _machineCollection.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            FillOperationPropertyGrid();
        }


        /// <summary>
        /// Uses the inherited _sqlConnect together with the stored UI flags and the stop type to
        /// select the rows.
        /// </summary>
        private IEnumerable<ICamDlMachineOperation> LoadMachineOperationCollectionSQL(string machineName, string stopType)
        {
            var camDlMachineOperationCollection = new CamDlMachineOperationCollection(_sqlConnect, machineName, _uiFlags, stopType);
            return camDlMachineOperationCollection.GetimosDataCollection();
        }

        private void SetGroupPropertyLabel(PropertyGridViewModelElements.GroupPropertyViewModel group, ICamDlMachineOperation machineOperation)
        {
            // The header combines sequence number, machining type and description, so it is set
            // again whenever any of those three changes.
            group.Label = _operationDataDecode.CreateGroupLabelName(machineOperation.SequenceNum, machineOperation.MachiningType, machineOperation.Description);
        }

        /// <summary>
        /// May run again on a group that already exists, as when the operation type changes, so it
        /// first destroys the old properties and then adds the editors in a fixed order.
        /// </summary>
        private void FillGroupPropertyFields(PropertyGridViewModelElements.GroupPropertyViewModel group, ICamDlMachineOperation machineOperation)
        {
            SetGroupPropertyLabel(group, machineOperation);
            group.DestroyProperties(true);
            // Must be the first property: FilterButtonClickCommand finds the filter node at index
            // 0 and toggles it. It starts collapsed.
            var filterVM = new DataFilterGroupNodeViewModel(null)
            {
                IsVisible = System.Windows.Visibility.Collapsed,
            };
            
            group.Properties.Add(filterVM);

            // The name editor reads and writes Description, and each edit also refreshes the group
            // header.
            PropertyGridViewModelElements.TextBoxPropertyViewModel textBoxPropertyViewModel = GetTextBoxProperty(
                Translate(7003, "Name") /*'Name'*/,
                machineOperation,
                delegate(IimosData machine)
                { 
                   return GetStringValue((machine as ICamDlMachineOperation), MACHINE_OPERATION_FIELD_TYPE.COMMENTAR);
                },
                delegate(IimosData machine, string newValue)
                {
                    SetStringValue((machine as ICamDlMachineOperation), MACHINE_OPERATION_FIELD_TYPE.COMMENTAR, newValue);
                }
                );
            
            group.Properties.Add(textBoxPropertyViewModel);

            // Unlike the other two lists, this getter returns the MachiningType text, and the
            // setter stores the chosen element's Key.
            PropertyGridViewModelElements.ComboBoxPropertyViewModel combobox = GetComboBoxProperty(
                Translate(19299, "Typ der Operation") /*'Typ der Operation'*/, 
                machineOperation, 
                _operationTypeList, 
                delegate(IimosData imosData)
                {
                    return GetComboBoxValueText((ICamDlMachineOperation)imosData, MACHINE_OPERATION_FIELD_TYPE.OPERATION_TYPE);
                },
                delegate(IimosData imosData, DataListElement newValue)
                {
                    SetComboBoxValue((ICamDlMachineOperation)imosData, MACHINE_OPERATION_FIELD_TYPE.OPERATION_TYPE, newValue);
                }
                );
            
            group.Properties.Add(combobox);
            
 
            var charner = machineOperation.Immersion.ToCharArray();
            PropertyGridViewModelElements.ComboBoxPropertyViewModel combobox1 = null;
            // Orientation is stored as a string but shown by index: the getter turns Immersion
            // into a list index, and the setter turns the chosen Index back into the string.
            combobox1 = GetComboBoxProperty(Translate(326, "Orientierung"), machineOperation, _operationDataDecode.GetMachineOperationImmersionList(),
                delegate(IimosData imosData)
                {
                    return GetComboBoxValue((ICamDlMachineOperation)imosData, MACHINE_OPERATION_FIELD_TYPE.IMMERSION);
                },
                delegate(IimosData imosData, DataListElement newValue)
                {
                    SetComboBoxValue((ICamDlMachineOperation)imosData, MACHINE_OPERATION_FIELD_TYPE.IMMERSION, newValue);
                }
                );
            
            group.Properties.Add(combobox1);

            // Only some machining types have a direction. Changing the type rebuilds these fields,
            // so the direction list appears or disappears with the new type.
            if (_operationDataDecode.IsStartEndpointNeed(machineOperation.MachiningType))
            {
                var charner1 = machineOperation.StartEndPoint.ToCharArray();
                PropertyGridViewModelElements.ComboBoxPropertyViewModel combobox2 = null;
                combobox2 = GetComboBoxProperty(Translate(5100, "Richtung"), machineOperation, _operationDataDecode.GetMachineOperationStartEndPointList(),
                    delegate(IimosData imosData)
                    {
                        return GetComboBoxValue((ICamDlMachineOperation)imosData, MACHINE_OPERATION_FIELD_TYPE.STARTENDPOINT);
                    },
                    delegate(IimosData imosData, DataListElement newValue)
                    {
                        SetComboBoxValue((ICamDlMachineOperation)imosData, MACHINE_OPERATION_FIELD_TYPE.STARTENDPOINT, newValue);
                    }
                    );
                
                group.Properties.Add(combobox2);
            }
        }

        /// <summary>
        /// Builds the new groups in a separate collection and swaps it into Properties at the end.
        /// Each group gets up, down, delete and filter buttons, and the handlers are wired per
        /// group.
        /// </summary>
        public void FillOperationPropertyGrid()
        {
            ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();

            PropertyGridViewModelElements.GroupPropertyViewModel groupOperation = null;
            // Cleared before refilling, because Dictionary.Add throws ArgumentException if a key
            // from an earlier build were still there.
            _dataToGroupDict.Clear();

            foreach (ICamDlMachineOperation machineOperation in _machineCollection)
            {
                groupOperation = new PropertyGridViewModelElements.GroupPropertyViewModel();
                groupOperation.ExpanderButtons = PropertyGridViewModelElements.EXPANDER_BUTTON_FLAGS.ARROW_UP | PropertyGridViewModelElements.EXPANDER_BUTTON_FLAGS.ARROW_DOWN | PropertyGridViewModelElements.EXPANDER_BUTTON_FLAGS.DELETE | PropertyGridViewModelElements.EXPANDER_BUTTON_FLAGS.FILTER;
                groupOperation.OnFilterButtonClick += FilterButtonClickCommand;
                groupOperation.OnDownButtonClick += DownButtonClickCommand;
                groupOperation.OnUpButtonClick += UpButtonClickCommand;
                groupOperation.OnDeleteButtonClick += DeleteButtonClickCommand;
                FillGroupPropertyFields(groupOperation, machineOperation);
                _dataToGroupDict.Add(machineOperation, groupOperation);

                properties.Add(groupOperation);
            }

            // The old groups are destroyed before the new collection replaces them. The grid and
            // its visibility binding are then told to re-read.
            DestroyProperties();
            Properties = properties;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// Numbers are 1-based positions in Properties: a group at index 2 gets SequenceNum 3. Each
        /// label is refreshed too, because the header shows the number.
        /// </summary>
        private void RecalcSequenceNum()
        {
            int propPos;
            foreach(var pair in _dataToGroupDict)
            {
                propPos = Properties.IndexOf(pair.Value);
                pair.Key.SequenceNum = propPos + 1;
                SetGroupPropertyLabel(pair.Value, pair.Key);
            }
        }

        /// <summary>
        /// Reads empty field defaults, fills in the machine, clears orientation and direction, and
        /// inserts the new row into the database at once. It then rebuilds the whole grid.
        /// </summary>
        public void AddEmptyMachineOperation()
        {
            CamDlMachineOperation newItem = new CamDlMachineOperation(_sqlConnect);
            newItem.ReadEmptyFields();

            newItem.Machine = _machine;
            newItem.Immersion = String.Empty;
            newItem.StartEndPoint = String.Empty;
            // Places the new row after the existing ones: with 3 operations loaded it gets number
            // 4.
            newItem.SequenceNum = _machineCollection.Count + 1;

            newItem.Insert();

            _machineCollection.Add(newItem);

            FillOperationPropertyGrid();
        }

        /// <summary>
        /// Only acts if the user answers Yes, then renumbers the remaining groups so their sequence
        /// numbers stay without gaps.
        /// </summary>
        private void DeleteButtonClickCommand(object sender, EventArgs e)
        {
            var groupOperation = sender as PropertyGridViewModelElements.GroupPropertyViewModel;
            if (groupOperation != null)
            {
                string message = Translate(10402, "Möchten Sie wirklich löschen?");

                var msgBox = new WPFFramework.HelperClassen.MessageBoxHelper(Translate(5594)/*Frage*/, message, System.Windows.MessageBoxImage.Question);
                System.Windows.MessageBoxResult result = msgBox.ShowYesNoBox();
                if (System.Windows.MessageBoxResult.Yes == result)
                {
                    // The group leaves the grid and the lookup, and the operation leaves
                    // _machineCollection, so a later full refill does not show it again.
                    Properties.Remove(groupOperation);
                    // The dictionary is keyed by operation, so finding the operation for a group
                    // needs a linear search over its values.
                    ICamDlMachineOperation machineOperationKey = null;
                    foreach (var item in _dataToGroupDict)
                    {
                        if (groupOperation == item.Value)
                        {
                            machineOperationKey = item.Key;
                            break;
                        }
                    }
                    if (machineOperationKey != null)
                    {
                        _dataToGroupDict.Remove(machineOperationKey);
                        _machineCollection.Remove(machineOperationKey);
                    }
                    RecalcSequenceNum();
                    OnPropertyChanged(() => Properties);
                }
            }
        }

        /// <summary>
        /// Moves the group one place up by swapping it with its neighbour: index 3 swaps with index
        /// 2. A group already at index 0 stays put, but renumbering and notification still run.
        /// </summary>
        private void UpButtonClickCommand(object sender, EventArgs e)
        {
            var groupOperation = sender as PropertyGridViewModelElements.GroupPropertyViewModel;
            if (groupOperation != null)
            {
                int oldIndex = Properties.IndexOf(groupOperation);
                int newIndex = (oldIndex > 0) ? oldIndex - 1 : oldIndex;
                if (newIndex != oldIndex)
                {
                    // The cast holds because FillOperationPropertyGrid puts only groups into
                    // Properties.
                    PropertyGridViewModelElements.GroupPropertyViewModel groupOperationSwap = (PropertyGridViewModelElements.GroupPropertyViewModel)Properties[newIndex];
                    Properties.Swap(groupOperation, groupOperationSwap);
                }
                RecalcSequenceNum();
                OnPropertyChanged(() => Properties);
            }
        }

        /// <summary>
        /// Mirror of the up handler: the last group (index Count - 1) cannot move, and any other
        /// group swaps with the one after it.
        /// </summary>
        private void DownButtonClickCommand(object sender, EventArgs e)
        {
            var groupOperation = sender as PropertyGridViewModelElements.GroupPropertyViewModel;
            if (groupOperation != null)
            {
                int oldIndex = Properties.IndexOf(groupOperation);
                int newIndex = (oldIndex < (Properties.Count - 1)) ? oldIndex + 1 : oldIndex;
                if (newIndex != oldIndex)
                {
                    PropertyGridViewModelElements.GroupPropertyViewModel groupOperationSwap = (PropertyGridViewModelElements.GroupPropertyViewModel)Properties[newIndex];
                    Properties.Swap(groupOperation, groupOperationSwap);
                }
                RecalcSequenceNum();
                OnPropertyChanged(() => Properties);
            }
        }

        /// <summary>
        /// Switches the hidden filter node, the group's first property, between Collapsed and
        /// Visible. Groups without properties, or whose first property is not a filter node, are
        /// left alone.
        /// </summary>
        private void FilterButtonClickCommand(object sender, EventArgs e)
        {
            var groupOperation = sender as PropertyGridViewModelElements.GroupPropertyViewModel;
            if ((groupOperation != null) && (groupOperation.Properties.Count > 0))
            {
                var propItem = groupOperation.Properties[0] as DataFilterGroupNodeViewModel;
                if (propItem != null)
                {
                    propItem.IsVisible = (propItem.IsVisible == System.Windows.Visibility.Collapsed) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Only the COMMENTAR field is handled. The group lookup runs before the type check, so it
        /// throws for an unknown operation even when nothing would be written.
        /// </summary>
        private void SetStringValue(ICamDlMachineOperation machineOperation, MACHINE_OPERATION_FIELD_TYPE type, string newValue)
        {
            var group = _dataToGroupDict[machineOperation];
            if (type == MACHINE_OPERATION_FIELD_TYPE.COMMENTAR)
            {
                machineOperation.Description = newValue;
                SetGroupPropertyLabel(group, machineOperation);
            }
        }

        private string GetStringValue(ICamDlMachineOperation machineOperation, MACHINE_OPERATION_FIELD_TYPE type)
        {
            string value = string.Empty;
            if (type == MACHINE_OPERATION_FIELD_TYPE.COMMENTAR)
            {
                value = machineOperation.Description;
            }
            return value;
        }

        /// <summary>
        /// Changing the operation type rebuilds the group's editors, because the type decides the
        /// header text and whether the direction list exists. Orientation and direction store only
        /// a string converted from the chosen list index.
        /// </summary>
        private void SetComboBoxValue(ICamDlMachineOperation machineOperation, MACHINE_OPERATION_FIELD_TYPE type, DataListElement newValue)
        {
            var group = _dataToGroupDict[machineOperation];
            switch (type)
            {
                case MACHINE_OPERATION_FIELD_TYPE.OPERATION_TYPE:
                    machineOperation.MachiningType = newValue.Key;
                    // Calls FillGroupPropertyFields, which also refreshes the label, so the header
                    // shows the new type.
                    FillGroupPropertyFields(group, machineOperation);
                    break;
                case MACHINE_OPERATION_FIELD_TYPE.IMMERSION:
                    machineOperation.Immersion = _operationDataDecode.ImmersionIntToString(newValue.Index);
                    break;
                case MACHINE_OPERATION_FIELD_TYPE.STARTENDPOINT:
                    machineOperation.StartEndPoint = _operationDataDecode.StartEndPointIntToString(newValue.Index);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Field types without an index form, such as OPERATION_TYPE or COMMENTAR, fall through and
        /// yield 0.
        /// </summary>
        private int GetComboBoxValue(ICamDlMachineOperation machineOperation, MACHINE_OPERATION_FIELD_TYPE type)
        {
            int value = 0;
            switch (type)
            {
                case MACHINE_OPERATION_FIELD_TYPE.IMMERSION:
                    value = _operationDataDecode.ImmersionStringToInt(machineOperation.Immersion);
                    break;
                case MACHINE_OPERATION_FIELD_TYPE.STARTENDPOINT:
                    value = _operationDataDecode.StartEnPointStringToInt(machineOperation.StartEndPoint);
                    break;
                default:
                    break;
            }

            return value;
        }

        /// <summary>
        /// Only the operation type is shown as text. Any other field type gives an empty string.
        /// </summary>
        private string GetComboBoxValueText(ICamDlMachineOperation machineOperation, MACHINE_OPERATION_FIELD_TYPE type)
        {
            string value = string.Empty;
            if (type == MACHINE_OPERATION_FIELD_TYPE.OPERATION_TYPE)
            {
                value =  machineOperation.MachiningType;
            }
            return value;
        }
    }
}
