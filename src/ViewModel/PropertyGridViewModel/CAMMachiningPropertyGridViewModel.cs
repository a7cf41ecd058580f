/*
 * Edits one machining record that is looked up by name. FillPropertyGrid loads the record into
 * _machining, takes the name and its maximum length from it, and then builds a text box and a
 * combo box. The base class calls back into the Get/Set overrides, passing a FIELD_ID to choose
 * the field that is read or written. Save updates the loaded record, SaveAs inserts it under a new
 * name, and Delete removes a record by name. A record whose Sys flag is set is reported as write
 * protected.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.PXM;
using imos.Data.Services.DataAccess;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using static ElementManagerControl.ViewModel.ContentBaseItemViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Page of a machining principle: its description and its machining type (the types of table
    /// CAMDLMACHININGTYPE).
    /// </summary>
    public class CAMMachiningPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Passed as the type argument when the editors are created, and handed back to the
        /// overrides below to select a field.
        /// </summary>
        private enum FIELD_ID
        {
            TEXT = 0,
            MACHINING_TYPE = 1,
        }

        /// <summary>
        /// Null until LoadMachiningData or GetMainDataBaseItem creates it; after that it is reused
        /// for later loads.
        /// </summary>
        protected CamDlMachining _machining;

        public override void FillPropertyGrid(string name)
        {
            Image2 = null;

            // Has to run first, because the next lines read the name and its column size from
            // _machining.
            LoadMachiningData(name);

            Name = _machining.Name;
            // The name editor's limit is the column size of the NAME field.
            NameMaxLength = _machining.GetFieldInfo("NAME").ColumnSize;

            CreateProperies();
        }

        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> s = new ObservableCollection<BasePropertyViewModel>();

            // Beschreibung
            s.Add(CreateTextBox(1220, "Beschreibung", FIELD_ID.TEXT, _machining));

            // Bearbeitungsart
            s.Add(CreateStringComboBox(0, "Bearbeitungsart", FIELD_ID.MACHINING_TYPE, _machining, new CamDlOperationDataDecoder().GetMachineOperationList()));

            // The old editors are destroyed before the new collection replaces them; the two
            // notifications then make the view rebind.
            DestroyProperties();
            Properties = s;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_machining == null)
            {
                // Created lazily as an empty record, so callers get a non-null item even before
                // any load.
                _machining = new CamDlMachining(_sqlConnect);
                _machining.ReadEmptyFields();
            }

            return _machining;
        }

        public StatusFlags GetStatus()
        {
            StatusFlags flags = StatusFlags.NONE;

            // Flags are combined with |=, so more flags could be added without clearing this one.
            if (_machining != null && _machining.Sys)
                flags |= StatusFlags.DATA_WRITE_PROTECTED;

            return flags;
        }

        public void Save()
        {
            // Without a loaded record, Save only resets the change state.
            if (_machining != null)
                _machining.Update();

            SetChange(false);
        }

        public void SaveAs(string newName)
        {
            if (_machining != null)
            {
                _machining.Name = newName;
                // Inserts a row under newName; this code leaves the row under the old name as it
                // is.
                _machining.Insert();
            }

            SetChange(false);
        }

        public void Delete(string name)
        {
            // Deletes by name through a static call; the loaded _machining object is left as it
            // is.
            CamDlMachining.Delete(_sqlConnect, name);
        }

        protected virtual void LoadMachiningData(string name)
        {
            if (_machining == null)
                _machining = new CamDlMachining(_sqlConnect);

            // The fields are emptied before each Read, so values from the previous load are not
            // mixed into the new one.
            _machining.ReadEmptyFields();
            _machining.Read(new WhereTemplate() { ID = "NAME", Value = name });
        }

        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            // For a type argument that is not FIELD_ID, the cast gives null, the comparison fails
            // and the empty default is returned.
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (fieldID == FIELD_ID.TEXT && fields is ICamDlMachining)
                return (fields as ICamDlMachining).Text;
            return string.Empty;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (fieldID == FIELD_ID.TEXT && fields is ICamDlMachining)
                (fields as ICamDlMachining).Text = newValue;
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (fieldID == FIELD_ID.TEXT && fields is ICamDlMachining)
                return (fields as ICamDlMachining).GetFieldInfo("TEXT").ColumnSize;
            // Any field other than TEXT reports a length of 0.
            return 0;
        }

        protected override object GetStringComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;
            if (fieldID == FIELD_ID.MACHINING_TYPE && fields is ICamDlMachining)
                return (fields as ICamDlMachining).MachiningType;
            return string.Empty;
        }

        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;
            // A null selection is ignored, and only the element's Key is stored as the machining
            // type.
            if (fieldID == FIELD_ID.MACHINING_TYPE && fields is ICamDlMachining && newValue != null)
                (fields as ICamDlMachining).MachiningType = newValue.Key;
        }
    }
}
