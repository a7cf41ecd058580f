/*
 * Presents one user calculation principle record as an editable property grid and keeps it in step
 * with the database. FillPropertyGrid reads the record by name, and CreateProperties then builds a
 * basic-settings group, a shipping-cost group and an expander for the principle's additions. The
 * shared _usercalcsheme record is the data object the base class hands back to the generic Get/Set
 * overrides. Those overrides map each FIELD_ID to a typed property of the record. SaveData, SaveAs
 * and DeleteData each act on both the record and the additions expander, so the two stay under the
 * same name.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Kalkulation.PropertyGridElements
{
    /// <summary>
    /// The base class creates the editors through the Create* helpers and later calls the Get/Set
    /// overrides below with the same record and FIELD_ID to read and write each value.
    /// </summary>
    public class UserCalculationPrinciplePropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Rebuilt on every CreateProperties call for the current Name; it stays null until the
        /// first build, which is why DisableGrid, SaveData, SaveAs and DeleteData check it first.
        /// </summary>
        private UserCalculationPrincipleExpanderPropertyViewModel _userCalculationAdditions;
        /// <summary>
        /// Resolved once in the constructor and used to fetch the choices for the rounding combo
        /// box.
        /// </summary>
        private IimosDataList _dataList;
        /// <summary>
        /// Kept so SetComboBoxValue can flag this combo as changed after a new rounding choice is
        /// stored.
        /// </summary>
        private ComboBoxPropertyViewModel _rundungcombo;

        /// <summary>
        /// Keys the base helpers pass back into the Get/Set overrides. NAME has no editor created
        /// here, but the string getters and setters still handle it.
        /// </summary>
        private enum FIELD_ID
        {
            NAME,
            COMMENT,
            RNDPREC,
            CURRENCY,
            EXCHANGEFACTOR,
            MWST,
            SHIPPINGABSOLUT,
            SHIPPINGPERCENT
        }

        /// <summary>
        /// The record being edited. FillPropertyGrid replaces it, and GetMainDataBaseItem creates
        /// an empty one when none is loaded yet.
        /// </summary>
        protected UsersCalculationPrinciple _usercalcsheme;

        public UserCalculationPrinciplePropertyGridViewModel()
        {
            // TryResolve leaves _dataList unset when no IimosDataList service is registered.
            ServiceLocator.TryResolve(out _dataList);
            Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_CALCULATION);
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
            Image2 = null;
            // The base LoadUserCalcShemeData returns an object even when no row matched, so the
            // null check only matters for overrides that return null.
            _usercalcsheme = LoadUserCalcShemeData(name);
            if (_usercalcsheme != null)
            {
                Name = _usercalcsheme.Name;
                // Caps the name input at the database column width of NAME.
                NameMaxLength = _usercalcsheme.GetFieldInfo("NAME").ColumnSize;
            }
            // Runs even without a record; the group builders then return labelled groups with no
            // editors.
            CreateProperties();
        }

        public void CreateProperties()
        {
            var tmplist = new ObservableCollection<BasePropertyViewModel>();
            var defsettings = FillDefaultSettings();
            defsettings.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CMSPERSCALCULATIONPRINCIPLE_16);
            tmplist.Add(defsettings);
            var shipping = FillShippingCostSettings();
            shipping.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CMSPERSCALCULATIONPRINCIPLE_16);
            tmplist.Add(shipping);

            // Built from Name, which a null record leaves at its previous value.
            _userCalculationAdditions = new UserCalculationPrincipleExpanderPropertyViewModel(Name);
            tmplist.Add(_userCalculationAdditions);

            // The new list is fully built before the old editors are destroyed, and Properties is
            // then replaced in a single assignment.
            DestroyProperties();
            this.Properties = tmplist;

            // Both notifications are raised so bindings to the list and to grid visibility refresh
            // after the swap.
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        public GroupPropertyViewModel FillDefaultSettings()
        {
            var grpvwmodel = new GroupPropertyViewModel();
            grpvwmodel.Label = Translate(19713, "Grundeinstellungen");
            grpvwmodel.IsExpanded = true;
            if (_usercalcsheme != null)
            {

                grpvwmodel.Properties.Add(CreateCommentTextBox(1225, "Kommentar", FIELD_ID.COMMENT, _usercalcsheme));

                // Rundung Preisfelder
                var roundingList = _dataList.GetList(IMOSDATALIST_TYPE.CALCSHEME_RNDPREC);
                _rundungcombo = CreateComboBox(19215, "Rundung Preisfelder", FIELD_ID.RNDPREC, _usercalcsheme, roundingList);
                grpvwmodel.Properties.Add(_rundungcombo);

                grpvwmodel.Properties.Add(CreateTextBox(19193, "Währung", FIELD_ID.CURRENCY, _usercalcsheme));
                // Exchange factor and VAT are float fields; they pass through the numeric
                // converters in GetStringValue and SetStringValue.
                grpvwmodel.Properties.Add(CreateNumVarTextBox(24139, "Umrechnungsfaktor", FIELD_ID.EXCHANGEFACTOR, _usercalcsheme));
                grpvwmodel.Properties.Add(CreateNumVarTextBox(19041, "MwSt. in % ", FIELD_ID.MWST, _usercalcsheme));

                // Adds an EmptyPropertyViewModel as the last entry of the group.
                grpvwmodel.Properties.Add(new EmptyPropertyViewModel());
            }
            return grpvwmodel;
        }

        public GroupPropertyViewModel FillShippingCostSettings()
        {
            var grpvwmodel = new GroupPropertyViewModel();
            grpvwmodel.Label = Translate(24140, "Versandkosten");
            grpvwmodel.IsExpanded = true;
            if (_usercalcsheme != null)
            {
                // Both shipping values are float fields handled like the other numeric entries.
                grpvwmodel.Properties.Add(CreateNumVarTextBox(24141, "Absolute Kosten", FIELD_ID.SHIPPINGABSOLUT, _usercalcsheme));
                grpvwmodel.Properties.Add(CreateNumVarTextBox(24142, "In Prozent vom Warenkorb", FIELD_ID.SHIPPINGPERCENT, _usercalcsheme));
                grpvwmodel.Properties.Add(new EmptyPropertyViewModel());
            }
            return grpvwmodel;
        }

        public void DisableGrid()
        {
            if (_userCalculationAdditions != null)
            {
                _userCalculationAdditions.DisableGrid();
            }
        }

        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // Starts at NONE and adds DATA_WRITE_PROTECTED only when the loaded record has its Sys
            // flag set.
            ContentBaseItemViewModel.StatusFlags statuusflag = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_usercalcsheme != null && _usercalcsheme.Sys)
            {
                statuusflag |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }
            return statuusflag;
        }

        public void SaveData()
        {
            if (_usercalcsheme != null)
            {
                // Update writes the edited record back; the additions are saved after it.
                _usercalcsheme.Update();
            }
            if (_userCalculationAdditions != null)
            {
                _userCalculationAdditions.SaveItems();
            }
        }

        public void SaveAs(string newname)
        {
            if (_usercalcsheme != null)
            {
                // The in-memory record is renamed first, so Insert stores it as a row under
                // newname and the object keeps that name afterwards.
                _usercalcsheme.Name = newname;
                _usercalcsheme.Insert();
            }
            if (_userCalculationAdditions != null)
            {
                // Additions are copied under the new name so they follow the inserted record.
                _userCalculationAdditions.SaveNewItems(newname);
            }
        }

        public void DeleteData(string delname)
        {
            // Additions for delname are removed before the record row itself.
            if (_userCalculationAdditions != null)
            {
                _userCalculationAdditions.DeleteItems(delname);
            }
            if (_usercalcsheme != null)
            {
                // Deletes by NAME = delname, which need not equal the name of the loaded record.
                var templatedel = new imos.Data.WhereTemplate();
                templatedel.ID = "NAME";
                templatedel.Value = delname;
                _usercalcsheme.Delete(templatedel);

                IimosFavoriteList favoritelist = null;
                // The favourite entry is removed only when a favourite-list service resolves, and
                // only in the branch where a record object exists.
                if (ServiceLocator.TryResolve(out favoritelist))
                {
                    favoritelist.RemoveFavourite(EnumShare.FavoriteListType.USERCALCULATIONPRINCIPLE, delname);
                }
            }
        }

        /// <summary>
        /// Lazily creates an empty record with blank fields, so the base class always gets a
        /// non-null data item.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_usercalcsheme == null)
            {
                _usercalcsheme = new UsersCalculationPrinciple(_sqlConnect);
                _usercalcsheme.ReadEmptyFields();
            }
            return _usercalcsheme;
        }

        public virtual UsersCalculationPrinciple LoadUserCalcShemeData(string ElementID)
        {
            UsersCalculationPrinciple cs = new UsersCalculationPrinciple(_sqlConnect);
            var template = new imos.Data.WhereTemplate();
            template.ID = "NAME";
            template.Value = ElementID;

            // Read returns the number of matched rows; zero or less is only logged, and the
            // unfilled object is still returned instead of null.
            if (cs.Read(template) <= 0)
            {
                imos.Base.imosLogging.Log(CoderE.IMOSCLIENT, SeverityE.ERROR, "Can't find UsersCalculationPrinciple:" + ElementID);
            }
            return cs;
        }

        #region PropertGridImplementation

        #region get data methods

        /// <summary>
        /// Rejects any key that is not a FIELD_ID and any record that is not a calculation
        /// principle. The cast through object is required because a generic T cannot be converted
        /// to the enum directly.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            if (!(type is FIELD_ID) || !(fields is IUsersCalculationPrinciple))
            {
                throw new NotSupportedException();
            }
            return GetStringValue((IUsersCalculationPrinciple)fields, (FIELD_ID)(object)type);
        }

        private string GetStringValue(IUsersCalculationPrinciple usersheme, FIELD_ID type)
        {
            // RNDPREC has no case here and yields an empty string, because its value comes from
            // GetComboBoxValue.
            string res = string.Empty;
            switch (type)
            {
                case FIELD_ID.NAME:
                    res = usersheme.Name;
                    break;
                case FIELD_ID.COMMENT:
                    res = usersheme.Comment;
                    break;
                case FIELD_ID.CURRENCY:
                    res = usersheme.Currency;
                    break;
                case FIELD_ID.EXCHANGEFACTOR:
                    // Float fields are turned into display text by DataFieldConverter, and
                    // SetStringValue parses them back.
                    res = DataFieldConverter.ConvertToString(usersheme.ExchangeFactor);
                    break;
                case FIELD_ID.MWST:
                    res = DataFieldConverter.ConvertToString(usersheme.MwSt);
                    break;
                case FIELD_ID.SHIPPINGABSOLUT:
                    res = DataFieldConverter.ConvertToString(usersheme.ShippingAbsolut);
                    break;
                case FIELD_ID.SHIPPINGPERCENT:
                    res = DataFieldConverter.ConvertToString(usersheme.ShippingPercent);
                    break;
            }
            return res;
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            if (!(type is FIELD_ID) || !(fields is IUsersCalculationPrinciple))
            {
                throw new NotSupportedException();
            }
            return GetStringLength((IUsersCalculationPrinciple)fields, (FIELD_ID)(object)type);
        }

        private int GetStringLength(IUsersCalculationPrinciple usersheme, FIELD_ID type)
        {
            // Only the text columns report a length; every other key logs a warning and returns 0.
            int res = 0;
            switch (type)
            {
                case FIELD_ID.NAME:
                    res = usersheme.GetFieldInfo("NAME").ColumnSize;
                    break;
                case FIELD_ID.COMMENT:
                    res = usersheme.GetFieldInfo("COMMENT").ColumnSize;
                    break;
                case FIELD_ID.CURRENCY:
                    res = usersheme.GetFieldInfo("CURRENCY").ColumnSize;
                    break;
                default:
                    imosLogging.Log(CoderE.IMOSCLIENT, SeverityE.WARNING,
                        string.Format("KalkulationsprinzipPropertyGridViewModel.GetStringLength(ICalcSheme, FIELD_ID): type {0} not implemented, res == 0", type));
                    break;
            }
            return res;
        }

        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            if (!(type is FIELD_ID) || !(fields is IUsersCalculationPrinciple))
            {
                throw new NotSupportedException();
            }
            return GetImage((IUsersCalculationPrinciple)fields, (FIELD_ID)(object)type);
        }

        private ImageSource GetImage(IUsersCalculationPrinciple usersheme, FIELD_ID type)
        {
            // Every key, including RNDPREC, maps to the NO_IMAGE resource; a value outside the
            // enum returns null.
            ImageSource res = null;
            switch (type)
            {
                case FIELD_ID.NAME:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.COMMENT:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.RNDPREC:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.CURRENCY:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.EXCHANGEFACTOR:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.MWST:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.SHIPPINGABSOLUT:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.SHIPPINGPERCENT:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
            }
            return res;
        }

        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            if (!(type is FIELD_ID) || !(fields is IUsersCalculationPrinciple))
            {
                throw new NotSupportedException();
            }
            var usersheme = fields as IUsersCalculationPrinciple;

            object res = null;
            // After the type check the nullable cast always yields a value, and only RNDPREC
            // returns something; other keys return null.
            switch (type as FIELD_ID?)
            {
                case FIELD_ID.RNDPREC:
                    res = usersheme.Rndprec;
                    break;
            }
            return res;
        }

        /// <summary>
        /// Returns the rounding index for RNDPREC and null for any other key.
        /// </summary>
        private object GetComboBoxValue(IUsersCalculationPrinciple usersheme, FIELD_ID type)
        {
            object res = null;
            if (type == FIELD_ID.RNDPREC)
            {
                res = usersheme.Rndprec;
            }
            return res;
        }

        #endregion get data methods

        #region set data methods

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            if (!(type is FIELD_ID) || !(fields is IUsersCalculationPrinciple))
            {
                throw new NotSupportedException();
            }
            SetStringValue((IUsersCalculationPrinciple)fields, (FIELD_ID)(object)type, newValue);
        }

        /// <summary>
        /// NAME, COMMENT and CURRENCY are assigned as plain text. The four float fields are parsed
        /// by ConvertFloatFromString and written through the callback it receives.
        /// </summary>
        private void SetStringValue(IUsersCalculationPrinciple usersheme, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.NAME:
                    usersheme.Name = newValue;
                    break;
                case FIELD_ID.COMMENT:
                    usersheme.Comment = newValue;
                    break;
                case FIELD_ID.CURRENCY:
                    usersheme.Currency = newValue;
                    break;
                case FIELD_ID.EXCHANGEFACTOR:
                    // The record property is assigned only inside the callback passed to the
                    // converter.
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => { usersheme.ExchangeFactor = f; });
                    break;
                case FIELD_ID.MWST:
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => { usersheme.MwSt = f; });
                    break;
                case FIELD_ID.SHIPPINGABSOLUT:
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => { usersheme.ShippingAbsolut = f; });
                    break;
                case FIELD_ID.SHIPPINGPERCENT:
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => { usersheme.ShippingPercent = f; });
                    break;
            }
        }

        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            // Records of another type are silently ignored here. A key that is not a FIELD_ID
            // makes .Value throw an InvalidOperationException.
            if (fields is IUsersCalculationPrinciple)
            {
                SetComboBoxValue((IUsersCalculationPrinciple)fields, ((object)type as FIELD_ID?).Value, newValue);
            }
        }

        private void SetComboBoxValue(IUsersCalculationPrinciple usersheme, FIELD_ID type, DataListElement newValue)
        {
            if (type == FIELD_ID.RNDPREC)
            {
                // Stores the selected list element's Index, not the element itself. This relies on
                // FillDefaultSettings having created _rundungcombo.
                usersheme.Rndprec = newValue.Index;
                _rundungcombo.IsChanged = true;
            }
        }

        #endregion set data methods

        #endregion PropertGridImplementation
    }
}
