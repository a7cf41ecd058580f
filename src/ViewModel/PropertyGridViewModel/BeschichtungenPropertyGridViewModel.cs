/*
 * Shows one surface coating record from the database as a grouped, editable property grid, and
 * writes edits back to that record. FillPropertyGrid loads the record into _surf, refreshes the
 * render preview and then calls CreateProperies. CreateProperies builds the groups, each row keyed
 * by a FIELD_ID value. The generic Get/Set overrides check that the data is an ISurface and the
 * key is a FIELD_ID, then pass it to private switches that map each id onto surface properties.
 * SaveData, SaveAs and the static DeleteData then persist, copy or remove the record together with
 * its article XML data.
 */
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using WPFFramework.Services;
using WPFFramework;
using WPFFramework.ViewModel;
using WPFFramework.HelperClassen;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using imos.MVVMHelper;
using EnumShare;
using ElementManagerControl.HelperClassen;
using imos.Data.Services.Data;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Linq;
using ElementManagerControl.Services.Message;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// ViewModel for the PropertyGrid, which displays the daten of a beschichtung
    /// </summary>
    public class BeschichtungenPropertyGridViewModel : RenderDataPropertyGridViewModel
    {
        /// <summary>
        /// Resolved once in the constructor; FillGroupProperty_MachineData reads the cutting-class
        /// and coating-type lists from it.
        /// </summary>
        private IimosDataList _dataList;
        private IimosFavoriteList _favouriteList;

        /// <summary>
        /// The surface being edited, shared by every group builder and field accessor. It is
        /// created lazily by LoadSurfaceData or GetMainDataBaseItem and reused on later loads
        /// instead of being replaced.
        /// </summary>
        protected Surface _surf;
        /// <summary>
        /// Kept so the price row can be reached after the grid is built; its visibility follows
        /// IsGuiEmPriceVisible.
        /// </summary>
        private BasePropertyViewModel _prop_Cost;
        private BasePropertyViewModel _prop_CFactor;
        /// <summary>
        /// Held after FillGroupProperty_CommercialInformation so SetCheckBoxValue can enable or
        /// disable the material combo when the "create parts" flag changes.
        /// </summary>
        private FavoriteComboBoxPropertyViewModel _vPartMatComboBox;
        /// <summary>
        /// Remembers the favorite combo whose button last started a navigation request in
        /// comboBoxPropertyViewModel_OnButtonClick.
        /// </summary>
        private FavoriteComboBoxPropertyViewModel _currentFavorite;
        /// <summary>
        /// Set only when the XML interface feature is licensed, and otherwise left as it was.
        /// SaveData and SaveAs persist it only when it is non-null.
        /// </summary>
        private ArticleXmlItemGroupPropertyViewModel _articleXmlGroup;

        /// <summary>
        /// Types for initiating each field of a Surface
        /// </summary>
        private enum FIELD_ID
        {
            /// <summary>
            /// Every grid row is created with one of these ids, and every Get/Set switch below
            /// branches on it. An id missing from a switch falls to that switch's default branch,
            /// which returns an empty string, false, null or 0, or ignores the write.
            /// </summary>
            DICKE,
            DICKE_EINKAUF,
            AUFMASS_X,
            AUFMASS_Y,
            FARBPRINZIP,
            KOSTEN,
            KALKULATIONSFAKTOR,
            BEZEICHNUNG1,
            BEZEICHNUNG2,
            HERSTELLER,
            BESTELLNUMMER,
            KOMMENTAR,
            KATEGORIE,
            CREATVPART,
            VPART_MAT,
            ZERSPANBARKEIT,
            MASERUNG,
            BESCHICHTUNGSTYP,
            ENABLEWORKFLOW
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public BeschichtungenPropertyGridViewModel()
        {
            // get datalists
            ServiceLocator.TryResolve<IimosDataList>(out _dataList);
            // TryResolve is used, so a missing service does not throw here.
            ServiceLocator.TryResolve<IimosFavoriteList>(out _favouriteList);
        }

        /// <summary>
        /// Initialize the ViewModel
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Deinitialize the ViewModel
        /// </summary>
        protected override void Deinitialize()
        {
            base.Deinitialize();
        }

        /// <summary>
        /// Adds Texts to the PropertyGrid Field Headers
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetFieldDefinitionDictionary()
        {
            // Maps database column names to translated header texts, built fresh on each call. The
            // keys match surface fields; for example, "THK" is the thickness and "CPLUSV_Y" the y
            // allowance.
            return new Dictionary<string, string>
            {
                { "SURFCAT", Translate(6904, "Kategorie") },
                { "RENDER_PRZ", Translate(9358, "Farbprinzip") },
                { "GRAIN", Translate(9379, "Maserung") },
                { "BESTELLUNG", Translate(9361, "Bestellnummer") },
                { "TEXT", Translate(9359, "Bezeichnung 1") },
                { "ORDERID", Translate(9360, "Bezeichnung 2") },
                { "CREATVPART", Translate(7966, "Bauteile in der Stückliste erzeugen") },
                { "VPART_MAT", Translate(7967, "Material") },
                { "PRODUCER", Translate(10281, "Anbieter") },
                { "COST", Translate(19715, "Preis [€/ m²]")},
                { "CFACTOR", Translate(9365, "Kalkulationsfaktor") },
                { "COMMENT", Translate(9362, "Kommentar") },
                { "THK", Translate(9368, "Dicke") },
                { "THK_ORD", Translate(9369, "Dicke Einkauf") },
                { "CPLUSV", Translate(9375, "Aufmaß x") },
                { "CPLUSV_Y", Translate(9376, "Aufmaß y") },
                { "CLASS_CUT", Translate(9370, "Zerspanbarkeit") },
                { "SURF_TYPE", Translate(9372, "Beschichtungsindex") }
            };
        }

        /// <summary>
        /// Fill data in the propertygrid
        /// </summary>
        /// <param name="name">Name of Database item to be read</param>
        public override void FillPropertyGrid(string name)
        {
            // load data
            LoadSurfaceData(name);

            // Name is taken only when a surface exists; LoadSurfaceData always leaves one, because
            // it creates _surf if needed.
            if (_surf != null) { Name = _surf.Name; }

            // render material image
            if (Image1 != null) { Image1 = null; }
            // The preview comes from the render data that LoadSurfaceData just loaded from the
            // surface's colour principle, so this must run after the load.
            Image1 = GetRenderMatImage();

            // color scheme
            Image2 = null;

            // Built last, so every row reads values from the freshly read surface.
            CreateProperies();
        }

        public void CreateProperies()
        {
            // create and fill the ViewModel collection with the groups
            ObservableCollection<BasePropertyViewModel> collection = new ObservableCollection<BasePropertyViewModel>();

            // tab "Grundeinstellungen" with its fields
            GroupPropertyViewModel group1 = FillDefaultSettings();
            // The four fixed groups are always added in this order, each with its own icon.
            group1.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
            collection.Add(group1);

            // tab "Kaufmännische Informationen" with its fields
            GroupPropertyViewModel group2 = FillGroupProperty_CommercialInformation();
            group2.Icon= ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_CALCULATION);
            collection.Add(group2);

            // tab "Abmessungen" with its fields
            GroupPropertyViewModel group3 = FillGroupProperty_SurfaceSize();
            group3.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPSURFACEDIMENSION_16);
            collection.Add(group3);

            // tab "Maschinendaten" with its fields
            GroupPropertyViewModel group4 = FillGroupProperty_MachineData();
            group4.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPMACHININGINFORMATION_16);
            collection.Add(group4);

            // artikel-xml
            if (DongleHelperClass.FeatureIdExistsEx(HardlockFeatureId.XML_INTERFACES, HardLockCheckFags.HLCF_CHECK_PERMANENT))
            {
                // The article XML group is keyed by the surface name. It is added only if the
                // permanent hardlock feature check passes.
                _articleXmlGroup = FillGroupProperty_ArticleXml();
                collection.Add(_articleXmlGroup);
            }

            // set dependencies
            AddDbUsedByGroup(collection, _surf);

            // DestroyProperties runs while Properties still holds the previous collection; the new
            // one is assigned only afterwards, followed by change notifications for Properties and
            // PropertyGridVisible.
            DestroyProperties();
            // view the filled collection
            this.Properties = collection;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// Fills the property collection with data for Header Data (Stammdaten)
        /// </summary>
        public GroupPropertyViewModel FillDefaultSettings()
        {
            GroupPropertyViewModel content = new GroupPropertyViewModel();
            content.Label = Translate(19713, "Grundeinstellungen");
            content.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS);

            if (_surf != null)
            {
                // Category and colour principle are editable combos backed by favorite lists, so
                // the user can type a value or pick a stored favorite.
                content.Properties.Add(CreateFavoriteEditableComboBox(6904, "Kategorie", FIELD_ID.KATEGORIE, _surf, FavoriteListType.HEADCATEGORIES));
                content.Properties.Add(CreateFavoriteEditableComboBox(9358, "Farbprinzip", FIELD_ID.FARBPRINZIP, _surf, FavoriteListType.HEADMAT_COLOURPRINCIPLE));
                content.Properties.Add(CreateCheckBox(9379, "Maserung", FIELD_ID.MASERUNG, _surf));
                // Each group ends with an EmptyPropertyViewModel entry. With no surface loaded,
                // the group keeps only its label and image.
                content.Properties.Add(new EmptyPropertyViewModel());
            }

            return content;
        }

        /// <summary>
        /// Fills the property collection with data for commercial informations
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_CommercialInformation()
        {
            GroupPropertyViewModel contentBauteilInformationen = new GroupPropertyViewModel();
            contentBauteilInformationen.Label = Translate(19714, "Kaufmännische Informationen");
            contentBauteilInformationen.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_COMMERCIAL_INFORMATION);

            if (_surf != null)
            {
                contentBauteilInformationen.Properties.Add(CreateTextBox(9361, "Bestellnummer", FIELD_ID.BESTELLNUMMER, _surf));
                contentBauteilInformationen.Properties.Add(CreateTextBox(9359, "Bezeichnung 1", FIELD_ID.BEZEICHNUNG1, _surf));
                contentBauteilInformationen.Properties.Add(CreateTextBox(9360, "Bezeichnung 2", FIELD_ID.BEZEICHNUNG2, _surf));
                contentBauteilInformationen.Properties.Add(CreateCheckBox(7966, "Bauteile in der Stückliste erzeugen", FIELD_ID.CREATVPART, _surf));
                // The material combo starts enabled only if "create parts in the bill of
                // materials" is already set on the surface.
                _vPartMatComboBox = CreateFavoriteEditableComboBox(7967, "Material", FIELD_ID.VPART_MAT, _surf, FavoriteListType.MATERIAL);
                _vPartMatComboBox.Enabled = GetCheckBoxValue(_surf, FIELD_ID.CREATVPART);
                contentBauteilInformationen.Properties.Add(_vPartMatComboBox);
                contentBauteilInformationen.Properties.Add(CreateTextBox(10281, "Anbieter", FIELD_ID.HERSTELLER, _surf));
                _prop_Cost = CreateNumVarTextBox(19715, "Preis [€/ m²]", FIELD_ID.KOSTEN, _surf, NumBasePropertyViewModel.CONV_TYPE.NONE);
                // Price and calculation factor rows are created always, but shown only when
                // IsGuiEmPriceVisible is true.
                _prop_Cost.IsVisible = IsGuiEmPriceVisible;
                contentBauteilInformationen.Properties.Add(_prop_Cost);
                _prop_CFactor = CreateNumVarTextBox(9365, "Kalkulationsfaktor", FIELD_ID.KALKULATIONSFAKTOR, _surf, NumBasePropertyViewModel.CONV_TYPE.NONE);
                _prop_CFactor.IsVisible = IsGuiEmPriceVisible;
                contentBauteilInformationen.Properties.Add(_prop_CFactor);
                contentBauteilInformationen.Properties.Add(CreateTextBox(9362, "Kommentar", FIELD_ID.KOMMENTAR, _surf));
                contentBauteilInformationen.Properties.Add(new EmptyPropertyViewModel());
            }

            return contentBauteilInformationen;
        }

        /// <summary>
        /// Fills the property collection with data for surface size
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_SurfaceSize()
        {
            GroupPropertyViewModel contentAbmessungen = new GroupPropertyViewModel();
            contentAbmessungen.Label = Translate(7584, "Abmessungen");
            contentAbmessungen.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_VORG);

            if (_surf != null)
            {
                // Both thickness fields are numeric with length conversion and are backed by a
                // float plus a string companion on the surface.
                contentAbmessungen.Properties.Add(CreateNumVarTextBox(9368, "Dicke", FIELD_ID.DICKE, _surf, NumBasePropertyViewModel.CONV_TYPE.LENGTH));
                contentAbmessungen.Properties.Add(CreateNumVarTextBox(9369, "Dicke Einkauf", FIELD_ID.DICKE_EINKAUF, _surf, NumBasePropertyViewModel.CONV_TYPE.LENGTH));
                // The x and y allowances are read and written through GetAufmassX/Y and
                // SetAufmassX/Y rather than raw columns, because y is stored as an offset from x.
                contentAbmessungen.Properties.Add(CreateNumTextBox(9375, "Aufmaß x", FIELD_ID.AUFMASS_X, _surf, NumBasePropertyViewModel.CONV_TYPE.LENGTH));
                contentAbmessungen.Properties.Add(CreateNumTextBox(9376, "Aufmaß y", FIELD_ID.AUFMASS_Y, _surf, NumBasePropertyViewModel.CONV_TYPE.LENGTH));
                contentAbmessungen.Properties.Add(new EmptyPropertyViewModel());
            }

            return contentAbmessungen;
        }

        /// <summary>
        /// Fills the property collection with data for machine data
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_MachineData()
        {
            GroupPropertyViewModel contentMaschinendaten = new GroupPropertyViewModel();
            contentMaschinendaten.Label = Translate(9811, "Maschinendaten");
            contentMaschinendaten.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_MASCHINENDATEN);

            if (_surf != null)
            {
                // Cutting class and coating index pick from fixed data lists rather than
                // favorites; the chosen element is written back by SetComboBoxValue.
                contentMaschinendaten.Properties.Add(CreateComboBox(9370, "Zerspanbarkeit", FIELD_ID.ZERSPANBARKEIT, _surf, _dataList.GetList(IMOSDATALIST_TYPE.ZERSPANBARKEIT)));
                contentMaschinendaten.Properties.Add(CreateComboBox(9372, "Beschichtungsindex", FIELD_ID.BESCHICHTUNGSTYP, _surf, _dataList.GetList(IMOSDATALIST_TYPE.BELAG_BESCHICHTUNG_TYP)));
                contentMaschinendaten.Properties.Add(CreateCheckBox(18551, "Im Workflow berücksichtigen", FIELD_ID.ENABLEWORKFLOW, _surf));
                contentMaschinendaten.Properties.Add(new EmptyPropertyViewModel());
            }

            return contentMaschinendaten;
        }

        /// <summary>
        /// Fills the property collection with data for article xml
        /// </summary>
        public ArticleXmlItemGroupPropertyViewModel FillGroupProperty_ArticleXml()
        {
            // Uses _surf.Name directly, so this is called only after a surface has been loaded.
            return new ArticleXmlItemGroupPropertyViewModel(IMOSVARIABLELIST_TYPE.CORT_TAB, _surf.Name);
        }

        /// <summary>
        /// Determines wether the data has been changed
        /// </summary>
        /// <returns>Object, that specifies the changed status</returns>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags status = ContentBaseItemViewModel.StatusFlags.NONE;

            // System records (Sys == true) are reported as write-protected; every other state
            // returns NONE.
            if (_surf != null && _surf.Sys == true)
            {
                status |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }

            return status;
        }

        /// <summary>
        /// Save the changed data in the database
        /// </summary>
        public void SaveData()
        {
            if (_surf != null)
            {
                // Writes the edited fields back under the current name; the article XML group is
                // saved afterwards only if it exists.
                _surf.Update();
            }

            if (_articleXmlGroup != null)
            {
                _articleXmlGroup.SaveData();
            }
        }

        /// <summary>
        /// Save the data with a new name
        /// </summary>
        /// <param name="newname">New name for database</param>
        public void SaveAs(string newname)
        {
            if (_surf != null)
            {
                // Renaming the in-memory surface before Insert means that, after SaveAs, this view
                // model goes on editing the new record rather than the old one.
                _surf.Name = newname;
                _surf.Insert();
            }

            if (_articleXmlGroup != null)
            {
                _articleXmlGroup.SaveAs(newname);
            }
        }

        /// <summary>
        /// Deletes a coating from the database
        /// </summary>
        /// <param name="sqlConnect">database connection</param>
        /// <param name="name">Name of the item deleted from the database</param>
        /// <param name="temporary">deletes from the database or only favorite list</param>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            // delete data if not only temporary
            if (!string.IsNullOrEmpty(name))
            {
                // The database row is removed only for a non-empty name. The favorite removal and
                // the article XML delete below run regardless.
                Surface.Delete(sqlConnect, name, temporary);
            }

            // delete the favorite from the list of favorites
            if (ServiceLocator.TryResolve<IimosFavoriteList>(out IimosFavoriteList favoriteList))
            {
                // Removal uses the HEADMATERIALS favorite list and is skipped silently if no
                // favorite-list service is registered.
                favoriteList.RemoveFavourite(FavoriteListType.HEADMATERIALS, name);
            }
            
            // Deletes the article XML attributes stored under the CORT_TAB list type for this
            // name.
            new ArticleXmlItemAttrData().Delete((int)IMOSVARIABLELIST_TYPE.CORT_TAB, name);
        }

        /// <summary>
        /// Returns the current edited ImosData, used for showing dependencies
        /// </summary>
        /// <returns>Surface, that is being edited</returns>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_surf == null)
            {
                // With nothing loaded, an empty surface is created and cached in _surf, so the
                // dependency view always gets an object. A later LoadSurfaceData reuses this
                // instance.
                _surf = new Surface(_sqlConnect);
                _surf.ReadEmptyFields();
            }

            return _surf;
        }

        /// <summary>
        /// Loads the selected surface
        /// </summary>
        /// <param name="surfName">name of surface to be loaded</param>
        public virtual void LoadSurfaceData(string surfName)
        {
            if (_surf == null)
            {
                _surf = new Surface(_sqlConnect);
            }

            // Read overwrites all fields of the reused instance with the named record.
            _surf.Read(surfName);

            // Render data is keyed by the surface's colour principle; GetRenderMatImage depends on
            // it having been loaded.
            LoadRenderData(_surf.Render_Prz);
        }

        //Set and Get Fields of a surface
        #region Set/Get-Methods


        /// <summary>
        /// Returns the value of a string field
        /// </summary>
        /// <param name="fields">object, containing the data</param>
        /// <param name="type">identifier of the field</param>
        /// <returns>string value, that was received</returns>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            // Each generic override is the bridge from the base grid: the key must be a FIELD_ID
            // and the data an ISurface, or NotSupportedException is thrown.
            if (!(type is FIELD_ID id) || !(fields is ISurface))
                throw new NotSupportedException();

            return GetStringValue((ISurface)fields, id);
        }

        /// <summary>
        /// Returns the value of a string field of a surface
        /// </summary>
        /// <param name="surf">surface, containing the data</param>
        /// <param name="type">identifier of the field</param>
        /// <returns>string value, that was received</returns>
        private string GetStringValue(ISurface surf, FIELD_ID type)
        {
            // Ids without a string representation return string.Empty, not null.
            string result = string.Empty;

            switch (type)
            {
                case FIELD_ID.KOSTEN:
                    // Cost and factor keep a float and a string companion (Cost/SCost); the
                    // converter receives both, together with a precision argument that differs
                    // between the two.
                    result = DataFieldConverter.ConvertToString(surf.Cost, 4u, surf.SCost);
                    break;
                case FIELD_ID.KALKULATIONSFAKTOR:
                    result = DataFieldConverter.ConvertToString(surf.CFactor, 2u, surf.SCFactor);
                    break;
                case FIELD_ID.DICKE:
                    result = DataFieldConverter.ConvertToString(surf.Thk, surf.SThk);
                    break;
                case FIELD_ID.DICKE_EINKAUF:
                    result = DataFieldConverter.ConvertToString(surf.Thk_Ord, surf.SThk_Ord);
                    break;
                case FIELD_ID.AUFMASS_X:
                    // Only the float is passed here, so when the surface's CPlusF flag is 0 both
                    // allowances display as 0, whatever CPlusV holds.
                    result = DataFieldConverter.ConvertToString(GetAufmassX(surf));
                    break;
                case FIELD_ID.AUFMASS_Y:
                    result = DataFieldConverter.ConvertToString(GetAufmassY(surf));
                    break;
                case FIELD_ID.BEZEICHNUNG1:
                    result = surf.Text;
                    break;
                case FIELD_ID.BEZEICHNUNG2:
                    result = surf.OrderId;
                    break;
                case FIELD_ID.HERSTELLER:
                    result = surf.Producer;
                    break;
                case FIELD_ID.BESTELLNUMMER:
                    result = surf.Bestellung;
                    break;
                case FIELD_ID.KOMMENTAR:
                    result = surf.Comment;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns the maximum editable length of a string field
        /// </summary>
        /// <param name="fields">object, containing the data</param>
        /// <param name="type">identifier of the field</param>
        /// <returns>length, that was received</returns>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            if (!(type is FIELD_ID id) || !(fields is ISurface))
                throw new NotSupportedException();

            return GetStringLength((ISurface)fields, id);
        }

        /// <summary>
        /// Returns the maximum editable length of a string field of a surface
        /// </summary>
        /// <param name="surf">surface, containing the data</param>
        /// <param name="type">identifier of the field</param>
        /// <returns>length, that was received</returns>
        private int GetStringLength(ISurface surf, FIELD_ID type)
        {
            int resSqlLength;
            switch (type)
            {
                case FIELD_ID.KOSTEN:
                    // Length limits come from the database column size of the backing field. For
                    // numeric fields this is the size of the string companion, so the limits
                    // follow the schema.
                    resSqlLength = surf.GetFieldInfo(nameof(surf.SCost)).ColumnSize;
                    break;
                case FIELD_ID.KALKULATIONSFAKTOR:
                    resSqlLength = surf.GetFieldInfo(nameof(surf.SCFactor)).ColumnSize;
                    break;
                case FIELD_ID.DICKE:
                    resSqlLength = surf.GetFieldInfo(nameof(surf.SThk)).ColumnSize;
                    break;
                case FIELD_ID.DICKE_EINKAUF:
                    resSqlLength = surf.GetFieldInfo(nameof(surf.SThk_Ord)).ColumnSize;
                    break;
                case FIELD_ID.BEZEICHNUNG1:
                    resSqlLength = surf.GetFieldInfo(nameof(surf.Text)).ColumnSize;
                    break;
                case FIELD_ID.BEZEICHNUNG2:
                    resSqlLength = surf.GetFieldInfo(nameof(surf.OrderId)).ColumnSize;
                    break;
                case FIELD_ID.HERSTELLER:
                    resSqlLength = surf.GetFieldInfo(nameof(surf.Producer)).ColumnSize;
                    break;
                case FIELD_ID.BESTELLNUMMER:
                    resSqlLength = surf.GetFieldInfo(nameof(surf.Bestellung)).ColumnSize;
                    break;
                case FIELD_ID.KOMMENTAR:
                    resSqlLength = surf.GetFieldInfo(nameof(surf.Comment)).ColumnSize;
                    break;
                // The allowance fields have no backing string column and report 0.
                case FIELD_ID.AUFMASS_X:
                case FIELD_ID.AUFMASS_Y:
                    resSqlLength = 0;
                    break;
                case FIELD_ID.KATEGORIE:
                    resSqlLength = surf.GetFieldInfo(nameof(surf.SurfCat)).ColumnSize;
                    break;
                case FIELD_ID.FARBPRINZIP:
                    resSqlLength = surf.GetFieldInfo(nameof(surf.Render_Prz)).ColumnSize;
                    break;
                case FIELD_ID.VPART_MAT:
                    resSqlLength = surf.GetFieldInfo(nameof(surf.VPart_Mat)).ColumnSize;
                    break;
                default:
                    // Unlisted ids log a warning and report 0 instead of throwing.
                    imosLogging.Log(CoderE.RESSOURCE_CHECK, SeverityE.WARNING, $"{nameof(BeschichtungenPropertyGridViewModel)}.{nameof(GetStringLength)}(ISurface, FIELD_ID): type {type} not implemented, res == 0");
                    resSqlLength = 0;
                    break;
            }

            return resSqlLength;
        }

        /// <summary>
        /// Returns the value of a boolean field
        /// </summary>
        /// <param name="fields">object, containing the data</param>
        /// <param name="type">identifier of the field</param>
        /// <returns>boolean value, that was received</returns>
        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            if (!(type is FIELD_ID id) || !(fields is ISurface))
                throw new NotSupportedException();

            return GetCheckBoxValue((ISurface)fields, id);
        }

        /// <summary>
        /// Returns the value of a boolean field of a surface
        /// </summary>
        /// <param name="surf">surface, containing the data</param>
        /// <param name="type">identifier of the field</param>
        /// <returns>boolean value, that was received</returns>
        private bool GetCheckBoxValue(ISurface surf, FIELD_ID type)
        {
            // Checkbox ids not handled below read as false.
            bool result = false;

            switch (type)
            {
                case FIELD_ID.CREATVPART:
                    // CreateVPart and Grain are stored as integers; any nonzero value counts as
                    // checked. EnableWorkflow is already a bool.
                    result = surf.CreateVPart != 0;
                    break;
                case FIELD_ID.MASERUNG:
                    result = surf.Grain != 0;
                    break;
                case FIELD_ID.ENABLEWORKFLOW:
                    result = surf.EnableWorkflow;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns the value of a combobox field
        /// </summary>
        /// <param name="fields">object, containing the data</param>
        /// <param name="type">identifier of the field</param>
        /// <returns>string, containing the combobox value, that was received</returns>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            if (!(type is FIELD_ID id) || !(fields is ISurface))
                throw new NotSupportedException();

            return GetComboBoxValue((ISurface)fields, id);
        }

        /// <summary>
        /// Returns the value of a combobox field of a surface
        /// </summary>
        /// <param name="surf">surface, containing the data</param>
        /// <param name="type">identifier of the field</param>
        /// <returns>string, containing the combobox value, that was received</returns>
        private object GetComboBoxValue(ISurface surf, FIELD_ID type)
        {
            // Returns the raw stored value as object; ids that are not combos yield null.
            object result = null;

            switch (type)
            {
                case FIELD_ID.ZERSPANBARKEIT:
                    result = surf.Class_Cut;
                    break;
                case FIELD_ID.FARBPRINZIP:
                    result = surf.Render_Prz;
                    break;
                case FIELD_ID.KATEGORIE:
                    result = surf.SurfCat;
                    break;
                case FIELD_ID.VPART_MAT:
                    result = surf.VPart_Mat;
                    break;
                // The coating index is read as Surf_Type, which SetComboBoxValue fills from the
                // list element's Index rather than its Key.
                case FIELD_ID.BESCHICHTUNGSTYP:
                    result = surf.Surf_Type;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns the image source for a specific field
        /// </summary>
        /// <param name="fields">object, containing the data</param>
        /// <param name="type">identifier of the field</param>
        /// <returns>ImageSource, containing the image, that was received</returns>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            if (!(type is FIELD_ID id) || !(fields is ISurface))
                throw new NotSupportedException();

            return GetImage((ISurface)fields, id);
        }

        /// <summary>
        /// Returns the image source for a specific field of a surface
        /// </summary>
        /// <param name="material">surface, containing the data</param>
        /// <param name="type">identifier of the field</param>
        /// <returns>ImageSource, containing the image, that was received</returns>
        private ImageSource GetImage(ISurface material, FIELD_ID type)
        {
            // Each field gets its own help image from the constant resources; unlisted ids return
            // null.
            ImageSource source = null;

            switch (type)
            {
                case FIELD_ID.DICKE:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_GEOMETRIE_DICKE);
                    break;
                case FIELD_ID.DICKE_EINKAUF:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_GEOMETRIE_DICKEEINKAUF);
                    break;
                case FIELD_ID.AUFMASS_X:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_GEOMETRIE_AUFMASS_X);
                    break;
                case FIELD_ID.AUFMASS_Y:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_GEOMETRIE_AUFMASS_Y);
                    break;
                case FIELD_ID.KOSTEN:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_KALKULATION_KOSTEN);
                    break;
                case FIELD_ID.KALKULATIONSFAKTOR:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_KALKULATION_KFAKTOR);
                    break;
                case FIELD_ID.KATEGORIE:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_MAT_KATEGORIE);
                    break;
                case FIELD_ID.FARBPRINZIP:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_RENDER_FARBEN);
                    break;
                case FIELD_ID.CREATVPART:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_GEOMETRIE_BTINSTUECKLISTE);
                    break;
                case FIELD_ID.VPART_MAT:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_GEOMETRIE_MATERIAL);
                    break;
                case FIELD_ID.BEZEICHNUNG1:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_STUECKLISTENINFO_BEZ1);
                    break;
                case FIELD_ID.BEZEICHNUNG2:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_STUECKLISTENINFO_BEZ2);
                    break;
                case FIELD_ID.HERSTELLER:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_STUECKLISTENINFO_HERSTELLER);
                    break;
                case FIELD_ID.BESTELLNUMMER:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_STUECKLISTENINFO_BESTELLNR);
                    break;
                case FIELD_ID.KOMMENTAR:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_STUECKLISTENINFO_KOMMENTAR);
                    break;
                case FIELD_ID.ZERSPANBARKEIT:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_MASCHDATEN_ZERSP);
                    break;
                case FIELD_ID.BESCHICHTUNGSTYP:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_MASCHDATENSONSTIGES);
                    break;
                case FIELD_ID.MASERUNG:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_MASCHDATEN_MASERUNG);
                    break;
                // The workflow checkbox reuses the machine-data group icon.
                case FIELD_ID.ENABLEWORKFLOW:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_MASCHINENDATEN);
                    break;
                default:
                    break;
            }

            return source;
        }

        /// <summary>
        /// Returns the label for a specific field
        /// </summary>
        /// <param name="fields">object, containing the data</param>
        /// <param name="type">identifier of the field</param>
        /// <returns>label of the field, that was received</returns>
        protected override string GetFieldText<T>(IimosData fields, T type)
        {
            if (!(type is FIELD_ID id) || !(fields is ISurface))
                throw new NotSupportedException();

            return GetFieldText((ISurface)fields, id);
        }

        /// <summary>
        /// Returns the label for a specific field of a surface
        /// </summary>
        /// <param name="material">surface, containing the data</param>
        /// <param name="type">identifier of the field</param>
        /// <returns>label of the field, that was received</returns>
        private string GetFieldText(ISurface material, FIELD_ID type)
        {
            // Row labels use translation ids separate from the header texts in
            // GetFieldDefinitionDictionary; unlisted ids return null.
            string resValue;
            switch (type)
            {
                case FIELD_ID.BEZEICHNUNG1:
                    resValue = Translate(10430, "Bezeichnung 1");
                    break;
                case FIELD_ID.BEZEICHNUNG2:
                    resValue = Translate(10431, "Bezeichnung 2");
                    break;
                case FIELD_ID.BESTELLNUMMER:
                    resValue = Translate(10432, "Bestellnummer");
                    break;
                case FIELD_ID.KOMMENTAR:
                    resValue = Translate(10433, "Kommentar");
                    break;
                case FIELD_ID.CREATVPART:
                    resValue = Translate(10479, "Bautile inder Stückliste");
                    break;
                case FIELD_ID.DICKE:
                    resValue = Translate(10469, "Dicke");
                    break;
                case FIELD_ID.DICKE_EINKAUF:
                    resValue = Translate(10470, "Dicke Einkauf");
                    break;
                case FIELD_ID.AUFMASS_X:
                    resValue = Translate(10472, "Aufmass");
                    break;
                case FIELD_ID.AUFMASS_Y:
                    resValue = Translate(10473, "Aufmass y");
                    break;
                case FIELD_ID.VPART_MAT:
                    resValue = Translate(10480, "Material in Stückliste");
                    break;
                case FIELD_ID.FARBPRINZIP:
                    resValue = Translate(10436, "Farbprinzip");
                    break;
                case FIELD_ID.KOSTEN:
                    resValue = Translate(10434, "Kosten");
                    break;
                case FIELD_ID.KALKULATIONSFAKTOR:
                    resValue = Translate(10435, "Kalkulationsfaktor");
                    break;
                case FIELD_ID.ZERSPANBARKEIT:
                    resValue = Translate(10474, "Zerspanbarkeit");
                    break;
                case FIELD_ID.BESCHICHTUNGSTYP:
                    resValue = Translate(10475, "Beschichtungsindex");
                    break;
                case FIELD_ID.MASERUNG:
                    resValue = Translate(10476, "Maserung");
                    break;
                case FIELD_ID.ENABLEWORKFLOW:
                    resValue = Translate(18551, "Im Workflow berücksichtigen");
                    break;
                default:
                    resValue = null;
                    break;
            }

            return resValue;
        }


        //Setting
        //----------------------------------

        /// <summary>
        /// Sets the value of a string field
        /// </summary>
        /// <param name="fields">object, containing the data</param>
        /// <param name="type">identifier of the field</param>
        /// <param name="newValue">value to be set</param>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            // Same type gate as the getters: a non-FIELD_ID key or non-surface data throws
            // NotSupportedException.
            if (!(type is FIELD_ID id) || !(fields is ISurface))
                throw new NotSupportedException();

            SetStringValue((ISurface)fields, id, newValue);
        }

        /// <summary>
        /// Sets the value of a string field of a surface
        /// </summary>
        /// <param name="surf">surface, containing the data</param>
        /// <param name="type">identifier of the field</param>
        /// <param name="newValue">value to be set</param>
        private void SetStringValue(ISurface surf, FIELD_ID type, string newValue)
        {
            // Shared by both allowance cases, which parse with the invariant culture. If parsing
            // fails, the write is dropped and the stored value is left unchanged.
            float temp;
            switch (type)
            {
                case FIELD_ID.DICKE:
                    // The converter parses the text and sets both the float and the string
                    // companion through the two callbacks.
                    DataFieldConverter.ConvertFloatFromString(newValue, f => surf.Thk = f, s => surf.SThk = s);
                    break;
                case FIELD_ID.DICKE_EINKAUF:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => surf.Thk_Ord = f, s => surf.SThk_Ord = s);
                    break;
                case FIELD_ID.AUFMASS_X:
                    if (TryParseInvariantCulture(newValue, out temp))
                    {
                        SetAufmassX(surf, temp);
                    }
                    break;
                case FIELD_ID.AUFMASS_Y:
                    if (TryParseInvariantCulture(newValue, out temp))
                    {
                        SetAufmassY(surf, temp);
                    }
                    break;
                case FIELD_ID.BEZEICHNUNG1:
                    surf.Text = newValue;
                    break;
                case FIELD_ID.BEZEICHNUNG2:
                    surf.OrderId = newValue;
                    break;
                case FIELD_ID.HERSTELLER:
                    surf.Producer = newValue;
                    break;
                case FIELD_ID.BESTELLNUMMER:
                    surf.Bestellung = newValue;
                    break;
                case FIELD_ID.KOMMENTAR:
                    surf.Comment = newValue;
                    break;
                case FIELD_ID.KOSTEN:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => surf.Cost = f, s => surf.SCost = s);
                    break;
                case FIELD_ID.KALKULATIONSFAKTOR:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => surf.CFactor = f, s => surf.SCFactor = s);
                    break;
                case FIELD_ID.KATEGORIE:
                    surf.SurfCat = newValue;
                    break;
                case FIELD_ID.FARBPRINZIP:
                    // The colour principle is stored before LoadRenderData, because that call
                    // reads surf.Render_Prz. The preview image is then rebuilt so it follows the
                    // new principle.
                    surf.Render_Prz = newValue;
                    LoadRenderData(surf.Render_Prz);
                    if (Image1 != null) { Image1 = null; }
                    Image1 = GetRenderMatImage();
                    break;
                case FIELD_ID.VPART_MAT:
                    surf.VPart_Mat = newValue;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the value of a boolean field
        /// </summary>
        /// <param name="fields">object, containing the data</param>
        /// <param name="type">identifier of the field</param>
        /// <param name="newValue">value to be set</param>
        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            // Checkbox writes arrive here and are routed by FIELD_ID to the surface's integer or
            // bool flags.
            if (!(type is FIELD_ID id) || !(fields is ISurface))
                throw new NotSupportedException();

            SetCheckBoxValue((ISurface)fields, id, newValue);
        }

        /// <summary>
        /// Sets the value of a boolean field of a surface
        /// </summary>
        /// <param name="surf">surface, containing the data</param>
        /// <param name="type">identifier of the field</param>
        /// <param name="newValue">value to be set</param>
        private void SetCheckBoxValue(ISurface surf, FIELD_ID type, bool newValue)
        {
            switch (type)
            {
                case FIELD_ID.MASERUNG:
                    // Checkbox state is stored as 1 or 0 for the integer flags.
                    surf.Grain = newValue ? 1 : 0;
                    break;
                case FIELD_ID.CREATVPART:
                    surf.CreateVPart = newValue ? 1 : 0;
                    // After the flag changes, the material combo's Enabled is re-evaluated from
                    // the field, so material can be chosen only while parts are to be created.
                    if (_vPartMatComboBox != null) { _vPartMatComboBox.Enabled = GetCheckBoxValue(_surf, FIELD_ID.CREATVPART); }
                    break;
                case FIELD_ID.ENABLEWORKFLOW:
                    surf.EnableWorkflow = newValue;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the value of a combobox field
        /// </summary>
        /// <param name="fields">object, containing the data</param>
        /// <param name="type">identifier of the field</param>
        /// <param name="newValue">value to be set</param>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            // Combo writes receive the chosen DataListElement, not a string.
            if (!(type is FIELD_ID id) || !(fields is ISurface))
                throw new NotSupportedException();

            SetComboBoxValue((ISurface)fields, id, newValue);
        }

        /// <summary>
        /// Sets the value of a combobox field of a surface
        /// </summary>
        /// <param name="surf">surface, containing the data</param>
        /// <param name="type">identifier of the field</param>
        /// <param name="newValue">value to be set</param>
        private void SetComboBoxValue(ISurface surf, FIELD_ID type, DataListElement newValue)
        {
            switch (type)
            {
                case FIELD_ID.ZERSPANBARKEIT:
                    // The cutting class stores the element's Key, while the coating index below
                    // stores its Index.
                    surf.Class_Cut = newValue.Key;
                    break;
                case FIELD_ID.BESCHICHTUNGSTYP:
                    // Ids other than these two fall to default and leave the surface unchanged.
                    surf.Surf_Type = newValue.Index;
                    break;
                default:
                    break;
            }
        }
        #endregion


        #region AUFMASS
        /// <summary>
        /// Calculates the Aufmass for the x axis field
        /// </summary>
        protected static float GetAufmassX(ISurface surf)
        {
            // Returns 0 when the surface is null (after logging a severe entry) or when the CPlusF
            // flag is 0, so a cleared flag hides a leftover CPlusV.
            float res = 0.0f;
            if (imosLogging.CheckBool(surf != null, CoderE.RESSOURCE_CHECK, SeverityE.SEVERE, $"{nameof(BeschichtungenPropertyGridViewModel)}.{nameof(GetAufmassX)}(ISurface): surf == null")
                && surf.CPlusF != 0)
            {
                res = GetAufmassX_Internal(surf);
            }

            return res;
        }

        /// <summary>
        /// Raw x allowance, read straight from CPlusV without looking at the CPlusF flag;
        /// HasAufmassX uses this.
        /// </summary>
        internal static float GetAufmassX_Internal(ISurface surf)
        {
            if (surf == null) return 0;
            return surf.CPlusV;
        }

        /// <summary>
        /// Sets the Aufmass for the x axis field
        /// </summary>
        protected static void SetAufmassX(ISurface surf, float value)
        {
            if (imosLogging.CheckBool(surf != null, CoderE.RESSOURCE_CHECK, SeverityE.SEVERE, $"{nameof(BeschichtungenPropertyGridViewModel)}.{nameof(SetAufmassX)}(ISurface, float): surf == null"))
            {
                // The current y is captured first and written back after CPlusV changes, because y
                // is stored as an offset from x. Example: x=3, y=5 is stored as CPlusV=3,
                // CPlusV_Y=2; setting x=4 gives CPlusV=4, CPlusV_Y=1, and y stays 5.
                float y = GetAufmassY(surf);
                surf.CPlusV = value;
                SetAufmassY(surf, y);
            }
        }

        /// <summary>
        /// Determines wether the Aufmass x is 0
        /// </summary>
        protected static bool HasAufmassX(ISurface surf)
        {
            // Uses the raw value, so it can be true even while the CPlusF flag is 0.
            return GetAufmassX_Internal(surf) != 0.0f;
        }

        /// <summary>
        /// Calculates the Aufmass for the y axis field
        /// </summary>
        protected static float GetAufmassY(ISurface surf)
        {
            float res = 0.0f;

            if (imosLogging.CheckBool(surf != null, CoderE.RESSOURCE_CHECK, SeverityE.SEVERE, $"{nameof(BeschichtungenPropertyGridViewModel)}.{nameof(GetAufmassY)}(ISurface): surf == null")
                && surf.CPlusF != 0)
            {
                res = GetAufmassY_Internal(surf);
            }

            return res;
        }

        /// <summary>
        /// The y allowance is the sum of the x value and the stored offset, ignoring the flag.
        /// </summary>
        internal static float GetAufmassY_Internal(ISurface surf)
        {
            if (surf == null) return 0;
            // Example: CPlusV=3 and CPlusV_Y=2 give a y allowance of 5.
            return surf.CPlusV + surf.CPlusV_Y;
        }

        /// <summary>
        /// Sets the Aufmass for the y axis field
        /// </summary>
        protected static void SetAufmassY(ISurface surf, float value)
        {
            if (imosLogging.CheckBool(surf != null, CoderE.RESSOURCE_CHECK, SeverityE.SEVERE, $"{nameof(BeschichtungenPropertyGridViewModel)}.{nameof(SetAufmassY)}(ISurface, float): surf == null"))
            {
                // The offset is stored relative to the current x, then CPlusF becomes 2 if either
                // raw allowance is nonzero and 0 otherwise. Example: if the flag was 0 and x is
                // set to 3, the captured y is 0, so CPlusV_Y=-3 and the flag becomes 2; y still
                // reads as 0.
                surf.CPlusV_Y = value - surf.CPlusV;

                // set cplus flag
                surf.CPlusF = (HasAufmassX(surf) || HasAufmassY(surf)) ? 2 : 0;
            }
        }

        /// <summary>
        /// Determines wether the Aufmass y is 0
        /// </summary>
        protected static bool HasAufmassY(ISurface surf)
        {
            // True when x plus offset is nonzero, regardless of the flag.
            return GetAufmassY_Internal(surf) != 0.0f;
        }

        #endregion
        #region EVENT HANDLER

        /// <summary>
        /// Handles the button next to a combo in one of two ways: navigation to the referenced
        /// item, or the material category dialog for the category combo.
        /// </summary>
        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            // The first branch applies to favorite combos whose favorite type maps to a
            // SelectedObjItemType. If it applies but no message broker is set, nothing happens and
            // the dialog branch is not tried.
            if (sender is FavoriteComboBoxPropertyViewModel favoriteCombo &&
               ElementManagerControl.HelperClassen.HistoryTranslation.GetRight(favoriteCombo.FavoriteType) is SelectedObjItemType selTyp)
            {
                if (_messageBroker != null)
                {
                    string selName = String.Empty;
                    if (!String.IsNullOrEmpty(favoriteCombo.Value)) 
                    {
                        selName = favoriteCombo.Value;
                        // A leading '#' is stripped from values longer than one character; for
                        // example, "#Oak" becomes "Oak", while a lone "#" stays as it is.
                        if ((selName.Length > 1) && (selName[0] == '#'))
                        {
                            selName = selName.Substring(1);
                        }
                    }
                    // Recorded before the message is sent, so the originating combo is known while
                    // navigation is in progress.
                    _currentFavorite = favoriteCombo;
                    // Asks for navigation to the named item of the mapped type; the combo itself
                    // is passed as the history callback handler.
                    NavigateItemMessage msg = new NavigateItemMessage
                    {
                        HistoryTreeCallbackHandler = favoriteCombo,
                        CurrentType = selTyp,
                        FieldId = favoriteCombo.FieldId,
                        FolderItem = selName,
                        NewOne = true
                    };
                    _messageBroker.TryReceive(msg);
                }
            }
            else if (sender is FavoriteComboBoxPropertyViewModel _favComboBox && _favComboBox.FavoriteType == FavoriteListType.HEADCATEGORIES
               && ServiceLocator.TryResolve(out IimosAPIInterface api))
            {
                // The dialog's owner defaults to the dispatcher window, unless the app settings
                // supply a MAIN_WINDOW_HANDLE object.
                IntPtr parentWindow = UIDispatcher.WindowHandle;
                if (_appSettings != null)
                {
                    if (_appSettings.GetSetting("MAIN_WINDOW_HANDLE") is object window)
                    {
                        parentWindow = (IntPtr)window;
                    }
                }
                // Starts the dialog from the selected category name, or an empty string if nothing
                // is selected.
                string surfCat = _favComboBox.SelectedItem != null ? _favComboBox.SelectedItem.Name : string.Empty;
                // The category is passed by ref. Only when the dialog returns true is the edited
                // name selected in the combo.
                if (api.DoMatCatDlg(ref surfCat, parentWindow))
                {
                    _favComboBox.SelectItemByName(surfCat);
                }
            }
        }
        #endregion
    }
}
