/*
 * Backs a property grid for editing one named pull-height record. FillPropertyGrid loads the
 * record by name into a PullheightItem, then CreateProperies builds one settings group of distance
 * text boxes, a heights box and a checkbox, each keyed by a FIELD_ID value. The overridden Get/Set
 * hooks map a FIELD_ID to the matching IPullheightItem property, image or translated label.
 * SaveData, SaveAs and DeleteData write the loaded item back, and a delete also drops the name
 * from the favourite list. The mm2unit and unit2mm helpers convert through the API interface and
 * return their input unchanged when no conversion result is available.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel;
using static WPFFramework.ViewModel.NumBasePropertyViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class GriffhoehenPropertyGridViewModel : BasePropertyGridViewModel
    {
        IimosDataList _dataList;
        IimosFavoriteList _favouriteList;
        /// <summary>
        /// The record being edited. LoadData creates it on first use and reuses the same instance
        /// afterwards, and the save, delete and field hooks all work on it.
        /// </summary>
        protected PullheightItem _pullheightItem;
        protected IimosAPIInterface _imosInterface;
        /// <summary>
        /// Kept as fields so SetCheckBoxValue can enable or disable them when the checkbox changes.
        /// They are assigned only when FillGroupProperty_Data runs with a loaded item.
        /// </summary>
        NumVarTextBoxPropertyViewModel _fangradius;
        NumVarTextBoxPropertyViewModel _abstandOben;
        NumVarTextBoxPropertyViewModel _abstandUnten;
        CommentNumVarTextBoxPropertyViewModel _hoehe;

        public GriffhoehenPropertyGridViewModel()
        {
            // TryResolve may leave any of these fields null. Only _imosInterface is
            // null-checked before use in this class.
            ServiceLocator.TryResolve<IimosDataList>(out _dataList);
            ServiceLocator.TryResolve<IimosFavoriteList>(out _favouriteList);
            ServiceLocator.TryResolve<IimosAPIInterface>(out _imosInterface);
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
        /// Both images are cleared before loading, so pictures from the previously shown record do
        /// not remain. Name is copied from the item only when one exists, but the properties are
        /// rebuilt in every case.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            Image1 = null;
            Image2 = null;

            LoadData(name);

            if (_pullheightItem != null)
            {
                Name = _pullheightItem.Name;
            }
            CreateProperies();
        }

        /// <summary>
        /// The first call creates the item with the inherited _sqlConnect. Later calls keep that
        /// instance and call Read on it with the new name.
        /// </summary>
        public virtual void LoadData(string name)
        {
            if (_pullheightItem == null)
            {
                _pullheightItem = new PullheightItem(_sqlConnect);
            }
            _pullheightItem.Read(name);
        }

        /// <summary>
        /// The full new list is built before anything is torn down. The old properties are then
        /// destroyed, the list is swapped in, and change notifications for Properties and
        /// PropertyGridVisible are raised so bound views pick it up.
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> lstProperties = new ObservableCollection<BasePropertyViewModel>();

            GroupPropertyViewModel newGroup;
            newGroup = FillGroupProperty_Data();
            lstProperties.Add(newGroup);

            // The used-by group is appended after the data group.
            AddDbUsedByGroup(lstProperties, _pullheightItem);

            DestroyProperties();

            Properties = lstProperties;
            OnPropertyChanged(() => this.Properties);
            OnPropertyChanged(() => this.PropertyGridVisible);
        }

        /// <summary>
        /// When no item is loaded, the group still gets its label and images but has no properties.
        /// </summary>
        GroupPropertyViewModel FillGroupProperty_Data()
        {
            GroupPropertyViewModel grpGridMain = new GroupPropertyViewModel();
            grpGridMain.Label = Translate(19713, "Grundeinstellungen");
            grpGridMain.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GRIFFHOEHEN_HOEHEN);
            grpGridMain.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_PULLHEIGHT_16);

            if (_pullheightItem != null)
            {
                _fangradius = CreateNumVarTextBox(5949, "Fangradius", FIELD_ID.FANGRADIUS, _pullheightItem, CONV_TYPE.DISTANCE);
                _abstandOben = CreateNumVarTextBox(5951, "Abstand oben", FIELD_ID.ABSTAND_O, _pullheightItem, CONV_TYPE.DISTANCE);
                _abstandUnten = CreateNumVarTextBox(5952, "Abstand unten", FIELD_ID.ABSTAND_U, _pullheightItem, CONV_TYPE.DISTANCE);
                _hoehe = CreateCommentNumVarTextBox(5947, "Griffhöhen", FIELD_ID.GRIFFHÖHEN, _pullheightItem, CONV_TYPE.DISTANCE);
                // The newline is passed as the only separator item for the heights field.
                // Environment.NewLine is "\r\n" on Windows.
                _hoehe.SetSeparatorItems(new[] { Environment.NewLine });

                // The order of insertion here sets the order within the group: heights, the
                // checkbox, then the three distances. The fields above were created in a different
                // order, which has no effect on placement.
                grpGridMain.Properties.Add(_hoehe);
                grpGridMain.Properties.Add(CreateCheckBox(5948, "Höhenlinien aktivieren", FIELD_ID.HÖOHENLINIEN_AKTIVIEREN, _pullheightItem));
                grpGridMain.Properties.Add(_fangradius);
                grpGridMain.Properties.Add(_abstandOben);
                grpGridMain.Properties.Add(_abstandUnten);
            }

            return grpGridMain;
        }

        /// <summary>
        /// Only the Sys flag is mapped. A system record yields DATA_WRITE_PROTECTED, and any other
        /// record, or no loaded item, yields NONE.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags state = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_pullheightItem != null)
            {
                if (_pullheightItem.Sys)
                {
                    state |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
                }
            }

            return state;
        }
        /// <summary>
        /// Writes the loaded item back through Update. Nothing happens when no item is loaded.
        /// </summary>
        public void SaveData()
        {
            if (_pullheightItem != null)
            {
                _pullheightItem.Update();
            }
        }

        /// <summary>
        /// Renames the loaded item and inserts it. The view model's own Name property is not
        /// changed by this method.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_pullheightItem != null)
            {
                _pullheightItem.Name = newname;
                _pullheightItem.Insert();
            }
        }

        /// <summary>
        /// Returns true only when Delete reports a count above zero. The favourite is removed under
        /// the view model's Name, not the item's name.
        /// </summary>
        public bool DeleteData()
        {
            bool result = false;
            if (_pullheightItem != null)
            {
                if (_pullheightItem.Delete() > 0)
                {
                    _favouriteList.RemoveFavourite(EnumShare.FavoriteListType.Griffhoehen, Name);
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Static form that deletes by name without a loaded view model; temporary is passed
        /// straight to PullheightItem.Delete. The database delete is skipped for a null or empty
        /// name, while the favourite removal runs whenever a favourite list resolves.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            if (!string.IsNullOrEmpty(name))
            {
                PullheightItem.Delete(sqlConnect, name, temporary);
            }

            IimosFavoriteList favourites;
            if(ServiceLocator.TryResolve<IimosFavoriteList>(out favourites))
            {
                favourites.RemoveFavourite(EnumShare.FavoriteListType.Griffhoehen, name);
            }
        }

        /// <summary>
        /// Falls back to the input value when no interface was resolved or when the interface
        /// returns null. For example, 25.0 comes back as 25.0 in that case.
        /// </summary>
        protected double mm2unit(double valueMM)
        {
            double? valueUNIT = null;
            if(_imosInterface != null)
            {
                valueUNIT = _imosInterface.mm2unit(valueMM);
            }

            if(valueUNIT == null)
            {
                return valueMM;
            }
            return valueUNIT.Value;
        }
        /// <summary>
        /// String overload: a null or empty result from the interface also falls back to the
        /// original text.
        /// </summary>
        protected string mm2unit(string valueMM)
        {
            string valueUNIT = null;
            if( _imosInterface != null)
            {
                valueUNIT = _imosInterface.mm2unit(valueMM);
            }

            if(!string.IsNullOrEmpty(valueUNIT))
            {
                return valueUNIT;
            }
            return valueMM;
        }

        /// <summary>
        /// Inverse direction of mm2unit, with the same fallback to the input value.
        /// </summary>
        protected double unit2mm(double valueUNIT)
        {
            double? valueMM = null;
            if (_imosInterface != null)
            {
                valueMM = _imosInterface.unit2mm(valueUNIT);
            }

            if (valueMM == null)
            {
                return valueUNIT;
            }
            return valueMM.Value;
        }
        /// <summary>
        /// Same fallback as the numeric overload, but an empty result string also counts as no
        /// result.
        /// </summary>
        protected string unit2mm(string valueUNIT)
        {
            string valueMM = null;
            if (_imosInterface != null)
            {
                valueMM = _imosInterface.unit2mm(valueUNIT);
            }

            if (!string.IsNullOrEmpty(valueMM))
            {
                return valueMM;
            }
            return valueUNIT;
        }

        /// <summary>
        /// For a generic T, "type as FIELD_ID?" yields a value only when type really is a FIELD_ID
        /// and null otherwise. This hook and each hook below throw NotSupportedException for any
        /// other key, or for data that is not an IPullheightItem.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? fieldID = (type as FIELD_ID?);
            if ((fieldID == null) || !(fields is IPullheightItem))
            {
                throw new NotSupportedException();
            }

            IPullheightItem pullheightItem = (IPullheightItem)fields;
            // The checkbox id has no case here, so a string value for it is ignored. Checkbox
            // values arrive through SetCheckBoxValue.
            switch (fieldID)
            {
                case FIELD_ID.FANGRADIUS:
                    pullheightItem.Fangradius = newValue;
                    break;
                case FIELD_ID.ABSTAND_O:
                    pullheightItem.AbstOben = newValue;
                    break;
                case FIELD_ID.ABSTAND_U:
                    pullheightItem.AbstUnten = newValue;
                    break;
                case FIELD_ID.GRIFFHÖHEN:
                    pullheightItem.Hoehen = newValue;
                    break;
            }
        }

        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            FIELD_ID? fieldID = (type as FIELD_ID?);
            if ((fieldID == null) || !(fields is IPullheightItem))
            {
                throw new NotSupportedException();
            }

            IPullheightItem pullheightItem = (IPullheightItem)fields;
            switch (fieldID)
            {
                // The stored value is read back after it is set. The three distance boxes are
                // enabled when Aktiv is true and disabled when it is false or null, while the
                // heights box is left as it is.
                case FIELD_ID.HÖOHENLINIEN_AKTIVIEREN:
                    pullheightItem.Aktiv = newValue;
                    _abstandOben.Enabled= pullheightItem.Aktiv ?? false;
                    _abstandUnten.Enabled = pullheightItem.Aktiv ?? false;
                    _fangradius.Enabled = pullheightItem.Aktiv ?? false;
                    break;
            }
        }

        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = (type as FIELD_ID?);
            if ((fieldID == null) || !(fields is IPullheightItem))
            {
                throw new NotSupportedException();
            }

            IPullheightItem pullheightItem = (IPullheightItem)fields;
            string returnVal = string.Empty;
            switch (fieldID)
            {
                // bool.ToString gives "True" or "False". A null Aktiv leaves the empty string.
                case FIELD_ID.HÖOHENLINIEN_AKTIVIEREN:
                    if (pullheightItem.Aktiv != null)
                    {
                        returnVal = pullheightItem.Aktiv.ToString();
                    }
                    break;
                case FIELD_ID.FANGRADIUS:
                    returnVal = pullheightItem.Fangradius;
                    break;
                case FIELD_ID.ABSTAND_O:
                    returnVal = pullheightItem.AbstOben;
                    break;
                case FIELD_ID.ABSTAND_U:
                    returnVal= pullheightItem.AbstUnten;
                    break;
                case FIELD_ID.GRIFFHÖHEN:
                    returnVal = pullheightItem.Hoehen;
                    break;
            }

            return returnVal;
        }

        /// <summary>
        /// The flag is read from _pullheightItem after the checks on fields. A null Aktiv reads as
        /// unchecked.
        /// </summary>
        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = (type as FIELD_ID?);
            if ((fieldID == null) || !(fields is IPullheightItem))
            {
                throw new NotSupportedException();
            }

            bool returnVal = false;
            switch (fieldID)
            {
                case FIELD_ID.HÖOHENLINIEN_AKTIVIEREN:
                    if(_pullheightItem.Aktiv != null)
                    {
                        returnVal = _pullheightItem.Aktiv.Value;
                    }
                    break;
            }

            return returnVal;
        }

        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = (type as FIELD_ID?);
            if ((fieldID == null) || !(fields is IPullheightItem))
            {
                throw new NotSupportedException();
            }

            ImageSource imageSource = null;
            // Each field id maps to one image resource. Any id not listed returns null.
            switch (fieldID)
            {
                case FIELD_ID.HÖOHENLINIEN_AKTIVIEREN:
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GRIFFHOEHEN_HOEHEN);
                    break;
                case FIELD_ID.FANGRADIUS:
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GRIFFHOEHEN_FANGRADIUS);
                    break;
                case FIELD_ID.ABSTAND_O:
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GRIFFHOEHEN_ABSTANDOBEN);
                    break;
                case FIELD_ID.ABSTAND_U:
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GRIFFHOEHEN_ABSTANDUNTEN);
                    break;
                case FIELD_ID.GRIFFHÖHEN:
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GRIFFHOEHEN_AKTIV);
                    break;
            }

            return imageSource;
        }

        protected override string GetFieldText<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = (type as FIELD_ID?);
            if ((fieldID == null) || !(fields is IPullheightItem))
            {
                throw new NotSupportedException();
            }

            string fieldText = null;
            // Each field id gets a translated label with a German fallback text. Any other id
            // returns null.
            switch (fieldID)
            {
                case FIELD_ID.HÖOHENLINIEN_AKTIVIEREN:
                    fieldText = Translate(16400, "Aktiv");
                    break;
                case FIELD_ID.FANGRADIUS:
                    fieldText = Translate(16401, "Fangradius");
                    break;
                case FIELD_ID.ABSTAND_O:
                    fieldText = Translate(16402, "Abstand oben");
                    break;
                case FIELD_ID.ABSTAND_U:
                    fieldText = Translate(16403, "Abstand unten");
                    break;
                case FIELD_ID.GRIFFHÖHEN:
                    fieldText = Translate(16404, "Griffhöhen");
                    break;
                default:
                    fieldText = null;
                    break;
            }

            return fieldText;
        }

        #region EnumPropertyGrid
        /// <summary>
        /// Keys for the editable fields. They are passed to the Create calls in
        /// FillGroupProperty_Data and recovered in each hook by the nullable cast.
        /// </summary>
        enum FIELD_ID
        {
            HÖOHENLINIEN_AKTIVIEREN, FANGRADIUS, ABSTAND_O, ABSTAND_U, GRIFFHÖHEN,
        }
        #endregion
    }
}
