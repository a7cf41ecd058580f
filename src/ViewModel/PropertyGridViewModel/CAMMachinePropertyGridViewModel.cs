/*
 * Shows one CAM machine record in a property grid and edits it: the record is read by name, and
 * its rows and sub-views are built from it. Edits come back through the FIELD_ID-keyed getters and
 * setters, which read and write the shared _machine record. FillPropertyGrid has to run before
 * CreateProperies, because that method dereferences _machine without checking it. The nested view
 * models are kept in fields so that GetDataChanged, Save, SaveAs and a machine-class change can
 * reach them. Save, SaveAs and Delete write the machine first, then its dependents, and then drop
 * the cached CAM_MACHINE data list when that service resolves.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.PXM;
using imos.MVVMHelper;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Grid view model for a single machine, built on the licensing base class. That base supplies
    /// StaticTextLicense, GetMachineLicenseState, the machine class list and _sqlConnect.
    /// </summary>
    public class CAMMachinePropertyGridViewModel : CAMMachineLicensingGridViewModel
    {
        /// <summary>
        /// Id, die verwendet wird um einen eindeutigen Switch aufzubauen
        /// </summary>
        private enum FIELD_ID
        {
            SUPPLIER = 0,
            COMMENTAR = 1,
            ZERO_OFFSET = 2,
            MACHINE_CLASS = 3
        }

        /// <summary>
        /// The one machine record for this view. It starts as null and is created lazily by
        /// LoadMachineDataFromSQL or GetMainDataBaseItem, and every later read reuses the same
        /// instance.
        /// </summary>
        protected CamDlMachine _machine;
        /// <summary>
        /// The nested view models stay null until CreateProperies runs. That is why each method
        /// that uses them checks for null first.
        /// </summary>
        private CAMMachineStopTypesViewModel _anschlaegeGruppe;
        private CAMMachineAttributesViewModel _machineAtrribut;
        private CAMMachineToolDefaultAttrValue _toolDefaultAttrValue;
        private CAMMachineProgramNameCollectionGridViewModel _machineProgramName;
        public CAMMachinePropertyGridViewModel() : base()
        {
            Image1 = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.PREV_PXM_MACHINE);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
        }

        /// <summary>
        /// Creates the record on the first call with the base connection. Each later call reads
        /// another machine name into that same object, overwriting the previous data.
        /// </summary>
        public void LoadMachineDataFromSQL(string machineName)
        {
            if (_machine == null)
            {
                _machine = new CamDlMachine(_sqlConnect);
            }

            _machine.Read(machineName);
        }

        /// <summary>
        /// Callers always get a non-null record. If no machine was read yet, a new record with
        /// empty fields is returned and kept, so a later LoadMachineDataFromSQL call reads into it.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            // if main item not ready ... read it empty

            if (_machine == null)
            {
                _machine = new CamDlMachine(_sqlConnect);
                _machine.ReadEmptyFields();
            }

            return _machine;
        }

        /// <summary>
        /// Starts from the base change flag and only asks the stop types, attributes and program
        /// names in turn while no change has been found yet. Example: base false, stop types true
        /// gives true, and the later children are not queried.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool ret = base.GetDataChanged();

            if (!ret && _anschlaegeGruppe != null)
            {
                ret = _anschlaegeGruppe.DataChanged;
            }

            if (!ret && _machineAtrribut != null)
            {
                ret = _machineAtrribut.DataChanged;
            }

            if (!ret && _machineProgramName != null)
            {
                ret = _machineProgramName.DataChanged;
            }

            return ret;
        }

        //Fill PropertyGrid with Status and Machine
        public override void FillPropertyGrid(string machineName)
        {
            //Es wird kein Grafik-Image benötigt
            Image2 = null;

            // The load has to happen first, because Name and NameMaxLength below are taken from
            // the record it fills.
            LoadMachineDataFromSQL(machineName);

            // first SetProperty Name (contentbase)
            Name = _machine.Machine;
            // The name's maximum length follows the size of the MACHINE column in the database.
            NameMaxLength = _machine.GetFieldInfo("MACHINE").ColumnSize;

            CreateProperies();
        }


        /// <summary>
        /// Rebuilds the whole row list from the current _machine, so it needs a loaded record.
        /// Every call creates fresh child view models and replaces the previous ones.
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> s = new ObservableCollection<BasePropertyViewModel>();


            // Lizensierung von Maschinenklassen prüfen                     
            GetMachineLicenseState(_machine.MachineClass, false);

            s.Add(StaticTextLicense);

            // Hersteller
            s.Add(CreateTextBox(19303, "Hersteller", FIELD_ID.SUPPLIER, _machine));

            // Maschinenklasse  
            LoadMachineClassList("");

            // The class row is string-keyed. It is read through GetStringComboBoxValue, and
            // SetComboBoxValue writes the selected element's Key.
            s.Add(CreateStringComboBox(19304, "Klasse", FIELD_ID.MACHINE_CLASS, _machine, _machineClassList));

            // Kommentar
            s.Add(CreateTextBox(7196, "Kommentar", FIELD_ID.COMMENTAR, _machine));

            // Bezug der Nullpunktverschiebung liefern
            if (ServiceLocator.TryResolve<IimosDataList>(out IimosDataList dataListService))
            {
                // This row is added only when the data list service resolves. Without the service,
                // the zero-offset row is missing from the grid.
                s.Add(CreateComboBox(19305, "Bezug der Nullpunktverschiebung", FIELD_ID.ZERO_OFFSET,
                    _machine, dataListService.GetList(IMOSDATALIST_TYPE.CAM_BEZUG_NULLPUNKTVERSCHIEBUNG)));
            }

            // The stop types are loaded by machine name and shown expanded.
            _anschlaegeGruppe = new CAMMachineStopTypesViewModel(_machine.Machine);
            _anschlaegeGruppe.IsExpanded = true;
            _anschlaegeGruppe.Icon = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.PG_EXPMACHINESTOP_16);
            s.Add(_anschlaegeGruppe);

            GroupPropertyViewModel groupViewModel = new GroupPropertyViewModel();
            groupViewModel.Label = Translate(19306, "Maschinen Parameter");
            // The attributes depend on both name and class. A class change reloads them in
            // SetComboBoxValue.
            _machineAtrribut = new CAMMachineAttributesViewModel(_machine.Machine, _machine.MachineClass);
            groupViewModel.Properties.Add(_machineAtrribut);
            groupViewModel.Icon = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.PG_EXPMACHINEPARAMETER_16);
            s.Add(groupViewModel);

            _toolDefaultAttrValue = new CAMMachineToolDefaultAttrValue(_machine.Machine, _machine.MachineClass);
            s.Add(_toolDefaultAttrValue);

            // Maschinen Programmname
            _machineProgramName = new CAMMachineProgramNameCollectionGridViewModel(_machine.Machine);            
            s.Add(_machineProgramName);

            // The previous properties are destroyed before the new collection is assigned. Both
            // Properties and PropertyGridVisible are then raised so the view refreshes.
            DestroyProperties();
            Properties = s;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags flags = ContentBaseItemViewModel.StatusFlags.NONE;

            // A machine whose Sys flag is set is reported as write protected. With no record
            // loaded, the result is NONE.
            if (_machine != null && _machine.Sys)
                flags |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;

            return flags;
        }

        /// <summary>
        /// Updates the existing machine row first and then each child's own data. After that it
        /// clears the change flag, drops the cached machine list and refreshes the license state
        /// with true.
        /// </summary>
        public void Save()
        {
            if (_machine != null)
            {
                _machine.Update();
            }

            if (_anschlaegeGruppe != null)
            {
                _anschlaegeGruppe.Save();
            }

            if (_machineAtrribut != null)
            {
                _machineAtrribut.Save();
            }

            if (_toolDefaultAttrValue != null)
            {
                _toolDefaultAttrValue.Save();
            }

            if (_machineProgramName != null)
            {
                _machineProgramName.Save();
            }

            DataChanged = false;

            //Datalist Cache löschen
            IimosDataList dataList = null;
            ServiceLocator.TryResolve<IimosDataList>(out dataList);
            if (dataList != null)
            {
                // Removing the cached CAM_MACHINE list makes other users of the data list service
                // fetch it again, so they see the changed machine.
                dataList.DeleteList(IMOSDATALIST_TYPE.CAM_MACHINE);
            }

            //Update machinelicenseState
            GetMachineLicenseState(_machine.MachineClass, true);
        }

        /// <summary>
        /// Stores the current data under a new name. Example: a view loaded with M1 calls
        /// SaveAs("M2"); the record's Machine becomes M2 and is inserted as a new row, each child
        /// saves under M2, and this view now represents M2.
        /// </summary>
        public void SaveAs(string machineName)
        {
            if (_machine != null)
            {
                _machine.Machine = machineName;
                _machine.Insert();
            }

            if (_anschlaegeGruppe != null)
            {
                _anschlaegeGruppe.SaveAs(machineName);
            }

            if (_machineAtrribut != null)
            {
                _machineAtrribut.SaveAs(machineName);
            }

            if (_toolDefaultAttrValue != null)
            {
                _toolDefaultAttrValue.SaveAs(machineName);
            }

            if (_machineProgramName != null)
            {
                _machineProgramName.SaveAs(machineName);
            }

            // Like Save, SaveAs clears the flag, drops the cache and refreshes the license state
            // after writing.
            DataChanged = false;

            //Datalist Cache löschen
            IimosDataList dataList = null;
            ServiceLocator.TryResolve<IimosDataList>(out dataList);
            if (dataList != null)
            {
                dataList.DeleteList(IMOSDATALIST_TYPE.CAM_MACHINE);
            }

            //Update machinelicenseState
            GetMachineLicenseState(_machine.MachineClass, true);
        }

        public void Delete(string machineName)
        {
            // The machine row and its dependent stop types, attribute values, machining defaults
            // and program names are removed by name through the static helpers, so this works
            // whether or not a machine is loaded in this view.
            CamDlMachine.Delete(_sqlConnect, machineName);

            CamDlMachineStopTypeCollection.Delete(_sqlConnect, machineName);
            CamDlMachineAttrValueCollection.Delete(_sqlConnect, machineName);
            CamDlMachineMachiningDefaultAttrValueCollection.Delete(_sqlConnect, machineName);
            CamDlMachinePrognameAttrCollection.Delete(_sqlConnect, machineName);

            //Datalist Cache löschen
            IimosDataList dataList = null;
            ServiceLocator.TryResolve<IimosDataList>(out dataList);
            if (dataList != null)
            {
                dataList.DeleteList(IMOSDATALIST_TYPE.CAM_MACHINE);
            }
        }

        /// <summary>
        /// The generic entry points accept only a FIELD_ID key and an ICamDlMachine record. For any
        /// other T, `as FIELD_ID?` gives null, so a NotSupportedException is thrown.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (fieldID == null || !(fields is ICamDlMachine))
                throw new System.NotSupportedException();

            if (fields is ICamDlMachine)
                SetStringValue(fields as ICamDlMachine, fieldID.Value, newValue);
        }

        private void SetStringValue(ICamDlMachine machine, FIELD_ID type, string newValue)
        {
            // Only SUPPLIER and COMMENTAR are text fields; any other ID is ignored without a
            // change.
            switch (type)
            {
                case FIELD_ID.SUPPLIER:
                    {
                        machine.Supplier = newValue;
                    }
                    break;
                case FIELD_ID.COMMENTAR:
                    {
                        machine.Comment = newValue;
                    }
                    break;
            }
        }

        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (fieldID == null || !(fields is ICamDlMachine))
                throw new System.NotSupportedException();

            return GetStringValue(fields as ICamDlMachine, fieldID.Value);
        }

        /// <summary>
        /// Any ID that is not a text field returns an empty string.
        /// </summary>
        private string GetStringValue(ICamDlMachine machine, FIELD_ID type)
        {
            string ret = System.String.Empty;

            switch (type)
            {
                case FIELD_ID.SUPPLIER:
                    {
                        ret = machine.Supplier;
                    }
                    break;
                case FIELD_ID.COMMENTAR:
                    {
                        ret = machine.Comment;
                    }
                    break;
            }

            return ret;
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (fieldID == null || !(fields is ICamDlMachine))
                throw new System.NotSupportedException();

            return GetStringLength(fields as ICamDlMachine, fieldID.Value);
        }

        /// <summary>
        /// The text box limit comes from the database column size of SUPPLIER or COMMENT. Any other
        /// ID logs a warning and returns 0.
        /// </summary>
        private int GetStringLength(ICamDlMachine material, FIELD_ID type)
        {
            int ret;
            switch (type)
            {
                case FIELD_ID.SUPPLIER:
                    ret = material.GetFieldInfo("SUPPLIER").ColumnSize;
                    break;
                case FIELD_ID.COMMENTAR:
                    ret = material.GetFieldInfo("COMMENT").ColumnSize;
                    break;
                default:
                    imos.Base.imosLogging.Log(imos.Base.CoderE.Sequenza, imos.Base.SeverityE.Warning, $"CAMMachinePropertyGridViewModel.GetStringLength(ICamDlMachine, FIELD_ID): type {type} not implemented, res == 0");
                    ret = 0;
                    break;
            }
            return ret;
        }

        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (fieldID == null || !(fields is ICamDlMachine))
                throw new System.NotSupportedException();

            return GetComboBoxValue(fields as ICamDlMachine, fieldID.Value);
        }

        /// <summary>
        /// Returns the stored zero-offset value, which the generic wrapper boxes to object. Other
        /// IDs give 0.
        /// </summary>
        private int GetComboBoxValue(ICamDlMachine machine, FIELD_ID type)
        {
            int ret = 0;

            switch (type)
            {
                case FIELD_ID.ZERO_OFFSET:
                    ret = machine.ZeroOffset;
                    break;                
            }

            return ret;
        }

        protected override object GetStringComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (fieldID == null || !(fields is ICamDlMachine))
                throw new System.NotSupportedException();

            return GetComboBoxStringValue(fields as ICamDlMachine, fieldID.Value);
        }

        /// <summary>
        /// Only MACHINE_CLASS maps to a string combo value; other IDs give an empty string.
        /// </summary>
        private string GetComboBoxStringValue(ICamDlMachine machine, FIELD_ID type)
        {
            string ret = string.Empty;

            switch (type)
            {
                case FIELD_ID.MACHINE_CLASS:
                    ret = machine.MachineClass;
                    break;           
            }

            return ret;
        }

        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (fieldID == null || !(fields is ICamDlMachine))
                throw new System.NotSupportedException();

            if (fields is ICamDlMachine)
                SetComboBoxValue(fields as ICamDlMachine, fieldID.Value, newValue);
        }

        private void SetComboBoxValue(ICamDlMachine machine, FIELD_ID type, DataListElement newValue)
        {
            switch (type)
            {
                case FIELD_ID.ZERO_OFFSET:
                    // The zero offset stores the selected element's Index, not its Key, which
                    // matches GetComboBoxValue returning an int.
                    machine.ZeroOffset = newValue.Index;
                    break;
                case FIELD_ID.MACHINE_CLASS:

                    // A null selection leaves the class unchanged. Otherwise the new class Key is
                    // stored, and the tool defaults and attributes are reloaded for it so their
                    // rows match the chosen class.
                    if (newValue != null )
                    {
                        machine.MachineClass = newValue.Key;

                        if (_toolDefaultAttrValue != null)
                        {                            
                            _toolDefaultAttrValue.ReloadMachineToolDefaultProperty(machine.MachineClass);
                        }

                        if (_machineAtrribut != null)
                        {                            
                            _machineAtrribut.ReloadMachineAttributes(machine.MachineClass);
                        }
                    }
                       
                    break;
            }
        }
    }
}
