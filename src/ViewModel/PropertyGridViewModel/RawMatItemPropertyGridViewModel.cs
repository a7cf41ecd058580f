/*
 * Wraps one ICMSRawMat record for a property grid row. The constructor loads the raw-material
 * grain list from the service locator, then CreateControls builds four cell view models whose
 * getter and setter delegates go through the generic Get/Set methods to the private per-field
 * switches. Edits are written straight into the wrapped record and raise DataChanged, and Update
 * or SaveAs then call Insert on it. Maserung converts between the record's numeric Grain and the
 * display names in the grain list. The context-menu and row commands raise events or call shared
 * helpers, so the owning list decides what adding or removing a row means.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.MVVMHelper;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Organizer;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class RawMatItemPropertyGridViewModel : ViewModelBaseTranslate, IContextMenuHandler, IGridViewAddNewRowViewModel, ICopyPasteFunctionality, IGridViewRemoveRowViewModel
    {
        #region Member
        /// <summary>
        /// Keys for the four editable cells: they select the branch in the value switches below,
        /// and together with the record they form each control's unique id.
        /// </summary>
        public enum FIELD_ID
        {
            CMSRAWMAT_PLATTEX,
            CMSRAWMAT_PLATTEY,
            CMSRAWMAT_MASERUNG,
            CMSRAWMAT_PRIO
        }

        /// <summary>
        /// Grain choices read by MaserungControl and searched by Maserung; it is never null once
        /// the constructor has finished.
        /// </summary>
        private ObservableCollection<DataListElement> _rawMatGrainList = null;
        private ICMSRawMat _cmsRawMat = null;
        #endregion

        #region Properties
        public ICMSRawMat CmsRawMaterial
        {
            get { return _cmsRawMat; }
            set { _cmsRawMat = value; }
        }
        #endregion

        #region Maserung
        /// <summary>
        /// Returns null when no record is wrapped, so a caller can tell a missing record apart from
        /// a stored grain.
        /// </summary>
        public int? GetGrain()
        {
            int? retVal = null;
            if (_cmsRawMat != null)
            {
                retVal = _cmsRawMat.Grain;
            }
            return retVal;
        }
        /// <summary>
        /// Does nothing without a record. It notifies Maserung rather than a grain property because
        /// the displayed name is derived from Grain. Unlike SetComboBoxValue, it leaves DataChanged
        /// untouched.
        /// </summary>
        public void SetGrain(int value)
        {
            if (_cmsRawMat != null)
            {
                _cmsRawMat.Grain = value;
                OnPropertyChanged(() => Maserung);
            }
        }
        #endregion

        #region ViewModels
        public GridNumTextBoxPropertyViewModel PlatteXControl { get; set; }
        public GridNumTextBoxPropertyViewModel PlatteYControl { get; set; }
        public GridComboBoxPropertyViewModel MaserungControl { get; set; }
        public GridNumTextBoxPropertyViewModel PrioControl { get; set; }
        #endregion

        #region Konstruktor
        public RawMatItemPropertyGridViewModel(ICMSRawMat cmsRawMat)
        {
            IimosDataList imosDataList;
            // Both checks are needed: a successful resolve could still hand back a null instance.
            if (ServiceLocator.TryResolve(out imosDataList) && imosDataList != null)
            {
                _rawMatGrainList = imosDataList.GetList(IMOSDATALIST_TYPE.RAW_MAT_GRAIN);
            }

            // Falls back to an empty list, so Maserung and the combo box can enumerate it without
            // null checks when no data list is available.
            if (_rawMatGrainList == null)
            {
                _rawMatGrainList = new ObservableCollection<DataListElement>();
            }

            _cmsRawMat = cmsRawMat;

            CreateControls();
        }
        #endregion

        #region CreateControls
        /// <summary>
        /// Each control gets the record plus delegates. The grid invokes them with its model
        /// object, which reaches the generic methods below and is cast back to ICMSRawMat there.
        /// PlatteX and PlatteY use float conversion with NumberRoundingDigits 5, while Prio keeps
        /// the helper's settings.
        /// </summary>
        private void CreateControls()
        {
            PlatteXControl = PropertyGridHelperClass.GetGridNumTextBoxProperty(_cmsRawMat,
                modelObject => GetStringValue(modelObject, FIELD_ID.CMSRAWMAT_PLATTEX),
                (modelObject, newValue) => SetStringValue(modelObject, FIELD_ID.CMSRAWMAT_PLATTEX, newValue),
                modelObject => GetStringLength(modelObject, FIELD_ID.CMSRAWMAT_PLATTEX));
            PlatteXControl.ConversionType = NumBasePropertyViewModel.CONV_TYPE.FLOAT;
            PlatteXControl.NumberRoundingDigits = 5;
            PlatteXControl.SetUniqueId(FIELD_ID.CMSRAWMAT_PLATTEX, _cmsRawMat);

            PlatteYControl = PropertyGridHelperClass.GetGridNumTextBoxProperty(_cmsRawMat,
                modelObject => GetStringValue(modelObject, FIELD_ID.CMSRAWMAT_PLATTEY),
                (modelObject, newValue) => SetStringValue(modelObject, FIELD_ID.CMSRAWMAT_PLATTEY, newValue),
                modelObject => GetStringLength(modelObject, FIELD_ID.CMSRAWMAT_PLATTEY));
            PlatteYControl.ConversionType = NumBasePropertyViewModel.CONV_TYPE.FLOAT;
            PlatteYControl.NumberRoundingDigits = 5;
            PlatteYControl.SetUniqueId(FIELD_ID.CMSRAWMAT_PLATTEY, _cmsRawMat);
            
            // The item source is a delegate that reads the grain list field each time it is
            // called, not a copy of the list.
            MaserungControl = PropertyGridHelperClass.GetGridComboBoxProperty(_cmsRawMat,
                () => _rawMatGrainList,
                modelObject => GetComboBoxValue(modelObject, FIELD_ID.CMSRAWMAT_MASERUNG),
                (modelObject, newValue) => SetComboBoxValue(modelObject, FIELD_ID.CMSRAWMAT_MASERUNG, newValue));
            MaserungControl.SetUniqueId(FIELD_ID.CMSRAWMAT_MASERUNG, _cmsRawMat);

            PrioControl = PropertyGridHelperClass.GetGridNumTextBoxProperty(_cmsRawMat,
                modelObject => GetStringValue(modelObject, FIELD_ID.CMSRAWMAT_PRIO),
                (modelObject, newValue) => SetStringValue(modelObject, FIELD_ID.CMSRAWMAT_PRIO, newValue),
                modelObject => GetStringLength(modelObject, FIELD_ID.CMSRAWMAT_PRIO));
            PrioControl.SetUniqueId(FIELD_ID.CMSRAWMAT_PRIO, _cmsRawMat);
        }
        #endregion

        #region GetValues/SetValues
        /// <summary>
        /// Shared guard for the delegate entry points: the boxed type argument must be a FIELD_ID
        /// and fields must be an ICMSRawMat, otherwise NotSupportedException is thrown. A null
        /// fields object fails the is-check, so it throws too.
        /// </summary>
        protected string GetStringValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || !(fields is ICMSRawMat))
            {
                throw new NotSupportedException();
            }

            return GetStringValue((ICMSRawMat)fields, fieldId.Value);
        }
        /// <summary>
        /// PlatteX reads L, PlatteY reads B and Prio reads Prio, each formatted by
        /// DataFieldConverter. MASERUNG and a null record give string.Empty.
        /// </summary>
        private string GetStringValue(ICMSRawMat cmsRawMat, FIELD_ID type)
        {
            string retVal = string.Empty;
            if (cmsRawMat != null)
            {
                switch (type)
                {
                    case FIELD_ID.CMSRAWMAT_PLATTEX:
                        retVal = DataFieldConverter.ConvertToString(cmsRawMat.L);
                        break;
                    case FIELD_ID.CMSRAWMAT_PLATTEY:
                        retVal = DataFieldConverter.ConvertToString(cmsRawMat.B);
                        break;
                    case FIELD_ID.CMSRAWMAT_PRIO:
                        retVal = DataFieldConverter.ConvertToString(cmsRawMat.Prio);
                        break;
                }
            }
            return retVal;
        }

        protected int GetStringLength<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || !(fields is ICMSRawMat))
            {
                throw new NotSupportedException();
            }

            return GetStringLength((ICMSRawMat)fields, fieldId.Value);
        }
        /// <summary>
        /// Known and unknown fields both end with 0; the default branch only adds a warning log
        /// entry.
        /// </summary>
        private int GetStringLength(ICMSRawMat cmsRawMat, FIELD_ID type)
        {
            int retVal = 0;
            switch (type)
            {
                case FIELD_ID.CMSRAWMAT_PLATTEX:
                case FIELD_ID.CMSRAWMAT_PLATTEY:
                case FIELD_ID.CMSRAWMAT_PRIO:
                    retVal = 0;
                    break;
                default:
                    imosLogging.Log(CoderE.ImosData, SeverityE.Warning, $"{nameof(RawMatItemPropertyGridViewModel)}.{nameof(GetStringLength)}({nameof(ICMSRawMat)}, {nameof(FIELD_ID)}): type {type} not implemented, res == 0");
                    retVal = 0;
                    break;
            }
            return retVal;
        }

        protected object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || !(fields is ICMSRawMat))
            {
                throw new NotSupportedException();
            }

            return GetComboBoxValue((ICMSRawMat)fields, fieldId.Value);
        }
        /// <summary>
        /// Normalises Grain for the combo box: 2 stays 2 and every other value becomes 1, so a
        /// stored 0 or 5 is shown as 1. The result is a boxed int, or null for a null record or a
        /// field other than MASERUNG.
        /// </summary>
        private object GetComboBoxValue(ICMSRawMat cmsRawMat, FIELD_ID type)
        {
            object retVal = null;
            if (cmsRawMat != null)
            {
                switch (type)
                {
                    case FIELD_ID.CMSRAWMAT_MASERUNG:
                        switch (cmsRawMat.Grain)
                        {
                            case 1:
                            default:
                                retVal = 1;
                                break;
                            case 2:
                                retVal = 2;
                                break;
                        }
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Compares each element's Index with the normalised, boxed grain using Equals and takes
        /// the first match that has a name. With no match it returns string.Empty rather than null.
        /// </summary>
        public string Maserung
        {
            get
            {
                string retVal = null;
                var grain = GetComboBoxValue(_cmsRawMat, FIELD_ID.CMSRAWMAT_MASERUNG);
                foreach (var element in _rawMatGrainList)
                {
                    if (element != null)
                    {
                        if (element.Index.Equals(grain))
                        {
                            retVal = element.Name;
                            // A match whose Name is null does not end the loop, so a later element
                            // with the same index and a name can still supply the text.
                            if (retVal != null)
                            {
                                break;
                            }
                        }
                    }
                }

                return retVal ?? String.Empty;
            }
            // Picks the first element whose Name EqualsOrBothNull the value and writes its Index
            // through SetComboBoxValue. An unknown name leaves Grain unchanged.
            set
            {
                foreach (var element in _rawMatGrainList)
                {
                    if (element != null)
                    {
                        if (element.Name.EqualsOrBothNull(value))
                        {
                            SetComboBoxValue(_cmsRawMat, FIELD_ID.CMSRAWMAT_MASERUNG, element);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same guard as the getters. After the guard passes, a null newValue is dropped without an
        /// error.
        /// </summary>
        protected void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || !(fields is ICMSRawMat))
            {
                throw new NotSupportedException();
            }

            if (newValue != null && fields is ICMSRawMat)
            {
                SetStringValue((ICMSRawMat)fields, fieldId.Value, newValue);
            }
        }
        /// <summary>
        /// For the float fields, the record is written only inside ConvertFloatFromString's
        /// callback, while DataChanged is set unconditionally after the call.
        /// </summary>
        private void SetStringValue(ICMSRawMat cmsRawMat, FIELD_ID type, string newValue)
        {
            if (cmsRawMat != null)
            {
                switch (type)
                {
                    case FIELD_ID.CMSRAWMAT_PLATTEX:
                        DataFieldConverter.ConvertFloatFromString(newValue, f => { _cmsRawMat.L = f; });
                        DataChanged = true;
                        break;
                    case FIELD_ID.CMSRAWMAT_PLATTEY:
                        DataFieldConverter.ConvertFloatFromString(newValue, f => { _cmsRawMat.B = f; });
                        DataChanged = true;
                        break;
                    // Grain is edited only through SetComboBoxValue, so text arriving for MASERUNG
                    // is ignored.
                    case FIELD_ID.CMSRAWMAT_MASERUNG:
                        break;
                    case FIELD_ID.CMSRAWMAT_PRIO:
                        int intValue;
                        // Prio changes only when the text parses as an integer, but DataChanged is
                        // set either way: "abc" keeps the old Prio and still marks the row
                        // changed.
                        if (TryParseInvariantCulture(newValue, out intValue))
                        {
                            _cmsRawMat.Prio = intValue;
                        }
                        DataChanged = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Reads and writes PlatteXControl.Value rather than the record. Without a control it
        /// returns string.Empty and ignores writes; PlatteY behaves the same way.
        /// </summary>
        public string PlatteX
        {
            get
            {
                if (PlatteXControl != null)
                {
                    return PlatteXControl.Value;
                }
                return string.Empty;
            }
            set
            {
                if (PlatteXControl != null)
                {
                    PlatteXControl.Value = value;
                }
            }
        }

        public string PlatteY
        {
            get
            {
                if (PlatteYControl != null)
                {
                    return PlatteYControl.Value;
                }
                return string.Empty;
            }
            set
            {
                if (PlatteYControl != null)
                {
                    PlatteYControl.Value = value;
                }
            }
        }

        protected void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || !(fields is ICMSRawMat))
            {
                throw new NotSupportedException();
            }

            if (newValue != null && fields is ICMSRawMat)
            {
                SetComboBoxValue((ICMSRawMat)fields, fieldId.Value, newValue);
            }
        }
        /// <summary>
        /// Stores the chosen element's Index directly as Grain and marks the row changed. Both
        /// callers pass only a non-null element.
        /// </summary>
        private void SetComboBoxValue(ICMSRawMat cmsRawMat, FIELD_ID type, DataListElement newValue)
        {
            if (cmsRawMat != null)
            {
                switch (type)
                {
                    case FIELD_ID.CMSRAWMAT_MASERUNG:
                        cmsRawMat.Grain = newValue.Index;
                        DataChanged = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Skips PrioControl and the generic guard and uses the private overloads, which tolerate a
        /// null record instead of throwing.
        /// </summary>
        public string PrioText
        {
            get
            {
                return GetStringValue(_cmsRawMat, FIELD_ID.CMSRAWMAT_PRIO);
            }
            set
            {
                SetStringValue(_cmsRawMat, FIELD_ID.CMSRAWMAT_PRIO, value);
            }
        }

        public void SetChange(bool value)
        {
            DataChanged = value;
        }
        #endregion

        #region Commands
        /// <summary>
        /// Persists through Insert and clears DataChanged. Without a record nothing happens and the
        /// flag keeps its value.
        /// </summary>
        public void Update()
        {
            if (_cmsRawMat != null)
            {
                _cmsRawMat.Insert();
                DataChanged = false;
            }
        }

        /// <summary>
        /// Gives the wrapped record new ids and a fresh Guid before Insert, and the view model
        /// keeps pointing at that record afterwards. MatId falls back to newImosMatId: SaveAs("A")
        /// sets both to "A". DataChanged is not cleared here.
        /// </summary>
        public void SaveAs(string newImosMatId, string newMatId = null)
        {
            if (_cmsRawMat != null)
            {
                _cmsRawMat.ImosMatId = newImosMatId;
                _cmsRawMat.MatId = (newMatId ?? newImosMatId);
                _cmsRawMat.Id = Guid.NewGuid();

                _cmsRawMat.Insert();
            }
        }

        /// <summary>
        /// Valid only when both L and B are non-zero; for example, L = 0 gives false. A missing
        /// record counts as valid, and Prio and Grain are not checked.
        /// </summary>
        public bool ValidateCmsRawMaterial()
        {
            bool retVal = true;
            if (_cmsRawMat != null)
            {
                retVal = (_cmsRawMat.L != 0 && _cmsRawMat.B != 0);
            }
            return retVal;
        }

        #endregion

        #region ContextMenu
        public string UniqueId { get; private set; }

        /// <summary>
        /// Only the PlatteX, PlatteY and Maserung controls go into the copy dictionary; Prio is
        /// left out.
        /// </summary>
        public virtual object GetCopyPasteValue()
        {
            return CopyPasteFunctionality.GetCopyPasteDictionary(PlatteXControl, PlatteYControl, MaserungControl);
        }

        public virtual void SetCopyPasteValue(object value)
        {
            var copyPasteDictionary = value as Dictionary<string, object>;
            // The value is used only as a Dictionary<string, object>. The cast result goes to
            // imosLogging.CheckBool with a warning text, and the values are applied to the same
            // three controls when it returns true.
            if (imosLogging.CheckBool(copyPasteDictionary != null, CoderE.ImosData, SeverityE.Warning, $"{nameof(ImosDoorSingleViewModel)}.{nameof(SetCopyPasteValue)}(object): {nameof(value)} is <null> or no Dictionary<string, object>"))
            {
                CopyPasteFunctionality.SetCopyPasteValues(copyPasteDictionary, PlatteXControl, PlatteYControl, MaserungControl);
            }
        }

        /// <summary>
        /// Counts as enabled when no CopyValueEnabledFunc is assigned.
        /// </summary>
        public bool IsCopyValueEnabled => CopyValueEnabledFunc?.Invoke() ?? true;
        
        private Func<bool> _copyValueEnabledFunc;
        public Func<bool> CopyValueEnabledFunc
        {
            get { return _copyValueEnabledFunc; }
            set { _copyValueEnabledFunc = value; }
        }

        private IEnumerable<object> _contextMenu;
        public IEnumerable<object> GetMenuItems(object sender)
        {
            // The add-row and remove-row items are built on the first call and cached, so later
            // calls return the same sequence whatever sender they pass.
            return _contextMenu ?? (_contextMenu = new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender).Concat(new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender)));
        }

        public event EventHandler OnAddNewRow;
        private RelayCommand _addNewRowCommand;
        /// <summary>
        /// Created on first access. Running it only raises OnAddNewRow, and subscribers perform the
        /// insertion; RemoveRowCommand works the same way with OnRemoveRow.
        /// </summary>
        public RelayCommand AddNewRowCommand => _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(AddNewRowCommandMethod));
        private void AddNewRowCommandMethod(object param)
        {
            OnAddNewRow?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler OnRemoveRow;
        private RelayCommand _removeRowCommand;
        public RelayCommand RemoveRowCommand => _removeRowCommand ?? (_removeRowCommand = new RelayCommand(RemoveRowCommandMethod));
        private void RemoveRowCommandMethod(object param)
        {
            OnRemoveRow?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }
}
