/*
 * Wraps one single-door record as a grid row with four favourite combo boxes, one per FIELD_ID.
 * The constructor builds each box through CreateControl, whose getter and setter lambdas call
 * GetStringValue and SetStringValue with that box's key. Every edit therefore goes straight to the
 * shared _doorSingle record and sets DataChanged. Favourite-button clicks of all four boxes are
 * funnelled into OnFavoritClick, and copy and paste move the four box values as one dictionary.
 */
using System;
using System.Collections.Generic;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Row of the single-door grid: the part type (Bauteilausprägung) and up to three handles of
    /// one single door; each field reads and writes the wrapped record through the FIELD_ID-keyed
    /// getters and setters below.
    /// </summary>
    public class ImosDoorSingleViewModel : ViewModelBaseTranslate, ICopyPasteFunctionality
    {
        #region Member
        public enum FIELD_ID
        {
            KMS,
            GRIFF1,
            GRIFF2,
            GRIFF3
        }

        /// <summary>
        /// The record every control reads from and writes to; when it is null, Nr reports 0.
        /// </summary>
        private IImosdoorsingle _doorSingle = null;
        #endregion

        /// <summary>
        /// Raised by the favourite button of any field of the row; the sender is the field.
        /// </summary>
        public event EventHandler OnFavoritClick;

        #region Properties
        public IImosdoorsingle DoorSingle
        {
            get { return _doorSingle; }
        }

        public int Nr
        {
            get { return _doorSingle != null ? _doorSingle.Nr : 0; }
        }

        public GridFavoriteEditableComboBoxPropertyViewModel KmsControl { get; private set; }
        public GridFavoriteEditableComboBoxPropertyViewModel Griff1Control { get; private set; }
        public GridFavoriteEditableComboBoxPropertyViewModel Griff2Control { get; private set; }
        public GridFavoriteEditableComboBoxPropertyViewModel Griff3Control { get; private set; }
        #endregion

        #region Konstruktor
        public ImosDoorSingleViewModel(IImosdoorsingle doorSingle)
        {
            _doorSingle = doorSingle;

            // The part type draws on the door-type favourites, and all three handles draw on the
            // handle favourites.
            KmsControl = CreateControl(FIELD_ID.KMS, FavoriteListType.DOOR_TYPE);
            Griff1Control = CreateControl(FIELD_ID.GRIFF1, FavoriteListType.GriffKPs);
            Griff2Control = CreateControl(FIELD_ID.GRIFF2, FavoriteListType.GriffKPs);
            Griff3Control = CreateControl(FIELD_ID.GRIFF3, FavoriteListType.GriffKPs);
        }
        #endregion

        #region CreateControls
        private GridFavoriteEditableComboBoxPropertyViewModel CreateControl(FIELD_ID fieldId, FavoriteListType favoriteType)
        {
            // The lambdas capture fieldId, so each control reads and writes only its own property
            // of the record.
            var control = PropertyGridHelperClass.GetGridFavoriteEditableComboBoxProperty(_doorSingle, favoriteType,
                modelObject => GetStringValue(modelObject, fieldId),
                (modelObject, newValue) => SetStringValue(modelObject, fieldId, newValue));
            // FieldId is the enum name as text, for example "GRIFF2" for the second handle.
            control.FieldId = fieldId.ToString();
            control.SetUniqueId(fieldId, _doorSingle);
            control.OnButtonClick += Control_OnButtonClick;
            return control;
        }

        /// <summary>
        /// Lets a single subscription on the row serve all four controls.
        /// </summary>
        private void Control_OnButtonClick(object sender, EventArgs e)
        {
            OnFavoritClick?.Invoke(sender, e);
        }
        #endregion

        #region GetValues/SetValues
        /// <summary>
        /// Throws NotSupportedException when the key is not a FIELD_ID or the object is not an
        /// IImosdoorsingle.
        /// </summary>
        protected string GetStringValue<T>(IimosData fields, T type)
        {
            // The as-cast to FIELD_ID? is null for any key type other than FIELD_ID, which is what
            // the check below rejects.
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || !(fields is IImosdoorsingle))
            {
                throw new NotSupportedException();
            }

            var doorSingle = (IImosdoorsingle)fields;
            switch (fieldId.Value)
            {
                case FIELD_ID.KMS:
                    return doorSingle.Kms;
                case FIELD_ID.GRIFF1:
                    return doorSingle.Griff1;
                case FIELD_ID.GRIFF2:
                    return doorSingle.Griff2;
                case FIELD_ID.GRIFF3:
                    return doorSingle.Griff3;
            }
            // Reached only for an integer value outside the four enum members.
            return string.Empty;
        }

        protected void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || !(fields is IImosdoorsingle))
            {
                throw new NotSupportedException();
            }

            var doorSingle = (IImosdoorsingle)fields;
            switch (fieldId.Value)
            {
                case FIELD_ID.KMS:
                    doorSingle.Kms = newValue;
                    break;
                case FIELD_ID.GRIFF1:
                    doorSingle.Griff1 = newValue;
                    break;
                case FIELD_ID.GRIFF2:
                    doorSingle.Griff2 = newValue;
                    break;
                case FIELD_ID.GRIFF3:
                    doorSingle.Griff3 = newValue;
                    break;
            }
            // Set after every accepted write, even when the value did not change.
            DataChanged = true;
        }
        #endregion

        #region CopyPaste
        public string UniqueId { get; private set; }

        public virtual object GetCopyPasteValue()
        {
            // The dictionary is built from the four controls in this order; SetCopyPasteValue
            // passes the same controls.
            return CopyPasteFunctionality.GetCopyPasteDictionary(KmsControl, Griff1Control, Griff2Control, Griff3Control);
        }

        public virtual void SetCopyPasteValue(object value)
        {
            var copyPasteDictionary = value as Dictionary<string, object>;
            // Anything but a Dictionary<string, object>, including null, is logged as a warning
            // and nothing is pasted.
            if (imosLogging.CheckBool(copyPasteDictionary != null, CoderE.ImosData, SeverityE.Warning, $"{nameof(ImosDoorSingleViewModel)}.{nameof(SetCopyPasteValue)}(object): {nameof(value)} is <null> or no Dictionary<string, object>"))
            {
                CopyPasteFunctionality.SetCopyPasteValues(copyPasteDictionary, KmsControl, Griff1Control, Griff2Control, Griff3Control);
            }
        }

        /// <summary>
        /// Copying is allowed by default; a caller can restrict it by setting CopyValueEnabledFunc.
        /// </summary>
        public bool IsCopyValueEnabled => CopyValueEnabledFunc?.Invoke() ?? true;

        public Func<bool> CopyValueEnabledFunc { get; set; }
        #endregion
    }
}
