/*
 * Shows one user record in a property grid and writes it back to the database. FillPropertyGrid
 * loads the record by name into _user and copies the name and its column size. It then has
 * CreateProperies build a single expanded group: combo boxes for rights, group principle and
 * number range, a comment box, and a calculation-principle combo when the dongle feature is
 * present. The base grid reads and writes values through the generic overrides, which pass a
 * FIELD_ID to private overloads that touch the IUsers fields. SaveData, SaveAs and DeleteData work
 * on whatever _user holds and do nothing until a record is loaded or created.
 */
#region Imports
using imos.Base;
using imos.Data;
using imos.MVVMHelper;
using Telerik.Windows.Controls;
using imos.Data.Model;
using imos.Data.Model.Basisdaten;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;
#endregion


using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    public class UserPropertyGridViewModel : BasePropertyGridViewModel
    {
        #region Membervarable

        /// <summary>
        /// Set only if the service locator has an IimosDataList registered; FillUserProperties
        /// takes the user-rights list from it.
        /// </summary>
        private IimosDataList _dataList;
        /// <summary>
        /// Null until FillPropertyGrid or GetMainDataBaseItem runs; while null, the save and delete
        /// methods do nothing and the getters return 0.
        /// </summary>
        protected imos.Data.Model.Basisdaten.Users _user;
        /// <summary>
        /// Replaced by a new group on every FillUserProperties call.
        /// </summary>
        GroupPropertyViewModel _groupUser;

        #endregion

        #region Konstruktor

        public UserPropertyGridViewModel() : base()
        {
            ServiceLocator.TryResolve<IimosDataList>(out _dataList);
            // The name cannot be edited in the grid; SaveAs is the only place here that writes a
            // different name.
            NameEnabled = false;
        }

        #endregion

        /// <summary>
        /// Runs the dongle check inside a TimeSpanLog scope labelled with the feature id, and
        /// returns the check's result unchanged.
        /// </summary>
        internal bool DongleFeatureIdExists(HardlockFeatureId featureID)
        {
            bool ret = false;
            using (new TimeSpanLog("DongleFeatureIdExists(" + featureID.ToString() + ")"))
            {
                ret = DongleHelperClass.FeatureIdExistsEx(featureID);
            }
            return ret;
        }

        #region Überschreibungen
        /// <summary>
        /// Builds a new Users bound to the current connection and reads the row for the given name;
        /// it never returns null as written, but overrides may.
        /// </summary>
        public virtual imos.Data.Model.Basisdaten.Users LoadData(string Name)
        {
            var ret = new imos.Data.Model.Basisdaten.Users(_sqlConnect);
            ret.Read(Name);
            return ret;
        }

        /// <summary>
        /// Writes the loaded record with Update, then raises the saved notification; nothing
        /// happens when no record is loaded.
        /// </summary>
        public void SaveData()
        {
            if (_user != null)
            {
                _user.Update();
                UsersOrUserGrouprightsSaved();
            }
        }

        /// <summary>
        /// Renames the in-memory record and inserts it as a new row, so _user afterwards carries
        /// the new name; this call does not update the row under the old name.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_user != null)
            {
                _user.ImosUser = newname;
                _user.Insert();
                UsersOrUserGrouprightsSaved();
            }
        }

        /// <summary>
        /// Deletes by a where template that matches the IMOSUSER column to the current name. Unlike
        /// the save methods, it sends no saved notification, and _user still holds the deleted
        /// record afterwards.
        /// </summary>
        public void DeleteData()
        {
            if (_user != null)
            {
                WhereTemplate templ = new WhereTemplate();
                templ.ID = "IMOSUSER";
                templ.Value = _user.ImosUser;
                _user.Delete(templ);
            }
        }

        /// <summary>
        /// Creates an empty record with ReadEmptyFields on first use, so the base class always gets
        /// a non-null item.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_user == null)
            {
                _user = new imos.Data.Model.Basisdaten.Users(_sqlConnect);
                _user.ReadEmptyFields();
            }
            return (_user);
        }

        /// <summary>
        /// Returns 0 when no user is loaded, which is the same index as the "no group permissions"
        /// entry in the combo.
        /// </summary>
        public int GetCurrentUserPrincipleID()
        {
            int ret = 0;
            if (_user != null)
            {
                ret = _user.Principle_Id;
            }
            return ret;
        }

        public int GetCurrentUserRight()
        {
            int ret = 0;
            if (_user != null)
            {
                ret = _user.Rights;
            }
            return ret;
        }

        /// <summary>
        /// Returns 0 when no user is loaded, matching the index of the "no number range definition"
        /// entry.
        /// </summary>
        public int GetCurrentUserRange()
        {
            int ret = 0;
            if (_user != null)
            {
                ret = _user.Range_Id;
            }
            return ret;
        }

        /// <summary>
        /// Images are cleared first, and Name and NameMaxLength change only for a non-null record.
        /// CreateProperies runs either way, so the grid is always rebuilt.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            Image1 = null;
            Image2 = null;
            _user = LoadData(name);
            if (_user != null)
            {
                Name = _user.ImosUser;
                NameMaxLength = _user.GetFieldInfo("IMOSUSER").ColumnSize;
            }
            CreateProperies();
        }

        /// <summary>
        /// Builds the new group list before DestroyProperties removes the old one. It then assigns
        /// the list and raises change notifications for Properties and PropertyGridVisible so the
        /// grid refreshes.
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> newlist = new ObservableCollection<BasePropertyViewModel>();
            GroupPropertyViewModel g1 = FillUserProperties();
            g1.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            newlist.Add(g1);

            // alle Propertys wieder löschen
            DestroyProperties();

            this.Properties = newlist;
            OnPropertyChanged(() => this.Properties);
            OnPropertyChanged(() => PropertyGridVisible);
            IsImageVisibility = false;
        }

        /// <summary>
        /// When _user is null, the group has its label and image but no properties, and it is still
        /// returned expanded.
        /// </summary>
        private GroupPropertyViewModel FillUserProperties()
        {
            _groupUser = new GroupPropertyViewModel();
            _groupUser.Label = Translate(24056, "System"); // Systemeinstellungen
            _groupUser.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            if (_user != null)
            {
                // Rights entries come from the shared data list, and their Index is written to
                // Rights on selection.
                var rights = _dataList.GetList(IMOSDATALIST_TYPE.USER_RIGHTS);
                _groupUser.Properties.Add(CreateComboBox<FIELD_ID>(19490, "Benutzerrechte", FIELD_ID.RIGHTS, _user, rights));

                // The list starts with a "none" entry at index 0, so a Principle_Id of 0 shows
                // that entry. The group principles loaded from the database follow it.
                var principles = new ObservableCollection<DataListElement>();
                var nullElement = new DataListElement();
                nullElement.Index = 0;
                nullElement.Name = Translate(19672, "keine Gruppenberechtigungen");
                principles.Add(nullElement);
                // This collection is filled once and supplies both the group-principle list and
                // the number-range list below.
                var principleCollection = new imos.Data.Model.Basisdaten.UsersGroupPrincipleCollection(_sqlConnect);
                principleCollection.FillimosDataCollection();
                foreach (DataListElement element in principleCollection.GetGroupPrincipleNameList())
                {
                    principles.Add(element);
                }
                _groupUser.Properties.Add(CreateComboBox<FIELD_ID>(19480, "Gruppenberechtigungen", FIELD_ID.PRINCIPLE, _user, principles));

                // now comes the part for numberrangedef
                var rangelist = new ObservableCollection<DataListElement>();
                var rangenullelement = new DataListElement();
                rangenullelement.Index = 0;
                rangenullelement.Name = Translate(19604, "keine Nummernkreisdefinition");
                rangelist.Add(rangenullelement);
                foreach (DataListElement element in principleCollection.GetNumberRangePrincipleNameList())
                {
                    rangelist.Add(element);
                }
                _groupUser.Properties.Add(CreateComboBox<FIELD_ID>(19591, "Nummernkreisdefinition", FIELD_ID.ORDER_RANGE, _user, rangelist));

                // add usermemo
                _groupUser.Properties.Add(CreateCommentTextBox<FIELD_ID>(9362, "Kommentar", FIELD_ID.COMMENT, _user));

                // add user calculation principle
                var calcPrincipleList = new ObservableCollection<DataListElement>();
                // The empty first entry has index 0 and empty name and key. This combo stores the
                // Key, so choosing it sets UserCalcPrinciple to an empty string.
                var calcPrincipleEmtpyElement = new DataListElement();
                calcPrincipleEmtpyElement.Index = 0;
                calcPrincipleEmtpyElement.Name = calcPrincipleEmtpyElement.Key = string.Empty;
                calcPrincipleList.Add(calcPrincipleEmtpyElement);
                // The list is built even when the feature check below fails; it is then simply not
                // added to the group.
                UsersCalculationPrincipleCollection calcPrincipleCollection = new imos.Data.Model.Basisdaten.UsersCalculationPrincipleCollection(_sqlConnect);
                foreach (DataListElement element in calcPrincipleCollection.GetUserCalculationPrincipleNameList())
                {
                    calcPrincipleList.Add(element);
                }
                // test if we are allowed to read the feature
                if (DongleFeatureIdExists(HardlockFeatureId.MAN_CAL))
                {
                    _groupUser.Properties.Add(CreateComboBox<FIELD_ID>(24146, "Benutzerbezogenes Kalkulationsprinzip", FIELD_ID.USER_CALCULATION_PRINCIPLE, _user, calcPrincipleList));
                }
                // An EmptyPropertyViewModel is appended as the group's last entry whenever a
                // record is loaded.
                _groupUser.Properties.Add(new EmptyPropertyViewModel());
            }

            _groupUser.IsExpanded = true;
            return _groupUser;
        }
        #endregion


        #region Interfacemethoden
        /// <summary>
        /// Returns the same NO_IMAGE resource for rights, principle, comment and order range. Any
        /// other id, including USER_CALCULATION_PRINCIPLE, gets null.
        /// </summary>
        private ImageSource GetImage(imos.Data.Model.Basisdaten.IUsers _item, FIELD_ID type)
        {
            ImageSource img = null;
            switch (type)
            {
                case FIELD_ID.RIGHTS:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.PRINCIPLE:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.COMMENT:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.ORDER_RANGE:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
            }
            return img;
        }

        /// <summary>
        /// Each generic override converts T to FIELD_ID? and checks that fields is IUsers. If T is
        /// another type or the record is not a user, it throws NotSupportedException instead of
        /// dispatching.
        /// </summary>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            var _type = type as FIELD_ID?;
            if (_type.HasValue && fields is imos.Data.Model.Basisdaten.IUsers)
            {
                return (GetStringLength((imos.Data.Model.Basisdaten.IUsers)fields, _type.Value));
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Only COMMENT has a length, taken from the COMMENT column size. Any other id is logged at
        /// info level and returns 0.
        /// </summary>
        private int GetStringLength(imos.Data.Model.Basisdaten.IUsers _group, FIELD_ID type)
        {
            int ret = 0;
            switch (type)
            {
                case FIELD_ID.COMMENT:
                    ret = _group.GetFieldInfo("COMMENT").ColumnSize;
                    break;
                default:
                    imosLogging.Log(CoderE.SYSTEM, SeverityE.INFO, String.Format("{0}.{1}({2}, {3}): type {4} not implemented, res == 0", "UserPropertyGridViewModel", "GetStringLength", "IUsers", "FIELD_ID", type));
                    ret = 0;
                    break;
            }
            return ret;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            var _type = type as FIELD_ID?;
            if (_type.HasValue && fields is imos.Data.Model.Basisdaten.IUsers)
            {
                SetStringValue((imos.Data.Model.Basisdaten.IUsers)fields, _type.Value, newValue);
            }
            else
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Only the comment can be set as a string; other ids are silently ignored.
        /// </summary>
        private void SetStringValue(imos.Data.Model.Basisdaten.IUsers _item, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.COMMENT:
                    _item.Comment = newValue;
                    break;
                default:
                    break;
            }
        }

        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            var _type = type as FIELD_ID?;
            if (_type.HasValue && fields is imos.Data.Model.Basisdaten.IUsers)
            {
                return (GetStringValue((imos.Data.Model.Basisdaten.IUsers)fields, _type.Value));
            }
            else
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Any id other than COMMENT returns an empty string, not null.
        /// </summary>
        private string GetStringValue(imos.Data.Model.Basisdaten.IUsers _item, FIELD_ID type)
        {
            string value = string.Empty;
            switch (type)
            {
                case FIELD_ID.COMMENT:
                    value = _item.Comment;
                    break;
            }
            return value;
        }

        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            var _type = type as FIELD_ID?;
            if (_type.HasValue && fields is imos.Data.Model.Basisdaten.IUsers)
            {
                SetComboBoxValue((imos.Data.Model.Basisdaten.IUsers)fields, _type.Value, newValue);
            }
            else
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Rights, principle and range store the selected element's Index, while the calculation
        /// principle stores its Key string. For example, picking the "none" principle entry writes
        /// 0 to Principle_Id.
        /// </summary>
        private void SetComboBoxValue(imos.Data.Model.Basisdaten.IUsers _item, FIELD_ID type, DataListElement newValue)
        {
            switch (type)
            {
                case FIELD_ID.RIGHTS:
                    _item.Rights = newValue.Index;
                    break;
                case FIELD_ID.PRINCIPLE:
                    _item.Principle_Id = newValue.Index;
                    break;
                case FIELD_ID.ORDER_RANGE:
                    _item.Range_Id = newValue.Index;
                    break;
                case FIELD_ID.USER_CALCULATION_PRINCIPLE:
                    _item.UserCalcPrinciple = newValue.Key;
                    break;
            }
        }

        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            var _type = type as FIELD_ID?;
            if (_type.HasValue && fields is imos.Data.Model.Basisdaten.IUsers)
            {
                return (GetComboBoxValue((imos.Data.Model.Basisdaten.IUsers)fields, _type.Value));
            }
            else
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Returns a boxed int for rights, principle and range, a string for the calculation
        /// principle, and null for any other id. The base grid uses this to match the current
        /// selection against the list entries.
        /// </summary>
        private object GetComboBoxValue(imos.Data.Model.Basisdaten.IUsers item, FIELD_ID type)
        {
            object value = null;
            switch (type)
            {
                case FIELD_ID.RIGHTS:
                    value = item.Rights;
                    break;
                case FIELD_ID.PRINCIPLE:
                    value = item.Principle_Id;
                    break;
                case FIELD_ID.ORDER_RANGE:
                    value = item.Range_Id;
                    break;
                case FIELD_ID.USER_CALCULATION_PRINCIPLE:
                    value = item.UserCalcPrinciple;
                    break;
            }
            return value;
        }
        #endregion

        #region Enum
        /// <summary>
        /// No switch in this class handles IGNORE_FEATURE. It therefore falls to the defaults:
        /// length 0 with a log entry, ignored on set, and an empty or null result on get.
        /// </summary>
        private enum FIELD_ID
        {
            RIGHTS = 0,
            PRINCIPLE = 1,
            COMMENT = 2,
            ORDER_RANGE = 3,
            IGNORE_FEATURE = 4,
            USER_CALCULATION_PRINCIPLE = 5,
        }
        #endregion
    }

    /// <summary>
    /// Declares no members.
    /// </summary>
    class Descriptoren_2_0Filterbedingungen
    {
    }
}
