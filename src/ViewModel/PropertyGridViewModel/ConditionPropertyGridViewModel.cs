/*
 * Backs a property grid for one Condition record. FillPropertyGrid loads the record by name into
 * _condition and sets the header image, name and name length. CreateProperies then builds a single
 * expanded group holding a description text box. The grid's editors read and write the record
 * through the generic GetStringValue, SetStringValue, GetStringLength and GetImage overrides, each
 * of which maps a FIELD_ID onto a Condition property or column. _condition is the state all
 * methods share: SaveData, SaveAs, DeleteData and GetStatus act on whatever record it holds and do
 * nothing when it is null.
 */
using imos.Data.Model.Organizer;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using imos.Data;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using Condition = imos.Data.Model.Organizer.Condition;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// ViewModel for the PropertyGrid
    /// </summary>
    public class ConditionPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// The record shown in the grid; null until FillTheGrid or GetMainDataBaseItem sets it, and
        /// replaced on every FillTheGrid call.
        /// </summary>
        protected Condition _condition;

        /// <summary>
        /// Chooses the header image in FillTheGrid: 1 selects the delivery-condition image, and any
        /// other value, including the default 0, selects the payment-condition image. It is read
        /// only there, so set it before FillPropertyGrid.
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// Reads and writes the same field the rest of the class uses, so assigning it redirects
        /// SaveData, SaveAs, DeleteData and GetStatus without rebuilding the grid.
        /// </summary>
        public Condition MyConditon
        {
            get
            {
                return _condition;
            }

            set
            {
                _condition = value;
            }
        }

        /// <summary>
        /// Default C'tor
        /// </summary>
        public ConditionPropertyGridViewModel()
            : base()
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
        }

        public override void FillPropertyGrid(string name)
        {
            FillTheGrid(name);
        }

        /// <summary>
        /// Order matters here: _condition must be loaded before CreateProperies, because
        /// FillGroupProperty_Condition adds editors only when a record is present. Name and
        /// NameMaxLength keep their previous values when no record comes back.
        /// </summary>
        public void FillTheGrid(string name)
        {

            if (Type == 1)
            {
                Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_CONDITIONDELIVERY);
            }
            else
            {
                Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_CONDITIONPAYMENT);
            }
            Image2 = null;

            _condition = LoadConditionData(name);
            if (_condition != null)
            {
                Name = _condition.Name;
                // NameMaxLength is the column size reported for NAME in the record's field info.
                NameMaxLength = _condition.GetFieldInfo("NAME").ColumnSize;
            }

            CreateProperies();
        }

        /// <summary>
        /// The new collection is built completely before DestroyProperties is called on the old
        /// one. It is then assigned, and change notifications are raised for Properties and
        /// PropertyGridVisible so bound views pick up the new grid.
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> _properties = new ObservableCollection<BasePropertyViewModel>();

            GroupPropertyViewModel _gridPropertyGroup = FillGroupProperty_Condition();
            _gridPropertyGroup.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCHARACTERISTIC_16);
            _properties.Add(_gridPropertyGroup);

            DestroyProperties();
            Properties = _properties;

            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// Always returns an expanded group. With no record loaded the group stays empty; otherwise
        /// it holds the description text box bound to FIELD_ID.BEDINGUNG, followed by an empty row.
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_Condition()
        {
            GroupPropertyViewModel _gridPropertyGroup = new GroupPropertyViewModel();
            _gridPropertyGroup.Label = Translate(11401, "Bedingung");
            _gridPropertyGroup.IsExpanded = true;

            if (_condition != null)
            {

                _gridPropertyGroup.Properties.Add(CreateCommentTextBox(1220, "Beschreibung", FIELD_ID.BEDINGUNG, _condition));

                _gridPropertyGroup.Properties.Add(new EmptyPropertyViewModel());
            }
            return _gridPropertyGroup;
        }

        /// <summary>
        /// A Sys value of true marks the record as write-protected; otherwise the result is NONE.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags result = ContentBaseItemViewModel.StatusFlags.NONE;


            if ((_condition != null) && (_condition.Sys == true))
            {
                result |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }
            return result;
        }

        public void SaveData()
        {
            if (_condition != null)
            {
                _condition.Update();
            }
        }
        /// <summary>
        /// A fresh Guid is assigned before Insert so the copy gets its own ID. Afterwards
        /// _condition is the copy, so later SaveData or DeleteData calls act on it.
        /// </summary>
        public void SaveAs(string newName)
        {
            if (_condition != null)
            {
                _condition.Id = System.Guid.NewGuid();
                _condition.Name = newName;
                _condition.Insert();
            }
        }
        /// <summary>
        /// Deletes by the ID column, matching the record's Guid rather than its name; _condition
        /// itself stays set afterwards.
        /// </summary>
        public void DeleteData()
        {
            if (_condition != null)
            {
                WhereTemplate _where = new WhereTemplate();
                _where.ID = "ID";
                _where.Value = _condition.Id;
                _condition.Delete(_where);
            }
        }

        /// <summary>
        /// When no record is loaded, an empty one is created on _sqlConnect, so callers always
        /// receive a non-null item. That new record then becomes _condition for every other method.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_condition == null)
            {
                _condition = new Condition(_sqlConnect);
                _condition.ReadEmptyFields();
            }

            return _condition;
        }


        /// <summary>
        /// Filters on the NAME column equal to the given name and returns the new Condition it
        /// built, so this method itself never returns null.
        /// </summary>
        public virtual Condition LoadConditionData(string Element)
        {
            Condition _technology = new Condition(_sqlConnect);
            WhereTemplate _where = new WhereTemplate();
            _where.ID = "NAME";
            _where.Value = Element;
            _technology.Read(_where);
            return _technology;
        }

        public virtual Condition LoadConditionDataByName(string Element)
        {
            Condition _technology = new Condition(_sqlConnect);
            WhereTemplate _where = new WhereTemplate();
            _where.ID = "NAME";
            _where.Value = Element;
            _technology.Read(_where);
            return _technology;
        }


        /// <summary>
        /// Accepts only this class's FIELD_ID as the type argument together with an ICondition
        /// record. For any other type argument, 'type as FIELD_ID?' yields null and
        /// NotSupportedException is thrown; a non-ICondition record throws the same. Every generic
        /// override below opens with this guard.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            FIELD_ID? tmpType = type as FIELD_ID?;
            if (!tmpType.HasValue || !(fields is ICondition))
            {
                throw new System.NotSupportedException();
            }
            return GetStringValue((ICondition)fields, tmpType.Value);
        }
        /// <summary>
        /// NAME maps to Name and BEDINGUNG to Value; any other key yields an empty string.
        /// </summary>
        private string GetStringValue(ICondition bedingung, FIELD_ID type)
        {
            string result = string.Empty;


            switch (type)
            {
                case FIELD_ID.NAME:
                    result = bedingung.Name;
                    break;
                case FIELD_ID.BEDINGUNG:
                    result = bedingung.Value;
                    break;
            }
            return result;
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            FIELD_ID? tmpType = type as FIELD_ID?;
            if (!tmpType.HasValue || !(fields is ICondition))
            {
                throw new System.NotSupportedException();
            }
            return GetStringLength((ICondition)fields, tmpType.Value);
        }
        /// <summary>
        /// Lengths come from column sizes: NAME from the NAME column and BEDINGUNG from the VALUE
        /// column. Any other key is logged as an error and gives 0.
        /// </summary>
        private int GetStringLength(ICondition order, FIELD_ID type)
        {
            int result;


            switch (type)
            {
                case FIELD_ID.NAME:
                    result = order.GetFieldInfo("NAME").ColumnSize;
                    break;
                 case FIELD_ID.BEDINGUNG:
                    result = order.GetFieldInfo("VALUE").ColumnSize;
                    break;
                
                default:
                    imos.Base.imosLogging.Log(imos.Base.CoderE.OTHERS, imos.Base.SeverityE.ERROR,
                        string.Format(
                            "ConditionPropertyGridViewModel.GetStringLength(ICondition, FIELD_ID): type {0} not implemented, res == 0",
                            type));
                    result = 0;
                    break;
            }
            return result;
        }


        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? tmpType = type as FIELD_ID?;
            if (!tmpType.HasValue || !(fields is ICondition))
            {
                throw new System.NotSupportedException();
            }
            return GetImage((ICondition)fields, tmpType.Value);
        }
        /// <summary>
        /// Only the two listed keys get an image; any other value returns null.
        /// </summary>
        private ImageSource GetImage(ICondition step, FIELD_ID type)
        {
            ImageSource result = null;


            switch (type)
            {
                case FIELD_ID.NAME:
                    result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MISSINGIMAGE);
                    break;
                case FIELD_ID.BEDINGUNG:
                    result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ACADTABLE_BESCHREIBUNGSTEXT);
                    break;
            }
            return result;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? tmpType = type as FIELD_ID?;
            if (!tmpType.HasValue || !(fields is ICondition))
            {
                throw new System.NotSupportedException();
            }
            SetStringValue((ICondition)fields, tmpType.Value, newValue);
        }
        /// <summary>
        /// Writes only into the in-memory record; nothing is stored until SaveData or SaveAs runs.
        /// Unlisted keys are ignored.
        /// </summary>
        private void SetStringValue(ICondition bedingung, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.NAME:
                    bedingung.Name = newValue;
                    break;
                case FIELD_ID.BEDINGUNG:
                    bedingung.Value = newValue;
                    break;
            }
        }

        /// <summary>
        /// Keys passed to the Create... helpers and handed back to the overrides above to select a
        /// field.
        /// </summary>
        private enum FIELD_ID
        {
            NAME = 0,
            BEDINGUNG = 1,
        }

    }
}
