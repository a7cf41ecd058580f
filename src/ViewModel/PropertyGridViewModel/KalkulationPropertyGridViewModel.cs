/*
 * Backs a property grid for one cost-center record. FillPropertyGrid loads the record by name into
 * _costcenter, then CreateProperies builds one expanded group with comment, sequence and cost
 * boxes and a disabled unit combo box. The generic Get/Set overrides translate each FIELD_ID into
 * a Costcenter property or column size. Cost is shown and entered per time unit: CalcTimeMode,
 * taken from the CALCTIMEMODE application setting or defaulting to minutes, scales the stored
 * value on read and divides it back on write. SaveData, SaveAs, DeleteData and GetStatus act on
 * the loaded record and do nothing when it is null.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Organizer;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using Costcenter = imos.Data.Model.Organizer.Costcenter;


namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// ViewModel for the PropertyGrid
    /// </summary>
    public class KalkulationPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Source of the selectable time units for the unit combo box; resolved once in the
        /// constructor through the service locator.
        /// </summary>
        private IimosDataList _dataList;

        /// <summary>
        /// The record shown in the grid; null until FillPropertyGrid or GetMainDataBaseItem sets
        /// it.
        /// </summary>
        protected Costcenter _costcenter;
        /// <summary>
        /// Index into Enumerators.StdTimeMode that GetCostByMode and SetCostByMode use to scale
        /// Cost. It lives only in this view model and is never written to the record.
        /// </summary>
        private int _calcTimeMode;


        public Costcenter Costcenter
        {
            get
            {
                return _costcenter;
            }

            set
            {
                _costcenter = value;
            }
        }

        public int CalcTimeMode
        {
            get { return _calcTimeMode; }
            set { _calcTimeMode = value; }
        }


        /// <summary>
        /// Default C'tor
        /// </summary>
        public KalkulationPropertyGridViewModel()
            : base()
        {
            // Starts from MINUTE and overrides it only when the CALCTIMEMODE setting resolves and
            // is non-empty. Convert.ToInt32 throws FormatException for text that is not an
            // integer, so a malformed setting makes construction fail.
            ServiceLocator.TryResolve(out _dataList);
            _calcTimeMode = (int) Enumerators.StdTimeMode.MINUTE;
            IApplicationSettings _prgsetting;
            if (ServiceLocator.TryResolve(out _prgsetting))
            {
                string key = (string)_prgsetting.GetSetting("CALCTIMEMODE");
                if (!String.IsNullOrEmpty(key))
                {
                    _calcTimeMode = Convert.ToInt32(key);
                }
            }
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
        /// The header image is fixed for cost centers. The record must be loaded before
        /// CreateProperies, because FillDefaultSettings adds editors only when _costcenter is set.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_COSTCENTER);
            Image2 = null;

            _costcenter = LoadCostcenterData(name);
            if (_costcenter != null)
            {
                Name = _costcenter.Name;
                NameMaxLength = _costcenter.GetFieldInfo("NAME").ColumnSize;
            }

            CreateProperies();
        }

        /// <summary>
        /// The new collection is built fully before DestroyProperties is called. It is then swapped
        /// in, and notifications for Properties and PropertyGridVisible let bound views refresh.
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> _properties = new ObservableCollection<BasePropertyViewModel>();

            GroupPropertyViewModel _gridPropertyGroup = FillDefaultSettings();
            _gridPropertyGroup.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CMSCOSTCENTER_16);
            _properties.Add(_gridPropertyGroup);

            DestroyProperties();
            Properties = _properties;

            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// With a record loaded, this adds comment, sequence and cost editors plus a time-unit
        /// combo box filled from the CALCULATION_TIMETYPE list. Without a record the group is
        /// returned empty.
        /// </summary>
        public GroupPropertyViewModel FillDefaultSettings()
        {
            GroupPropertyViewModel _gridPropertyGroup = new GroupPropertyViewModel();
            _gridPropertyGroup.Label = Translate(19713, "Grundeinstellungen");
            _gridPropertyGroup.IsExpanded = true;

            if (_costcenter != null)
            {
                _gridPropertyGroup.Properties.Add(CreateCommentTextBox(1225, "Kommentar", FIELD_ID.COMMENT, _costcenter));
                _gridPropertyGroup.Properties.Add(CreateNumTextBox(19178, "Reihenfolge", FIELD_ID.SEQUENCE, _costcenter));
                _gridPropertyGroup.Properties.Add(CreateNumTextBox(7011, "Kosten", FIELD_ID.COST, _costcenter));


                var _dataListPGTVM =  CreateComboBox(19194, "Einheit", FIELD_ID.TIMEMODE, _costcenter, _dataList.GetList(IMOSDATALIST_TYPE.CALCULATION_TIMETYPE));
                // The combo box is disabled, so the grid cannot change CalcTimeMode through it; it
                // only shows the unit the cost figure is scaled to.
                _dataListPGTVM.Enabled = false;
                _gridPropertyGroup.Properties.Add(_dataListPGTVM);
            }

            return _gridPropertyGroup;
        }

        /// <summary>
        /// A Sys value of true marks the record as write-protected; otherwise the result is NONE.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags result = ContentBaseItemViewModel.StatusFlags.NONE;


            if ((_costcenter != null) && (_costcenter.Sys == true))
            {
                result |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }
            return result;
        }

        public void SaveData()
        {
            if (_costcenter != null)
            {
                _costcenter.Update();
            }
        }

        /// <summary>
        /// Renames the loaded record in memory and inserts it. Afterwards _costcenter carries the
        /// new name, so later SaveData and DeleteData calls act on it.
        /// </summary>
        public void SaveAs(String newname)
        {
            if (_costcenter != null)
            {
                _costcenter.Name = newname;
                _costcenter.Insert();
            }
        }

        /// <summary>
        /// Deletes by NAME, then removes the matching cost-center favourite using the same name,
        /// which can still be read because the object stays in memory. The favourite step is
        /// skipped when no favourite list resolves.
        /// </summary>
        public void DeleteData()
        {
            if (_costcenter != null)
            {
                WhereTemplate _where = new WhereTemplate();
                _where.ID = "NAME";
                _where.Value = _costcenter.Name;
                _costcenter.Delete(_where);


                IimosFavoriteList _favoritelist;
                if (ServiceLocator.TryResolve(out _favoritelist))
                {
                    _favoritelist.RemoveFavourite(EnumShare.FavoriteListType.COSTCENTER, _costcenter.Name);
                }
            }
        }

        /// <summary>
        /// When no record is loaded, an empty one is created on _sqlConnect, so callers always
        /// receive a non-null item that then becomes _costcenter.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_costcenter == null)
            {
                _costcenter = new Costcenter(_sqlConnect);
                _costcenter.ReadEmptyFields();
            }

            return _costcenter;
        }


        /// <summary>
        /// Reads the record whose NAME equals the given value into a new Costcenter and returns it;
        /// this method itself never returns null.
        /// </summary>
        public virtual Costcenter LoadCostcenterData(String ElementID)
        {
            Costcenter _costcenter = new Costcenter(_sqlConnect);
            WhereTemplate _where = new WhereTemplate();
            _where.ID = "NAME";
            _where.Value = ElementID;
            _costcenter.Read(_where);
            return _costcenter;
        }

        /// <summary>
        /// Accepts only this class's FIELD_ID and an ICostcenter record; any other type argument or
        /// record throws NotSupportedException. Every generic override below repeats this guard.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            FIELD_ID? tmpType = type as FIELD_ID?;
            if (!tmpType.HasValue || !(fields is ICostcenter))
            {
                throw new System.NotSupportedException();
            }
            return GetStringValue((ICostcenter)fields, tmpType.Value);
        }
        /// <summary>
        /// SEQUENCE is formatted from its integer. COST is not read from the record directly; it
        /// goes through GetCostByMode for the current unit. TIMEMODE and any unlisted key give an
        /// empty string.
        /// </summary>
        private string GetStringValue(ICostcenter costcenter, FIELD_ID type)
        {
            string result = string.Empty;


            switch (type)
            {
                case FIELD_ID.NAME:
                    result = costcenter.Name;
                    break;
                case FIELD_ID.COMMENT:
                    result = costcenter.Comment;
                    break;
                case FIELD_ID.SEQUENCE:
                     result = costcenter.Sequence.ToString();
                    break;
                case FIELD_ID.COST:
                    result = GetCostByMode();
                    break;
                case FIELD_ID.COST_UNIT:
                    result = costcenter.Cost_Unit;
                    break;
            }
            return result;
        }


        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? tmpType = type as FIELD_ID?;
            if (!tmpType.HasValue || !(fields is ICostcenter))
            {
                throw new System.NotSupportedException();
            }
            return GetImage((ICostcenter)fields, tmpType.Value);
        }
        /// <summary>
        /// Every listed key returns the same NO_IMAGE resource; unlisted values return null.
        /// </summary>
        private ImageSource GetImage(ICostcenter material, FIELD_ID type)
        {
            ImageSource result = null;


            switch (type)
            {
                case FIELD_ID.NAME:
                    result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.COMMENT:
                    result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.SEQUENCE:
                    result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.COST:
                    result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.COST_UNIT:
                    result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.TIMEMODE:
                    result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
            }
            return result;
        }


        /// <summary>
        /// Only TIMEMODE has a combo value, and it is the current CalcTimeMode index rather than a
        /// field of the record; other keys give null.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? tmpType = type as FIELD_ID?;
            if (!tmpType.HasValue || !(fields is ICostcenter))
            {
                throw new System.NotSupportedException();
            }
            object val = null;
            if (tmpType.HasValue)
            {
                switch (tmpType.Value)
                {
                    case FIELD_ID.TIMEMODE:
                        val = CalcTimeMode;
                        break;
                }
            }
            return val;
        }
        /// <summary>
        /// Same mapping as the generic override, applied to an already typed record.
        /// </summary>
        private object GetComboBoxValue(ICostcenter center, FIELD_ID type)
        {
            object result = null;
            if (type == FIELD_ID.TIMEMODE)
            {
                result = CalcTimeMode;
            }

            return result;
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            FIELD_ID? tmpType = type as FIELD_ID?;
            if (!tmpType.HasValue || !(fields is ICostcenter))
            {
                throw new System.NotSupportedException();
            }
            return GetStringLength((ICostcenter)fields, tmpType.Value);
        }
        /// <summary>
        /// Column sizes back NAME, COMMENT and COST_UNIT. SEQUENCE, COST and TIMEMODE fall to the
        /// default branch, which logs an error and returns 0.
        /// </summary>
        private int GetStringLength(ICostcenter center, FIELD_ID type)
        {
            int result;


            switch (type)
            {
                case FIELD_ID.NAME:
                    result = center.GetFieldInfo("NAME").ColumnSize;
                    break;
                case FIELD_ID.COMMENT:
                    result = center.GetFieldInfo("COMMENT").ColumnSize;
                    break;
                case FIELD_ID.COST_UNIT:
                    result = center.GetFieldInfo("COST_UNIT").ColumnSize;
                    break;
                default:
                    imos.Base.imosLogging.Log(imos.Base.CoderE.OTHERS, imos.Base.SeverityE.ERROR,
                        string.Format(
                            "KalkulationPropertyGridViewModel.GetStringLength(ICostcenter, FIELD_ID): type {0} not implemented, res == 0",
                            type));
                    result = 0;
                    break;
            }
            return result;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? tmpType = type as FIELD_ID?;
            if (!tmpType.HasValue || !(fields is ICostcenter))
            {
                throw new System.NotSupportedException();
            }
            SetStringValue((ICostcenter)fields, tmpType.Value, newValue);
        }

        /// <summary>
        /// Edits go into the in-memory record until SaveData or SaveAs runs. Convert.ToInt32 throws
        /// for non-integer sequence text. COST passes through SetCostByMode, so the per-unit figure
        /// typed in is stored back on the record's own scale.
        /// </summary>
        private void SetStringValue(ICostcenter costcenter, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.NAME:
                    costcenter.Name = newValue;
                    break;
                case FIELD_ID.COMMENT:
                    costcenter.Comment = newValue;
                    break;
                case FIELD_ID.SEQUENCE:
                    costcenter.Sequence = Convert.ToInt32(newValue);
                    break;
                case FIELD_ID.COST:
                    costcenter.Cost = SetCostByMode(newValue);
                    break;
                case FIELD_ID.COST_UNIT:
                    costcenter.Cost_Unit = newValue;
                    break;
            }
        }
        /// <summary>
        /// Does nothing when the record is not an ICostcenter.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? tmpType = type as FIELD_ID?;
            if ((fields is ICostcenter))
            {
                SetComboBoxValue((ICostcenter)fields, tmpType.Value, newValue);
            }
        }
        /// <summary>
        /// Changing the unit only sets CalcTimeMode from the chosen element's Index. The record's
        /// Cost is untouched, so the same stored value is then shown scaled by the new unit.
        /// </summary>
        private void SetComboBoxValue(ICostcenter center, FIELD_ID type, DataListElement newValue)
        {
            if (type == FIELD_ID.TIMEMODE)
            {
                CalcTimeMode = newValue.Index;
            }
        }

        /// <summary>
        /// Multiplies the stored Cost by 60 for MINUTE, 3600 for HOUR and 86400 for DAY; for
        /// example, a stored 0.5 gives 30 in minute mode and 1800 in hour mode. Any other
        /// CalcTimeMode leaves wert at 0, so 0 is shown.
        /// </summary>
        private string GetCostByMode()
        {
            string ccost = string.Empty;
            float wert = 0;

            switch (CalcTimeMode)
            {
                case (int)Enumerators.StdTimeMode.MINUTE:
                    wert = _costcenter.Cost * 60;
                    break;
                case (int)Enumerators.StdTimeMode.HOUR:
                    wert = _costcenter.Cost * (60 * 60);
                    break;
                case (int)Enumerators.StdTimeMode.DAY:
                    wert = _costcenter.Cost * (60 * 60 * 24);
                    break;
            }

            ccost = DataFieldConverter.ConvertToString(wert);

            return ccost;
        }

        /// <summary>
        /// Inverse of GetCostByMode: 30 typed in minute mode stores 30 / 60 = 0.5, and 1800 in hour
        /// mode stores 1800 / 3600 = 0.5. The callback writes the parsed value into wert. When the
        /// conversion returns false, the switch is skipped and wert is returned as it stands; an
        /// unlisted CalcTimeMode keeps the parsed value unscaled.
        /// </summary>
        private float SetCostByMode(string newValue)
        {
            float wert = 0;

            if (DataFieldConverter.ConvertFloatFromString(newValue, f => wert = f))
            {
                switch (CalcTimeMode)
                {
                    case (int)Enumerators.StdTimeMode.MINUTE:
                        wert /= 60;
                        break;
                    case (int)Enumerators.StdTimeMode.HOUR:
                        wert /= 60 * 60;
                        break;
                    case (int)Enumerators.StdTimeMode.DAY:
                        wert /= 60 * 60 * 24;
                        break;
                }
            }

            return wert;
        }

        /// <summary>
        /// Keys handed to the Create... helpers and back to the overrides. COST_UNIT has no editor
        /// in FillDefaultSettings but is still mapped in the getters and setters.
        /// </summary>
        private enum FIELD_ID
        {
            NAME = 0,
            COMMENT = 1,
            SEQUENCE = 2,
            COST = 3,
            COST_UNIT = 4,
            TIMEMODE = 5,
        }
    }
}
