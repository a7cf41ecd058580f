/*
 * Shows one article category and its attribute values as a grouped property grid and writes edits
 * back to the database. LoadArticlecategoryData reads the category row and builds one
 * ArticlecategoryAttrValue per known attribute name, keyed by that name. CreateProperties turns
 * the category and that dictionary into grid rows. The overridden Get/Set callbacks then map each
 * row's FIELD_ID or FIELD_ID_LT back to a field of the category or of an attribute value; the
 * corner checkboxes share one value and store their state as bits of an integer kept as text.
 * SaveData, SaveAs and DeleteData persist or remove the category together with its attribute
 * values, so a load must run before building the grid or saving.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.HelperClassen.FieldGenerators;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using WPFFramework.ViewModel;
using System.Collections.ObjectModel;
using ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements;
using WPFFramework.HelperClassen;


namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// The base class drives the grid and calls back into the overrides below; this class owns the
    /// loaded category and its attribute values and decides which data object and field each row
    /// edits.
    /// </summary>
    public class ArticlecategoryPropertyGridViewModel : BasePropertyGridViewModel
    {
        #region types
        /// <summary>
        /// Identifies the field a grid row edits; it is handed to the Create* helpers as the type
        /// argument and comes back unchanged into the callbacks. The eight corner IDs all target
        /// the same attribute value and each selects one bit of it, while KOMMENTAR and IS_DEFAULT
        /// target the category itself.
        /// </summary>
        private enum FIELD_ID
        {
            KOMMENTAR,
            LVU,
            LVO,
            LHU,
            LHO,
            RVU,
            RVO,
            RHU,
            RHO,
            KAUFTEIL,
            DEKO,
            EINFUEGEHOEHE,
            HOEHENREFERENZPUNKT,
            PLANVIEWLAYER,
            IS_DEFAULT
        }

        /// <summary>
        /// A second id set for long-part flags kept in an ARTICLECATEGORY_LTVALUE bit mask; the
        /// generic callbacks tell it apart from FIELD_ID by testing the type argument against
        /// FIELD_ID_LT?.
        /// </summary>
        private enum FIELD_ID_LT
        {
            SOCKEL,
            ARBEITSPLATTE,
            LICHTLEISTE,
            KRANZLEISTE
        }
        #endregion

        #region members
        /// <summary>
        /// Data list for Hoehenreferenz
        /// </summary>
        private IimosDataList _dataList;

        /// <summary>
        /// Favourite list, manage favourites
        /// </summary>
        private IimosFavoriteList _favouriteList;

        /// <summary>
        /// Current data
        /// </summary>
        protected Articlecategory _articleCategory;

        /// <summary>
        /// Collection of available articlecategory attributes
        /// </summary>
        protected Dictionary<string, ArticlecategoryAttrValue> _articleCategoryAttrValues;

        /// <summary>
        /// reference to the combobox view model of hoehenreferenzpunkt
        /// </summary>
        private ComboBoxPropertyViewModel _comboboxHoehenReferenzPunkt;
        #endregion

        #region properties
        /// <summary>
        /// Flag on if this a copy of an articlecategory.
        /// </summary>
        public bool IsImport { get; set; }

        /// <summary>
        /// When set, its attribute-name list is reused instead of querying the database; it must be
        /// assigned before ArticleCategoryAttrNames is first read, because that property caches
        /// whichever source it used first.
        /// </summary>
        public ContentArticlecategoryViewModel ContentVM
        {
            get;
            set;
        }
        /// <summary>
        /// Current available articlecategory attribute names
        /// </summary>
        private IEnumerable<IArticlecategoryAttrName> _articleCategoryAttrNames;
        /// <summary>
        /// Lazily filled list of all attribute names; it drives both which values
        /// LoadArticlecategoryData creates and which rows CreateProperties builds.
        /// </summary>
        public IEnumerable<IArticlecategoryAttrName> ArticleCategoryAttrNames
        {
            get
            {
                // Only a null field triggers loading, so a source that yields null is asked again
                // on the next access, while any non-null result, even an empty one, is kept for
                // the lifetime of this object.
                if (_articleCategoryAttrNames == null)
                {
                    if (ContentVM == null)
                    {
                        // Without a content view model the full attribute-name collection is read
                        // through this grid's own SQL connection.
                        _articleCategoryAttrNames = new ArticlecategoryAttrNameCollection(_sqlConnect).GetimosDataCollection();
                    }
                    else
                    {
                        _articleCategoryAttrNames = ContentVM.ArticleCategoryAttrNames;
                    }
                }
                return _articleCategoryAttrNames;
            }
        }

        /// <summary>
        /// Field Generator to fill the PropertyGrid with emenent list values
        /// </summary>
        private DataTypeFieldGenerator _fieldGenerator;
        public DataTypeFieldGenerator FieldGenerator
        {
            get
            {
                // Built once on first use; the generator reads and writes the "Value" field of the
                // data object it receives, which is how long-part rows bind directly to an
                // ArticlecategoryAttrValue.
                return _fieldGenerator ?? (_fieldGenerator = new SimpleDataTypeFieldGenerator() { ValueField = "Value", FavoriteHandler = new EmFavoriteHandler() });
            }
        }
        #endregion

        #region construction
        /// <summary>
        /// Both services are looked up once at construction.
        /// </summary>
        public ArticlecategoryPropertyGridViewModel()
        {
            // The success flag of TryResolve is not checked here, so these fields depend entirely
            // on what the service locator has registered at this point.
            imos.MVVMHelper.ServiceLocator.TryResolve(out _favouriteList);
            imos.MVVMHelper.ServiceLocator.TryResolve(out _dataList);
        }
        #endregion

        #region imos
        protected override void Initialize()
        {
            base.Initialize();
        }
        protected override void Deinitialize()
        {
            base.Deinitialize();
        }
        /// <summary>
        /// The order matters: data is loaded first because CreateProperties reads the dictionary
        /// the load fills. The changed flag on the height-reference combo is cleared last, so the
        /// grid starts out unchanged even though building it may have applied a default selection.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            LoadArticlecategoryData(name);
            FillPropertyGrid();
            ResetChagned();
        }
        #endregion

        /// <summary>
        /// Clears both preview images and takes the grid title from the loaded category; if no
        /// category exists, Name keeps its previous value and only the rows are rebuilt.
        /// </summary>
        private void FillPropertyGrid()
        {
            Image1 = null;
            Image2 = null;

            if (_articleCategory != null)
            {
                Name = _articleCategory.Articlecategory_Name;
            }

            CreateProperties();
        }

        /// <summary>
        /// Only the height-reference combo is reset here; no other row has its changed state
        /// touched by this method.
        /// </summary>
        private void ResetChagned()
        {
            if (_comboboxHoehenReferenzPunkt != null)
            {
                _comboboxHoehenReferenzPunkt.IsChanged = false;
            }
        }

        #region PropertyGrid
        /// <summary>
        /// Builds a complete new row list and then swaps it in. Each attribute group is created on
        /// the first attribute of its kind and added to the list at that moment, so group order
        /// follows the first matching name in nameOrder rather than a fixed layout.
        /// </summary>
        public void CreateProperties()
        {
            // Rows are gathered in a local collection and only assigned to Properties at the end,
            // so bindings never see a half-built grid.
            ObservableCollection<BasePropertyViewModel> propertiesList = new ObservableCollection<BasePropertyViewModel>();

            GroupPropertyViewModel defaultSettings = FillDefaultSettings();
            defaultSettings.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
            propertiesList.Add(defaultSettings);

            // The five fixed names come first, then any other attribute names in the order the
            // collection returns them. Example: names Kranzleiste, Fangen, Sockel, Arbeitsplatte,
            // Lichtleiste, PlanViewLayer give the order Fangen, Sockel, Arbeitsplatte,
            // Lichtleiste, Kranzleiste, PlanViewLayer.
            List<string> nameOrder = new List<string> { "Fangen", "Sockel", "Arbeitsplatte", "Lichtleiste", "Kranzleiste" };
            Dictionary<string, IArticlecategoryAttrName> articleCategoryAttrNamesDict = new Dictionary<string, IArticlecategoryAttrName>();
            // With no attribute names at all, only the default-settings group and the used-by
            // group end up in the grid.
            if (ArticleCategoryAttrNames != null && ArticleCategoryAttrNames.Count() > 0)
            {
                foreach (var acAttrName in ArticleCategoryAttrNames)
                {
                    // A repeated name overwrites the earlier dictionary entry and is added to
                    // nameOrder only once, so each name yields at most one set of rows.
                    articleCategoryAttrNamesDict[acAttrName.Name] = acAttrName;
                    if (nameOrder.IndexOf(acAttrName.Name) == -1)
                    {
                        nameOrder.Add(acAttrName.Name);
                    }
                }
                GroupPropertyViewModel langteil = null;
                GroupPropertyViewModel einfuegehoehe = null;
                GroupPropertyViewModel zeichnungsausgabe = null;
                // Each name is looked up with the dictionary indexer, which requires every one of
                // the five fixed names to be among the loaded attribute names; a missing one
                // raises KeyNotFoundException.
                foreach (string name in nameOrder)
                {
                    IArticlecategoryAttrName acAttrName = articleCategoryAttrNamesDict[name];
                    // Without loaded values every name is skipped, leaving only the default
                    // settings and the used-by group.
                    if (_articleCategoryAttrValues == null)
                    {
                        continue;
                    }
                    // A flag-type attribute gets its own group of eight checkboxes, all bound to
                    // that single attribute value; each box reads and writes one bit through the
                    // FIELD_ID checkbox overloads.
                    if (acAttrName.Datatype == (int)CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_FLAG)
                    {
                        // fangen
                        var group = new GroupPropertyViewModel();
                        group.Label = Translate(acAttrName.Msgnum, acAttrName.Name);
                        group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_FANGEN);
                        group.Properties.Add(CreateCheckBox(24026, "LVU", FIELD_ID.LVU, _articleCategoryAttrValues[acAttrName.Name]));
                        group.Properties.Add(CreateCheckBox(24027, "LVO", FIELD_ID.LVO, _articleCategoryAttrValues[acAttrName.Name]));
                        group.Properties.Add(CreateCheckBox(24028, "LHU", FIELD_ID.LHU, _articleCategoryAttrValues[acAttrName.Name]));
                        group.Properties.Add(CreateCheckBox(24029, "LHO", FIELD_ID.LHO, _articleCategoryAttrValues[acAttrName.Name]));
                        group.Properties.Add(CreateCheckBox(24030, "RVU", FIELD_ID.RVU, _articleCategoryAttrValues[acAttrName.Name]));
                        group.Properties.Add(CreateCheckBox(24031, "RVO", FIELD_ID.RVO, _articleCategoryAttrValues[acAttrName.Name]));
                        group.Properties.Add(CreateCheckBox(24032, "RHU", FIELD_ID.RHU, _articleCategoryAttrValues[acAttrName.Name]));
                        group.Properties.Add(CreateCheckBox(24033, "RHO", FIELD_ID.RHO, _articleCategoryAttrValues[acAttrName.Name]));
                        group.Properties.Add(new EmptyPropertyViewModel());
                        propertiesList.Add(group);
                    }
                    else if (acAttrName.Datatype >= (int)CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_LGT_SOCKEL && acAttrName.Datatype <= (int)CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_LGT_KRANZLEISTE)
                    {
                        // Langteile
                        BasePropertyViewModel property = FieldGenerator.GenerateField(Translate(acAttrName.Msgnum, acAttrName.Name), acAttrName.Datatype, _articleCategoryAttrValues[acAttrName.Name]);
                        // The icon is chosen from the datatype; the range test above assumes the
                        // long-part datatypes are consecutive numbers from SOCKEL to KRANZLEISTE.
                        property.Image = GetImage((CONNEXTRAATTR_DATATYPE_ENUM)acAttrName.Datatype);
                        // The long-part group is created on the first long-part attribute, so its
                        // position in the grid follows that attribute's place in nameOrder.
                        if (langteil == null)
                        {
                            langteil = new GroupPropertyViewModel();
                            langteil.IsExpanded = true;
                            langteil.Label = Translate(7226, "Langteile");
                            langteil.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_LANGTEILE);
                            propertiesList.Add(langteil);
                        }
                        langteil.Properties.Add(property);
                    }
                    else
                    {
                        // Any other datatype creates both the insertion group and the
                        // drawing-output group, even when the name matches none of the substring
                        // tests below, so either group can end up holding only its trailing empty
                        // row.
                        if (einfuegehoehe == null)
                        {
                            einfuegehoehe = new GroupPropertyViewModel();
                            einfuegehoehe.IsExpanded = true;
                            einfuegehoehe.Label = Translate(26240, "Einfügeposition");
                            einfuegehoehe.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_EINFUEGEHOEHE);
                            propertiesList.Add(einfuegehoehe);
                        }

                        // The match is a case-insensitive substring test under the current
                        // culture, and the tests are independent, so a name containing both
                        // "Einfuege" and "Hoehenreferenz" adds both rows to the same value.
                        if (acAttrName.Name.IndexOf("Einfuege", StringComparison.CurrentCultureIgnoreCase) > -1)
                        {
                            // Einfügehöhe
                            einfuegehoehe.Properties.Add(CreateNumVarTextBox(26241, "Einfügehöhe", FIELD_ID.EINFUEGEHOEHE, _articleCategoryAttrValues[acAttrName.Name], NumBasePropertyViewModel.CONV_TYPE.CONV_ABS_INT));
                        }
                        if (acAttrName.Name.IndexOf("Hoehenreferenz", StringComparison.CurrentCultureIgnoreCase) > -1)
                        {
                            // Höhenreferenzpunkt
                            DataListElement listElement = null;
                            // The combo offers exactly two entries with the keys "oben" and
                            // "unten"; only the displayed Name is translated.
                            var combolist = new ObservableCollection<DataListElement>();
                            listElement = new DataListElement() { Key = "oben", Name = Translate(153, "Oben") };
                            combolist.Add(listElement);
                            listElement = new DataListElement() { Key = "unten", Name = Translate(158, "Unten") };
                            combolist.Add(listElement);
                            // The field is overwritten for each matching attribute, so if several
                            // names contain "Hoehenreferenz" the last one is the combo that
                            // ResetChagned and the image callbacks use.
                            _comboboxHoehenReferenzPunkt = CreateComboBox(26242, "Höhenreferenzpunkt", FIELD_ID.HOEHENREFERENZPUNKT, _articleCategoryAttrValues[acAttrName.Name], combolist);
                            // When the combo has no selection after being built from the stored
                            // value, the "unten" entry is selected.
                            if (_comboboxHoehenReferenzPunkt.SelectedItem == null)
                            {
                                _comboboxHoehenReferenzPunkt.SelectedItem = combolist[1];         // set to bottom
                            }
                            einfuegehoehe.Properties.Add(_comboboxHoehenReferenzPunkt);
                        }

                        if (zeichnungsausgabe == null)
                        {
                            zeichnungsausgabe = new GroupPropertyViewModel();
                            zeichnungsausgabe.IsExpanded = true;
                            zeichnungsausgabe.Label = Translate(23644, "Zeichnungsausgabe");
                            zeichnungsausgabe.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION);
                            propertiesList.Add(zeichnungsausgabe);
                        }
                        if (acAttrName.Name.IndexOf("PlanViewLayer", StringComparison.CurrentCultureIgnoreCase) > -1)
                        {
                            // This row takes its label number from the attribute itself, whereas
                            // the other attribute rows use fixed message numbers.
                            zeichnungsausgabe.Properties.Add(CreateTextBox(acAttrName.Msgnum, "PlanViewLayer", FIELD_ID.PLANVIEWLAYER, _articleCategoryAttrValues[acAttrName.Name]));
                        }
                    }
                }
                // The closing empty rows are added only after the loop, so they stay last in each
                // group no matter how many attributes were placed in it.
                if (zeichnungsausgabe != null)
                {
                    zeichnungsausgabe.Properties.Add(new EmptyPropertyViewModel());
                }
                if (einfuegehoehe != null)
                {
                    einfuegehoehe.Properties.Add(new EmptyPropertyViewModel());
                }
                if (langteil != null)
                {
                    langteil.Properties.Add(new EmptyPropertyViewModel());
                }
            }
            // The used-by group is always added, after every attribute group.
            AddDbUsedByGroup(propertiesList, _articleCategory);

            // The old rows are destroyed before the new list replaces them, then both Properties
            // and PropertyGridVisible are announced so the view rebinds.
            DestroyProperties();
            Properties = propertiesList;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        #endregion

        #region fill grid

        /// <summary>
        /// Fülle den Property Grid mit den Grundeinstellungen aus der Datenbank
        /// </summary>
        public GroupPropertyViewModel FillDefaultSettings()
        {
            // These rows are bound to the category object itself, not to an attribute value, so
            // the callbacks route them to the IArticlecategory overloads; if no category is
            // loaded, null is passed as the data object.
            return new GroupPropertyViewModel()
            {
                Label = Translate(19713, "Grundeinstellungen"),
                Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS),
                Properties = { 
                    CreateTextBox(9362, "Kommentar", FIELD_ID.KOMMENTAR, _articleCategory), 
                    CreateCheckBox(9566, "Als Standardprinzip verwenden", FIELD_ID.IS_DEFAULT, _articleCategory),
                    new EmptyPropertyViewModel()
                }
            }; ;
        }

        #endregion

        #region status

        /// <summary>
        /// Give infos what would be meaningful to display or valid for this element
        /// </summary>
        /// <returns></returns>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // The status is NONE unless a loaded category has its Sys flag set, which adds
            // DATA_WRITE_PROTECTED.
            ContentBaseItemViewModel.StatusFlags flags = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_articleCategory != null)
            {
                if (_articleCategory.Sys)
                {
                    flags |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
                }
            }
            return flags;
        }
        #endregion

        /// <summary>
        /// Saves in place: the category row is updated, then every attribute-value row stored under
        /// this name is deleted and each dictionary entry is inserted again, so the database ends
        /// up holding exactly the values in memory. The delete has to come first, otherwise the
        /// inserts would meet rows that already exist; a load must have filled the dictionary
        /// beforehand.
        /// </summary>
        public void SaveData()
        {
            if (_articleCategory != null)
            {
                _articleCategory.Update();

                // Clean all ArticlecategoryValue for this articlecategory
                ArticlecategoryAttrValue.Delete(_sqlConnect, _articleCategory.Articlecategory_Name);

                // Insert all ArticlecategoryAttrValue from the list into the database
                foreach (var Value in _articleCategoryAttrValues)
                {
                    Value.Value.Insert();
                }
            }
        }

        /// <summary>
        /// Renames the loaded category in memory and inserts it as a new row, then copies every
        /// attribute value under the new name. Unlike SaveData, no delete runs first, the row under
        /// the old name stays in the database, and this object now refers to the new name.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_articleCategory != null)
            {
                _articleCategory.Articlecategory_Name = newname;
                _articleCategory.Insert();
                // Insert all ArticlecategoryAttrValue from the list into the database
                foreach (var Value in _articleCategoryAttrValues)
                {
                    // set new name because of save as
                    Value.Value.Articlecategory_Name = _articleCategory.Articlecategory_Name;
                    Value.Value.Insert();
                }
            }
        }

        /// <summary>
        /// Static, so it works without loading anything: a null or empty name does nothing;
        /// otherwise the category row, all its attribute values and, when a favourite list is
        /// registered, its favourite entry are removed.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary = false)
        {
            if (!string.IsNullOrEmpty(name))
            {
                Articlecategory.Delete(sqlConnect, name);
                ArticlecategoryAttrValue.Delete(sqlConnect, name);
                IimosFavoriteList favList;
                if (ServiceLocator.TryResolve(out favList))
                {
                    favList.RemoveFavourite(EnumShare.FavoriteListType.ARTICLECATEGORY, name);
                }
            }
        }

        #region imosData
        /// <summary>
        /// Creates an empty category on demand so the base class always gets a non-null item;
        /// attribute values are not created here.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_articleCategory == null)
            {
                // create default values
                _articleCategory = new Articlecategory(_sqlConnect);
                _articleCategory.ReadEmptyFields();
            }
            return _articleCategory;
        }
        /// <summary>
        /// Reuses the existing category object and reads the named record into it, then rebuilds
        /// the attribute-value dictionary from scratch, so no values from a previously shown
        /// category survive.
        /// </summary>
        public virtual void LoadArticlecategoryData(string name)
        {
            if (_articleCategory == null)
            {
                _articleCategory = new Articlecategory(_sqlConnect);
            }
            // lade daten aus db
            _articleCategory.Read(name);

            // Values are created from the attribute-name list, not from what the database holds,
            // so every known attribute gets exactly one entry even if the category has never
            // stored it.
            _articleCategoryAttrValues = new Dictionary<string, ArticlecategoryAttrValue>();
            // first read all available attrnames and then the values
            if (ArticleCategoryAttrNames != null)
            {
                foreach (IArticlecategoryAttrName articlecategoryAttrNameI in ArticleCategoryAttrNames)
                {
                    // The cast result is used without a null check, so every entry in the
                    // attribute-name list must be an ArticlecategoryAttrName.
                    var articlecategoryAttrName = articlecategoryAttrNameI as ArticlecategoryAttrName;
                    ArticlecategoryAttrValue articlecategoryAttrValue = new ArticlecategoryAttrValue(_sqlConnect);
                    // read all values
                    if (string.IsNullOrEmpty(_articleCategory.Articlecategory_Name) || articlecategoryAttrValue.Read(_articleCategory.Articlecategory_Name, articlecategoryAttrName.Name) < 0)
                    {
                        articlecategoryAttrValue.ReadEmptyFields();
                        articlecategoryAttrValue.Articlecategory_Name = _articleCategory.Articlecategory_Name;
                        articlecategoryAttrValue.Name = articlecategoryAttrName.Name;
                    }
                    _articleCategoryAttrValues[articlecategoryAttrName.Name] = articlecategoryAttrValue;
                }
            }
        }

        /// <summary>
        /// Builds the attribute-value dictionary exactly as LoadArticlecategoryData does but
        /// without reading the category row first, so it uses whatever name the current category
        /// object already holds; that object must exist, because it is dereferenced directly.
        /// </summary>
        public void LoadArticlecategoryXMLData()
        {
            _articleCategoryAttrValues = new Dictionary<string, ArticlecategoryAttrValue>();
            // first read all available attrnames and then the values
            if (ArticleCategoryAttrNames != null)
            {
                foreach (IArticlecategoryAttrName articlecategoryAttrNameI in ArticleCategoryAttrNames)
                {
                    var articlecategoryAttrName = articlecategoryAttrNameI as ArticlecategoryAttrName;
                    ArticlecategoryAttrValue articlecategoryAttrValue = new ArticlecategoryAttrValue(_sqlConnect);
                    // read all values
                    if (string.IsNullOrEmpty(_articleCategory.Articlecategory_Name) || articlecategoryAttrValue.Read(_articleCategory.Articlecategory_Name, articlecategoryAttrName.Name) < 0)
                    {
                        articlecategoryAttrValue.ReadEmptyFields();
                        articlecategoryAttrValue.Articlecategory_Name = _articleCategory.Articlecategory_Name;
                        articlecategoryAttrValue.Name = articlecategoryAttrName.Name;
                    }
                    _articleCategoryAttrValues[articlecategoryAttrName.Name] = articlecategoryAttrValue;
                }
            }
        }
        #endregion

        #region callbacks

        #region stringboxes
        /// <summary>
        /// Only FIELD_ID ids are accepted; a FIELD_ID_LT id or an unexpected data object raises
        /// NotSupportedException. Attribute values are tested first, and anything else must be the
        /// category.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            var articleCategory = type as FIELD_ID?;
            if (!articleCategory.HasValue || (!(fields is IArticlecategory) && !(fields is IArticlecategoryAttrValue)))
            {
                throw new NotSupportedException();
            }
            if (fields is IArticlecategoryAttrValue)
            {
                SetStringValue((IArticlecategoryAttrValue)fields, articleCategory.Value, newValue);
                return;
            }
            SetStringValue((IArticlecategory)fields, articleCategory.Value, newValue);
        }

        /// <summary>
        /// Only KOMMENTAR is written, into Text; any other id is silently ignored.
        /// </summary>
        private void SetStringValue(IArticlecategory articleCategory, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.KOMMENTAR:
                    articleCategory.Text = newValue;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Both text rows store the raw input in the shared Value field without parsing it, so a
        /// non-numeric insertion height is kept as typed.
        /// </summary>
        private void SetStringValue(IArticlecategoryAttrValue articleCategoryValue, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.EINFUEGEHOEHE:
                    articleCategoryValue.Value = newValue;
                    break;
                case FIELD_ID.PLANVIEWLAYER:
                    articleCategoryValue.Value = newValue;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region checkbox
        /// <summary>
        /// Dispatches on the id type and the data object together; the cast through object is
        /// needed because T is generic. A FIELD_ID_LT id paired with the category object matches no
        /// branch and throws NotSupportedException.
        /// </summary>
        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            if (type is FIELD_ID?
                && fields is IArticlecategory)
            {
                SetCheckboxValue((IArticlecategory)fields, ((FIELD_ID?)(object)type).Value, newValue);
            }
            else if (type is FIELD_ID?
                && fields is IArticlecategoryAttrValue)
            {
                SetCheckboxValue((IArticlecategoryAttrValue)fields, ((FIELD_ID?)(object)type).Value, newValue);
            }
            else if (type is FIELD_ID_LT?
                && fields is IArticlecategoryAttrValue)
            {
                SetCheckboxValue((IArticlecategoryAttrValue)fields, ((FIELD_ID_LT?)(object)type).Value, newValue);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Only IS_DEFAULT maps to a category field; other ids change nothing.
        /// </summary>
        private void SetCheckboxValue(IArticlecategory fields, FIELD_ID type, bool newValue)
        {
            switch (type)
            {
                case FIELD_ID.IS_DEFAULT:
                    fields.Is_Default = newValue;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Read-modify-write of a bit mask stored as decimal text: parse the current value, set or
        /// clear one bit, write the whole integer back. Example: with "0" stored, ticking LVU
        /// stores the integer of ACVALUE_LVU, and unticking it stores "0" again.
        /// </summary>
        private void SetCheckboxValue(IArticlecategoryAttrValue fields, FIELD_ID type, bool newValue)
        {

            int value = 0;
            // Empty or non-numeric text counts as 0, so the first tick on such a value starts from
            // an empty mask and replaces the old text.
            if (!int.TryParse(fields.Value, out value))
            {
                value = 0;
            }
            ARTICLECATEGORY_VALUE flag = (ARTICLECATEGORY_VALUE)value;
            switch (type)
            {
                case FIELD_ID.LVU:
                    flag = newValue ? flag | ARTICLECATEGORY_VALUE.ACVALUE_LVU : flag & ~ARTICLECATEGORY_VALUE.ACVALUE_LVU;
                    break;
                case FIELD_ID.LVO:
                    flag = newValue ? flag | ARTICLECATEGORY_VALUE.ACVALUE_LVO : flag & ~ARTICLECATEGORY_VALUE.ACVALUE_LVO;
                    break;
                case FIELD_ID.LHU:
                    flag = newValue ? flag | ARTICLECATEGORY_VALUE.ACVALUE_LHU : flag & ~ARTICLECATEGORY_VALUE.ACVALUE_LHU;
                    break;
                case FIELD_ID.LHO:
                    flag = newValue ? flag | ARTICLECATEGORY_VALUE.ACVALUE_LHO : flag & ~ARTICLECATEGORY_VALUE.ACVALUE_LHO;
                    break;
                case FIELD_ID.RVU:
                    flag = newValue ? flag | ARTICLECATEGORY_VALUE.ACVALUE_RVU : flag & ~ARTICLECATEGORY_VALUE.ACVALUE_RVU;
                    break;
                case FIELD_ID.RVO:
                    flag = newValue ? flag | ARTICLECATEGORY_VALUE.ACVALUE_RVO : flag & ~ARTICLECATEGORY_VALUE.ACVALUE_RVO;
                    break;
                case FIELD_ID.RHU:
                    flag = newValue ? flag | ARTICLECATEGORY_VALUE.ACVALUE_RHU : flag & ~ARTICLECATEGORY_VALUE.ACVALUE_RHU;
                    break;
                case FIELD_ID.RHO:
                    flag = newValue ? flag | ARTICLECATEGORY_VALUE.ACVALUE_RHO : flag & ~ARTICLECATEGORY_VALUE.ACVALUE_RHO;
                    break;
                case FIELD_ID.KAUFTEIL:
                    // These two ids overwrite the whole value with 1 or 0 instead of a single bit,
                    // dropping any other bits that were set.
                    flag = (ARTICLECATEGORY_VALUE)(newValue ? 1 : 0);
                    break;
                case FIELD_ID.DEKO:
                    flag = (ARTICLECATEGORY_VALUE)(newValue ? 1 : 0);
                    break;
                default:
                    break;
            }

            // The value is always written back, even for an id not handled above, which normalises
            // the stored text; for example " 7" becomes "7" and "abc" becomes "0".
            fields.Value = ((int)flag).ToString();
        }
        /// <summary>
        /// The same read-modify-write scheme as the FIELD_ID overload, applied to the long-part
        /// mask; unparsable text again counts as an empty mask.
        /// </summary>
        private void SetCheckboxValue(IArticlecategoryAttrValue fields, FIELD_ID_LT type, bool newValue)
        {
            int value = 0;
            if (!int.TryParse(fields.Value, out value))
            {
                value = 0;
            }
            ARTICLECATEGORY_LTVALUE flag = (ARTICLECATEGORY_LTVALUE)value;
            switch (type)
            {
                case FIELD_ID_LT.SOCKEL:
                    flag = newValue ? flag | ARTICLECATEGORY_LTVALUE.ACVALUE_SOCKELLEISTE : flag & ~ARTICLECATEGORY_LTVALUE.ACVALUE_SOCKELLEISTE;
                    break;
                case FIELD_ID_LT.ARBEITSPLATTE:
                    flag = newValue ? flag | ARTICLECATEGORY_LTVALUE.ACVALUE_ARBEITSPLATTE : flag & ~ARTICLECATEGORY_LTVALUE.ACVALUE_ARBEITSPLATTE;
                    break;
                case FIELD_ID_LT.LICHTLEISTE:
                    flag = newValue ? flag | ARTICLECATEGORY_LTVALUE.ACVALUE_LICHTLEISTE : flag & ~ARTICLECATEGORY_LTVALUE.ACVALUE_LICHTLEISTE;
                    break;
                case FIELD_ID_LT.KRANZLEISTE:
                    flag = newValue ? flag | ARTICLECATEGORY_LTVALUE.ACVALUE_KRANZLEISTE : flag & ~ARTICLECATEGORY_LTVALUE.ACVALUE_KRANZLEISTE;
                    break;
                default:
                    break;
            }

            fields.Value = ((int)flag).ToString();
        }

        #endregion

        #region stringlength
        /// <summary>
        /// Mirrors the setter dispatch: only FIELD_ID ids with a category or an attribute value are
        /// accepted, anything else throws NotSupportedException.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            var articleCategory = type as FIELD_ID?;
            if (!articleCategory.HasValue || (!(fields is IArticlecategory) && !(fields is IArticlecategoryAttrValue)))
            {
                throw new NotSupportedException();
            }
            if (fields is IArticlecategoryAttrValue)
            {
                return GetStringValue((IArticlecategoryAttrValue)fields, articleCategory.Value);
            }
            return GetStringValue((IArticlecategory)fields, articleCategory.Value);
        }

        /// <summary>
        /// Only KOMMENTAR has a value; any other id yields an empty string.
        /// </summary>
        private string GetStringValue(IArticlecategory articleCategory, FIELD_ID type)
        {
            string res = string.Empty;
            switch (type)
            {
                case FIELD_ID.KOMMENTAR:
                    res = articleCategory.Text;
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// Both text ids read the same Value field, so they show whatever is stored there,
        /// including digits written by the checkbox callbacks if they share an attribute.
        /// </summary>
        private string GetStringValue(IArticlecategoryAttrValue articleValue, FIELD_ID type)
        {
            string res = string.Empty;
            switch (type)
            {
                case FIELD_ID.EINFUEGEHOEHE:
                    res = articleValue.Value;
                    break;
                case FIELD_ID.PLANVIEWLAYER:
                    res = articleValue.Value;
                    break;
                default:
                    break;
            }
            return res;
        }
        #endregion

        #region stringlength
        /// <summary>
        /// Supplies the maximum input length of a text row, taken from the size of the database
        /// column behind it; it accepts the same id and data combinations as the string getter.
        /// </summary>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            var articleCategory = type as FIELD_ID?;
            if (!articleCategory.HasValue || (!(fields is IArticlecategory) && !(fields is IArticlecategoryAttrValue)))
            {
                throw new NotSupportedException();
            }
            if (fields is IArticlecategoryAttrValue)
            {
                return GetStringLength((IArticlecategoryAttrValue)fields, articleCategory.Value);
            }
            return GetStringLength((IArticlecategory)fields, articleCategory.Value);
        }

        private int GetStringLength(IArticlecategory articleCategory, FIELD_ID type)
        {
            var length = 0;
            switch (type)
            {
                case FIELD_ID.KOMMENTAR:
                    // The comment row is limited by the size of the category's "Text" column.
                    length = articleCategory.GetFieldInfo("Text").ColumnSize;
                    break;
                default:
                    // An id without a column mapping is logged as an error and reports length 0
                    // instead of throwing.
                    imos.Base.imosLogging.Log(imos.Base.CoderE.ELEMENTMANAGER_CONTROL, imos.Base.SeverityE.SEVERITY_ERROR, String.Format("ArticlecategoryPropertyGridViewModel.GetStringLength(IArticlecategory, FIELD_ID): type {0} not implemented, res == 0", type));
                    length = 0;
                    break;
            }
            return length;
        }

        private int GetStringLength(IArticlecategoryAttrValue articleValue, FIELD_ID type)
        {
            int length;
            switch (type)
            {
                case FIELD_ID.EINFUEGEHOEHE:
                    // Both attribute text rows are limited by the same "VALUE" column, because
                    // both store their text in the Value field.
                    length = articleValue.GetFieldInfo("VALUE").ColumnSize;
                    break;
                case FIELD_ID.PLANVIEWLAYER:
                    length = articleValue.GetFieldInfo("VALUE").ColumnSize;
                    break;
                default:
                    imos.Base.imosLogging.Log(imos.Base.CoderE.ELEMENTMANAGER_CONTROL, imos.Base.SeverityE.SEVERITY_ERROR, String.Format("ArticlecategoryPropertyGridViewModel.GetStringLength(IArticlecategoryAttrValue, FIELD_ID): type {0} not implemented, res == 0", type));
                    length = 0;
                    break;
            }
            return length;
        }
        #endregion

        #region checkbox
        /// <summary>
        /// Same dispatch rules as SetCheckBoxValue: the id type and the data object together choose
        /// the overload, and any other combination throws.
        /// </summary>
        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            var res = false;
            if (type is FIELD_ID?
                && fields is IArticlecategory)
            {
                res = GetCheckBoxValue((IArticlecategory)fields, ((FIELD_ID?)(object)type).Value);
            }
            else if (type is FIELD_ID?
                && fields is IArticlecategoryAttrValue)
            {
                res = GetCheckBoxValue((IArticlecategoryAttrValue)fields, ((FIELD_ID?)(object)type).Value);
            }
            else if (type is FIELD_ID_LT?
                && fields is IArticlecategoryAttrValue)
            {
                res = GetCheckBoxValue((IArticlecategoryAttrValue)fields, ((FIELD_ID_LT?)(object)type).Value);
            }
            else
            {
                throw new NotSupportedException();
            }
            return res;
        }

        /// <summary>
        /// Only IS_DEFAULT is read; every other id reports false.
        /// </summary>
        private bool GetCheckBoxValue(IArticlecategory fields, FIELD_ID type)
        {
            bool res = false;
            switch (type)
            {
                case FIELD_ID.IS_DEFAULT:
                    res = fields.Is_Default;
                    break;
            }
            return res;
        }

        /// <summary>
        /// Parses the stored text the same way the setter does, so an empty or unparsable value
        /// shows every box unticked.
        /// </summary>
        private bool GetCheckBoxValue(IArticlecategoryAttrValue fields, FIELD_ID type)
        {
            int value = 0;
            if (!int.TryParse(fields.Value, out value))
            {
                value = 0;
            }
            ARTICLECATEGORY_VALUE flag = (ARTICLECATEGORY_VALUE)value;
            bool res = false;
            switch (type)
            {
                case FIELD_ID.LVU:
                    // A corner box is ticked when its bit is set in the mask, independent of the
                    // other bits.
                    res = ((flag & ARTICLECATEGORY_VALUE.ACVALUE_LVU) > 0);
                    break;
                case FIELD_ID.LVO:
                    res = ((flag & ARTICLECATEGORY_VALUE.ACVALUE_LVO) > 0);
                    break;
                case FIELD_ID.LHU:
                    res = ((flag & ARTICLECATEGORY_VALUE.ACVALUE_LHU) > 0);
                    break;
                case FIELD_ID.LHO:
                    res = ((flag & ARTICLECATEGORY_VALUE.ACVALUE_LHO) > 0);
                    break;
                case FIELD_ID.RVU:
                    res = ((flag & ARTICLECATEGORY_VALUE.ACVALUE_RVU) > 0);
                    break;
                case FIELD_ID.RVO:
                    res = ((flag & ARTICLECATEGORY_VALUE.ACVALUE_RVO) > 0);
                    break;
                case FIELD_ID.RHU:
                    res = ((flag & ARTICLECATEGORY_VALUE.ACVALUE_RHU) > 0);
                    break;
                case FIELD_ID.RHO:
                    res = ((flag & ARTICLECATEGORY_VALUE.ACVALUE_RHO) > 0);
                    break;
                case FIELD_ID.KAUFTEIL:
                    // These two ids are ticked for any non-zero integer, matching the setter,
                    // which stores only 1 or 0 for them.
                    res = (value != 0);
                    break;
                case FIELD_ID.DEKO:
                    res = (value != 0);
                    break;
                default:
                    break;
            }
            return res;
        }
        /// <summary>
        /// Tests one bit of the long-part mask; unparsable text reads as 0, so every box shows
        /// unticked.
        /// </summary>
        private bool GetCheckBoxValue(IArticlecategoryAttrValue fields, FIELD_ID_LT type)
        {
            int value = 0;
            if (!int.TryParse(fields.Value, out value))
            {
                value = 0;
            }
            ARTICLECATEGORY_LTVALUE flag = (ARTICLECATEGORY_LTVALUE)value;
            bool res = false;
            switch (type)
            {
                case FIELD_ID_LT.SOCKEL:
                    res = ((flag & ARTICLECATEGORY_LTVALUE.ACVALUE_SOCKELLEISTE) > 0);
                    break;
                case FIELD_ID_LT.ARBEITSPLATTE:
                    res = ((flag & ARTICLECATEGORY_LTVALUE.ACVALUE_ARBEITSPLATTE) > 0);
                    break;
                case FIELD_ID_LT.LICHTLEISTE:
                    res = ((flag & ARTICLECATEGORY_LTVALUE.ACVALUE_LICHTLEISTE) > 0);
                    break;
                case FIELD_ID_LT.KRANZLEISTE:
                    res = ((flag & ARTICLECATEGORY_LTVALUE.ACVALUE_KRANZLEISTE) > 0);
                    break;
                default:
                    break;
            }
            return res;
        }
        #endregion

        #region image
        /// <summary>
        /// The data object is checked first and the id type second, so an unknown data object
        /// throws even for a valid id. FIELD_ID_LT ids are always passed on as attribute values.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            if (!(fields is IArticlecategoryAttrValue) && !(fields is IArticlecategory))
            {
                throw new NotSupportedException();
            }
            ImageSource res = null;
            if (type is FIELD_ID?)
            {
                if (fields is IArticlecategory)
                {
                    res = GetImage((IArticlecategory)fields, ((FIELD_ID?)(object)type).Value);
                }
                else
                {
                    res = GetImage((IArticlecategoryAttrValue)fields, ((FIELD_ID?)(object)type).Value);
                }
            }
            else if (type is FIELD_ID_LT?)
            {
                res = this.GetImage((IArticlecategoryAttrValue)fields, ((FIELD_ID_LT?)(object)type).Value);
            }
            else
            {
                throw new NotSupportedException();
            }
            return res;
        }

        /// <summary>
        /// Only KOMMENTAR has an icon on the category; other ids give no image.
        /// </summary>
        private ImageSource GetImage(IArticlecategory fields, FIELD_ID type)
        {
            ImageSource res = null;
            switch (type)
            {
                case FIELD_ID.KOMMENTAR:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLECATEGORY_KOMMENTAR);
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// Picks a fixed icon per id; ids without an entry, such as IS_DEFAULT, give no image.
        /// </summary>
        private ImageSource GetImage(IArticlecategoryAttrValue fields, FIELD_ID type)
        {
            ImageSource res = null;
            switch (type)
            {
                case FIELD_ID.LVU:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLECATEGORY_LINKSVORNEUNTEN);
                    break;
                case FIELD_ID.LVO:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLECATEGORY_LINKSVORNEOBEN);
                    break;
                case FIELD_ID.LHU:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLECATEGORY_LINKSHINTENUNTEN);
                    break;
                case FIELD_ID.LHO:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLECATEGORY_LINKSHINTENOBEN);
                    break;
                case FIELD_ID.RVU:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLECATEGORY_RECHTSVORNEUNTEN);
                    break;
                case FIELD_ID.RVO:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLECATEGORY_RECHTSVORNEOBEN);
                    break;
                case FIELD_ID.RHU:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLECATEGORY_RECHTSHINTENUNTEN);
                    break;
                case FIELD_ID.RHO:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLECATEGORY_RECHTSHINTENOBEN);
                    break;
                case FIELD_ID.EINFUEGEHOEHE:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLECATEGORY_EINFUEGEHOEHE);
                    break;
                case FIELD_ID.PLANVIEWLAYER:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLECATEGORY_PLANVIEWLAYER);
                    break;
                case FIELD_ID.HOEHENREFERENZPUNKT:
                    if (_comboboxHoehenReferenzPunkt != null)                   // this function gets called in the constructorchain before _comboboxHoehenReferenzPunkt gets set
                    {
                        // The key is compared case-insensitively; "oben" selects the
                        // EINFUEGEREFPUNKTUNTEN resource and any other key selects
                        // EINFUEGEREFPUNKTOBEN.
                        if (string.Compare(_comboboxHoehenReferenzPunkt.SelectedItem.Key, "oben", true) == 0)
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLECATEGORY_EINFUEGEREFPUNKTUNTEN);
                        else
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLECATEGORY_EINFUEGEREFPUNKTOBEN);
                    }
                    break;
                case FIELD_ID.KOMMENTAR:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLECATEGORY_KOMMENTAR);
                    break;
            }
            return res;
        }
        /// <summary>
        /// Maps the four long-part datatypes to their icons; any other datatype yields null,
        /// leaving the row without an image.
        /// </summary>
        private ImageSource GetImage(CONNEXTRAATTR_DATATYPE_ENUM type)
        {
            ImageSource res = null;
            switch (type)
            {
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_LGT_SOCKEL:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLECATEGORY_SOCKELLEISTE);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_LGT_ARBEITSPLATTE:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLECATEGORY_ARBEITSPLATTE);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_LGT_LICHTLEISTE:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLECATEGORY_LICHTLEISTE);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_LGT_KRANZLEISTE:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLECATEGORY_KRANZLEISTE);
                    break;
            }
            return res;
        }
        #endregion

        #region combobox
        /// <summary>
        /// Combo rows are supported only for FIELD_ID ids on an attribute value; anything else
        /// throws NotSupportedException.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            var articleCategory = type as FIELD_ID?;
            if (!articleCategory.HasValue || !(fields is IArticlecategoryAttrValue))
            {
                throw new NotSupportedException();
            }
            return GetComboBoxValue((IArticlecategoryAttrValue)fields, articleCategory.Value);
        }
        private object GetComboBoxValue(IArticlecategoryAttrValue value, FIELD_ID type)
        {
            object res = null;
            switch (type)
            {
                case FIELD_ID.HOEHENREFERENZPUNKT:
                    // Returns the raw stored text, which for the height reference holds the Key of
                    // the chosen entry.
                    res = value.Value;
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// Accepts the same combinations as the combo getter and throws NotSupportedException for
        /// all others.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            var articleCategory = type as FIELD_ID?;
            if (!articleCategory.HasValue || !(fields is IArticlecategoryAttrValue))
            {
                throw new NotSupportedException();
            }
            SetComboBoxValue((IArticlecategoryAttrValue)fields, articleCategory.Value, newValue);
        }

        private void SetComboBoxValue(IArticlecategoryAttrValue value, FIELD_ID type, DataListElement newValue)
        {
            switch (type)
            {
                case FIELD_ID.HOEHENREFERENZPUNKT:
                    // The entry's Key is stored, not its translated Name, so the saved value does
                    // not depend on the display language.
                    value.Value = newValue.Key;
                    if (_comboboxHoehenReferenzPunkt != null)       // this function gets called in the constructorchain before _comboboxHoehenReferenzPunkt gets set
                    {
                        _comboboxHoehenReferenzPunkt.Image = null;        // force image to get resolved again
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion

        #endregion
    }
}
