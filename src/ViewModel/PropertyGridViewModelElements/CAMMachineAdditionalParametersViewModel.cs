/*
 * Builds a property-grid group for one ICamDlMachineStopType: five numeric text boxes and one
 * check box, each wired to lambdas that pass a FIELD_ID to generic accessors, which switch on it
 * to read or write the matching model property. The constructor stores the model before
 * CreateAdditionalParameters, because every row is created with that model object. Numbers travel
 * as strings through DataFieldConverter, and each text box's length limit comes from the
 * ColumnSize of the model's field info. Save and SaveAs only clear the change state, since edits
 * are written to the model as they are made.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    #region usings

    using System;

    using ElementManagerControl.ViewModel.PropertyGridViewModel;

    using imos.Data;
    using imos.Data.Model.PXM;

    using WPFFramework.HelperClassen;
    using WPFFramework.ViewModel;

    #endregion

    public class CAMMachineAdditionalParametersViewModel : GroupPropertyViewModel
    {
        #region Fields

        /// <summary>
        /// The model object passed to every row when it is created.
        /// </summary>
        private ICamDlMachineStopType _machineStopType;

        #endregion

        #region enums

        /// <summary>
        /// Selects the model property in the generic accessors; a member without a case in an
        /// accessor gets that accessor's default result, or no change for the setters.
        /// </summary>
        public enum FIELD_ID
        {
            #region anschlag X
            SIZEX,
            #endregion
            #region anschlag Y
            SIZEY,
            #endregion
            #region anschlag Z
            SIZEZ,
            #endregion
            #region fertig teil versatz X
            OFFSETX,
            #endregion
            #region fertigteil versatz Y
            OFFSETY,
            #endregion
            #region fertigteil versatz Z
            OFFSETZ,
            #endregion
            #region Bearbeitungskoordinaten umrechnen
            CONVERTCOORDS
            #endregion
        }

        #endregion

        #region Constructors and Destructors
        
        /// <summary>
        /// Sets the group label and fills Properties, so after construction the group holds six
        /// rows.
        /// </summary>
        public CAMMachineAdditionalParametersViewModel(ICamDlMachineStopType machineStopType)
        {
            this._machineStopType = machineStopType;

            this.Label = Translate(25995, "Zusätzliche Eigenschaften");

            CreateAdditionalParameters();
        }

        #endregion

        #region Methods

        private void CreateAdditionalParameters()
        {
            // Each text box gets a getter, a setter and a length provider; each lambda casts
            // modelObject to ICamDlMachineStopType, so a non-null object of another type throws
            // InvalidCastException there, before the accessor's own type check runs.
            NumTextBoxPropertyViewModel property = PropertyGridHelperClass.GetNumTextBoxProperty(
                Translate(19296, "Anschlag X"),
                this._machineStopType,
                modelObject =>
                this.GetStringValue((ICamDlMachineStopType)modelObject, FIELD_ID.SIZEX),
                (modelObject, newValue) =>
                this.SetStringValue((ICamDlMachineStopType)modelObject, FIELD_ID.SIZEX, newValue),
                modelObject =>
                this.GetStringLength((ICamDlMachineStopType)modelObject, FIELD_ID.SIZEX));
            // Rows are added to Properties in the order they are created: SIZEX, SIZEY, then
            // OFFSETX to OFFSETZ, then the check box.
            this.Properties.Add(property);

            property = PropertyGridHelperClass.GetNumTextBoxProperty(
                Translate(19297, "Anschlag Y"),
                this._machineStopType,
                modelObject =>
                this.GetStringValue((ICamDlMachineStopType)modelObject, FIELD_ID.SIZEY),
                (modelObject, newValue) =>
                this.SetStringValue((ICamDlMachineStopType)modelObject, FIELD_ID.SIZEY, newValue),
                modelObject =>
                this.GetStringLength((ICamDlMachineStopType)modelObject, FIELD_ID.SIZEY));
            this.Properties.Add(property);

            property = PropertyGridHelperClass.GetNumTextBoxProperty(
                Translate(25844, "Fertigteilversatz in X"),
                this._machineStopType,
                modelObject =>
                this.GetStringValue((ICamDlMachineStopType)modelObject, FIELD_ID.OFFSETX),
                (modelObject, newValue) =>
                this.SetStringValue((ICamDlMachineStopType)modelObject, FIELD_ID.OFFSETX, newValue),
                modelObject =>
                this.GetStringLength((ICamDlMachineStopType)modelObject, FIELD_ID.OFFSETX));
            this.Properties.Add(property);

            property = PropertyGridHelperClass.GetNumTextBoxProperty(
                Translate(25845, "Fertigteilversatz in Y"),
                this._machineStopType,
                modelObject =>
                this.GetStringValue((ICamDlMachineStopType)modelObject, FIELD_ID.OFFSETY),
                (modelObject, newValue) =>
                this.SetStringValue((ICamDlMachineStopType)modelObject, FIELD_ID.OFFSETY, newValue),
                modelObject =>
                this.GetStringLength((ICamDlMachineStopType)modelObject, FIELD_ID.OFFSETY));
            this.Properties.Add(property);

            property = PropertyGridHelperClass.GetNumTextBoxProperty(
                Translate(25994, "Fertigteilversatz in Z"),
                this._machineStopType,
                modelObject =>
                this.GetStringValue((ICamDlMachineStopType)modelObject, FIELD_ID.OFFSETZ),
                (modelObject, newValue) =>
                this.SetStringValue((ICamDlMachineStopType)modelObject, FIELD_ID.OFFSETZ, newValue),
                modelObject =>
                this.GetStringLength((ICamDlMachineStopType)modelObject, FIELD_ID.OFFSETZ));
            this.Properties.Add(property);

            // The check box has no length provider; its value is a bool read and written through
            // GetCheckBoxValue and SetCheckBoxValue.
            CheckBoxPropertyViewModel checkBoxProperty = PropertyGridHelperClass.GetCheckBoxProperty(
                Translate(25997, "Bearbeitungskoordinaten umrechnen"),
                this._machineStopType,
                modelObject =>
                this.GetCheckBoxValue((ICamDlMachineStopType)modelObject, FIELD_ID.CONVERTCOORDS),
                (modelObject, newValue) =>
                this.SetCheckBoxValue((ICamDlMachineStopType)modelObject, FIELD_ID.CONVERTCOORDS, newValue));
            this.Properties.Add(checkBoxProperty);
            
        }

        /// <summary>
        /// Only clears DataChanged and the change state; the setters already wrote each edit into
        /// the model object, so nothing is written here.
        /// </summary>
        public void Save()
        {
            this.DataChanged = false;
            this.SetChange(false);
        }

        /// <summary>
        /// Clears the change state exactly as Save does.
        /// </summary>
        public void SaveAs(string machineName)
        {

            this.DataChanged = false;
            this.SetChange(false);
        }

        #region property control implementation

        /// <summary>
        /// Writes one numeric field from text. T must be FIELD_ID, or a nullable one holding a
        /// value, because the as-cast yields null for any other type; that, or a model that is not
        /// an ICamDlMachineStopType, throws NotSupportedException. The assignment happens only
        /// inside the callback given to ConvertFloatFromString, so the converter decides whether
        /// the model field is touched.
        /// </summary>
        protected void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            var fieldId = type as FIELD_ID?;
            if (fieldId == null || !(fields is ICamDlMachineStopType))
            {
                throw new NotSupportedException();
            }
            ICamDlMachineStopType machineStopType = (ICamDlMachineStopType)fields;

            switch (fieldId.Value)
            {
                case FIELD_ID.SIZEX:
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => machineStopType.SizeX = f);
                    break;
                case FIELD_ID.SIZEY:
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => machineStopType.SizeY = f);
                    break;
                case FIELD_ID.OFFSETX:
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => machineStopType.OffsetX = f);
                    break;
                case FIELD_ID.OFFSETY:
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => machineStopType.OffsetY = f);
                    break;
                case FIELD_ID.OFFSETZ:
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => machineStopType.OffsetZ = f);
                    break;
                // CONVERTCOORDS and SIZEZ reach here and leave the model unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// Reads one numeric field as text with the same type checks as SetStringValue; a field
        /// without a case, such as SIZEZ, returns an empty string.
        /// </summary>
        protected string GetStringValue<T>(IimosData fields, T type)
        {
            var fieldId = type as FIELD_ID?;
            if (fieldId == null || !(fields is ICamDlMachineStopType))
            {
                throw new NotSupportedException();
            }
            ICamDlMachineStopType machineStopType = (ICamDlMachineStopType)fields;

            string retVal = "";
            switch (fieldId.Value)
            {
                case FIELD_ID.SIZEX:
                    retVal = DataFieldConverter.ConvertToString(machineStopType.SizeX, null);
                    break;
                case FIELD_ID.SIZEY:
                    retVal = DataFieldConverter.ConvertToString(machineStopType.SizeY, null);
                    break;
                case FIELD_ID.OFFSETX:
                    retVal = DataFieldConverter.ConvertToString(machineStopType.OffsetX, null);
                    break;
                case FIELD_ID.OFFSETY:
                    retVal = DataFieldConverter.ConvertToString(machineStopType.OffsetY, null);
                    break;
                case FIELD_ID.OFFSETZ:
                    retVal = DataFieldConverter.ConvertToString(machineStopType.OffsetZ, null);
                    break;
                default:
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Returns the maximum text length for a field, taken from the ColumnSize of the model's
        /// field info looked up by column name, or -1 for a field without a case. The name strings
        /// are separate from FIELD_ID, so renaming an enum member does not change which column is
        /// looked up.
        /// </summary>
        protected int GetStringLength<T>(IimosData fields, T type)
        {
            var fieldId = type as FIELD_ID?;
            if (fieldId == null || !(fields is ICamDlMachineStopType))
            {
                throw new NotSupportedException();
            }
            ICamDlMachineStopType machineStopType = (ICamDlMachineStopType)fields;

            int retVal = -1;
            switch (fieldId.Value)
            {
                case FIELD_ID.SIZEX:
                    retVal = machineStopType.GetFieldInfo("SIZEX").ColumnSize;
                    break;
                case FIELD_ID.SIZEY:
                    retVal = machineStopType.GetFieldInfo("SIZEY").ColumnSize;
                    break;
                case FIELD_ID.OFFSETX:
                    retVal = machineStopType.GetFieldInfo("OFFSETX").ColumnSize;
                    break;
                case FIELD_ID.OFFSETY:
                    retVal = machineStopType.GetFieldInfo("OFFSETY").ColumnSize;
                    break;
                case FIELD_ID.OFFSETZ:
                    retVal = machineStopType.GetFieldInfo("OFFSETZ").ColumnSize;
                    break;
                default:
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Reads the check-box state; only CONVERTCOORDS is mapped, and any other member returns
        /// true.
        /// </summary>
        protected bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            if ((fieldId == null) || !(fields is ICamDlMachineStopType))
            {
                throw new NotSupportedException();
            }
            ICamDlMachineStopType camMachineType = (ICamDlMachineStopType)fields;

            bool retVal = true;
            switch (fieldId.Value)
            {
                case FIELD_ID.CONVERTCOORDS:
                    retVal = camMachineType.ConvertCoords;
                    break;
                default:
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Writes ConvertCoords for CONVERTCOORDS; any other member passes the type checks but
        /// changes nothing.
        /// </summary>
        private void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            if ((fieldId == null) || !(fields is ICamDlMachineStopType))
            {
                throw new NotSupportedException();
            }
            ICamDlMachineStopType camMachineType = (ICamDlMachineStopType)fields;

            switch (fieldId.Value)
            {
                case FIELD_ID.CONVERTCOORDS:
                    camMachineType.ConvertCoords = newValue ? true : false;
                    break;
                default:
                    break;
            }
        }

        #endregion

        #endregion
    }
}
