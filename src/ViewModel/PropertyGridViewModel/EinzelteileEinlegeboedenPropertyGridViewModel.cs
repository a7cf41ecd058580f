/*
 * Builds and refreshes the property grid for an item of type EINLEGEBODEN, whose data lives in a
 * cabin record (Cabin / _cabin) held by the base class. FillPropertyGrid clears the preview
 * images, loads the item by name, copies its name, releases the properties kept from the previous
 * build, and then calls CreateProperies. CreateProperies adds groups in display order: basic
 * settings, construction, connectors when present, article XML attributes and the used-by list. It
 * then destroys unused property objects and publishes the new collection. The construction group
 * keeps two pairs of alignment combo boxes in fields and registers them in IgnoreDestroyProperties
 * so they outlive that cleanup. The static DeleteData removes both the cabin record and its
 * article XML data.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.ViewModel;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;
using Telerik.Windows.Controls.Docking;
using EnumShare;
using ImosGenPainter;
using ElementManagerControl.ViewModel;
using System.Windows;
using System.Drawing;
using imos.Data.Services.Data;
using System.Windows.Controls;
using WPFFramework;
using ElementManagerControl.HelperClassen;
using imos.Data;
using imos.Data.Model.Folder;
using ElementManagerControl.ViewModel.PropertyGridViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Most state and helpers used here (Cabin, _cabin, Normal, MassZ, the Create* factories,
    /// LoadData, Translate) come from EinzelteilePropertyGridViewModel; this class only chooses the
    /// fields and their grouping.
    /// </summary>
    public class EinzelteileEinlegeboedenPropertyGridViewModel : EinzelteilePropertyGridViewModel
    {
        #region private members
       
        /// <summary>
        /// Supplies the choice lists for the alignment combo boxes; FillGroupPropertyKonstruktion
        /// is its only reader in this class.
        /// </summary>
        private IimosDataList _dataList;

        #endregion

        #region constructors and destructors

        /// <param name="type"></param>
        public EinzelteileEinlegeboedenPropertyGridViewModel(imos.Data.Model.Folder.Folder.FolderTable type) :
            base(type)
        {
            // TryResolve fills the field through the out parameter only when a service is
            // registered for IimosDataList.
            ServiceLocator.TryResolve(out _dataList);
        }

        #endregion

        #region public overrides

        /// <summary>
        /// Both lifecycle overrides only delegate to the base class and add no behaviour of their
        /// own.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
        }

        /// <summary>
        /// Gets main imos data base item.
        /// </summary>
        /// <returns></returns>
        public override imos.Data.ImosDataBase GetMainDataBaseItem()
        {
            // Creates a cabin with empty fields on demand, so this method never returns null even
            // before any item has been loaded.
            if (Cabin == null)
            {
                Cabin = new imos.Data.Model.Konstruktionsprinzipien.Cabin(_sqlConnect);
                Cabin.ReadEmptyFields();
            }

            return Cabin;
        }

        /// <param name="name"></param>
        public override void FillPropertyGrid(string name)
        {
            // clear existing data
            Image1 = null;
            // Both preview images are reset before loading, so images from the previously shown
            // item do not stay visible.
            Image2 = null;
            LoadData(name);

            Type = EnumShare.SelectedObjItemType.EINLEGEBODEN;

            // Cabin can still be null after LoadData, for example when no record matches; Name
            // then keeps its previous value.
            if (Cabin != null)
            {
                Name = Cabin.Name;
            }

            // Releases the combo boxes that the last CreateProperies call protected from
            // destruction, so each rebuild starts without leftovers.
            DestroyIgnoreProperties();

            CreateProperies();
        }

        /// <summary>
        /// Builds a new collection on every call instead of editing Properties in place; the order
        /// of the Add calls is the order of the groups in the grid.
        /// </summary>
        public void CreateProperies()
        {
            var properties = new ObservableCollection<BasePropertyViewModel>();
            // Set again here so the type is right even when CreateProperies is called without
            // FillPropertyGrid.
            Type = EnumShare.SelectedObjItemType.EINLEGEBODEN;

            var group = FillGroupPropertyAuspragung();
            group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_PARTDEFINITION_16);
            properties.Add(group);

            group = FillGroupPropertyKonstruktion();
            group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCONSTRUCTION_16);
            properties.Add(group);

            //Group_Verbinder ///////////////////////////////////////////////////////////////////
            group = FillGroupPropertyVerbinder();
            // FillGroupPropertyVerbinder may return null, and the connector group is then left out
            // entirely.
            if (group != null)
            {
                group.Icon = 
                    ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CONNECTIONSITUATION_16);
                properties.Add(group);
            }

            // Artikeleigenschaften  ////////////////////////////////////////////////////////////////
            FillGroupProperty_ArticleXml(properties, IMOSVARIABLELIST_TYPE.CABIN);

            // Verwendungsstellen
            AddDbUsedByGroup(properties, this._cabin);

            // Destroy all Properties, that were not added to the property-grid
            this.DestroyProperties();

            // The finished collection is assigned only after DestroyProperties has run, so the
            // grid never shows property objects that were already destroyed.
            this.Properties = properties;

            // Raises notifications for both Properties and PropertyGridVisible, so bindings on the
            // grid's visibility are refreshed along with its contents.
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <returns></returns>
        public override GroupPropertyViewModel FillGroupPropertyAuspragung()
        {
            // If Cabin is null, the group is returned with only its label and image and no
            // entries.
            var group = new GroupPropertyViewModel();
            group.Label = Translate(19713, "Grundeinstellungen");
            group.Image =
                ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS);

            if (Cabin != null)
            {
                BauteilAuspragung = CreateFavoriteEditableComboBox(791, "Bauteilausprägung", FIELD_ID.BAUTEILAUSPRAGUNG,
                    Cabin, FavoriteListType.ComponentCharacteristics);

                // Normal is a new Kms with empty fields, not one read from the cabin, so the
                // thickness box shows that record's value; it is also disabled, so it cannot be
                // edited here.
                Normal = new imos.Data.Model.Bauteile.Kms(_sqlConnect);
                Normal.ReadEmptyFields();

                group.Properties.Add(BauteilAuspragung);

                MassZ = CreateNumTextBox(5833, "Bauteildicke", FIELD_ID.VORGABEMASS_Z, Normal, NumBasePropertyViewModel.CONV_TYPE.LENGTH_CABINET_LAUTH);
                MassZ.Enabled = false;
                group.Properties.Add(MassZ);
                group.Properties.Add(
                    CreateTextBox(1220, "Beschreibung", FIELD_ID.BESCHREIBUNGSTEXT, this.Cabin));
                group.Properties.Add(
                    CreateTextBox(5102, "Bauteilinfo", FIELD_ID.BAUTEILINFO, this.Cabin));
                // This entry and the two text boxes above it are added only in this variant; the
                // private FillGroupPropertyBauteilAuspragung stops after the thickness box.
                group.Properties.Add(CreateFavoriteEditableComboBox(7190, "Fertigungsinformationen", FIELD_ID.CPINFO,
                    _cabin, FavoriteListType.CPInfo));

                // Adds an empty entry after the cabin fields.
                group.Properties.Add(new EmptyPropertyViewModel());
            }

            return group;
        }

        /// <returns></returns>
        private GroupPropertyViewModel FillGroupPropertyBauteilAuspragung()
        {
            // Builds the same label, image, characteristic combo box and disabled thickness box as
            // FillGroupPropertyAuspragung, and also reassigns BauteilAuspragung, Normal and MassZ.
            var group = new GroupPropertyViewModel();
            group.Label = Translate(19713, "Grundeinstellungen");
            group.Image =
                ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS);

            if (Cabin != null)
            {
                BauteilAuspragung = CreateFavoriteEditableComboBox(791, "Bauteilausprägung", FIELD_ID.BAUTEILAUSPRAGUNG,
                    Cabin, FavoriteListType.ComponentCharacteristics);

                Normal = new imos.Data.Model.Bauteile.Kms(_sqlConnect);
                Normal.ReadEmptyFields();

                group.Properties.Add(BauteilAuspragung);

                MassZ = CreateNumTextBox(5833, "Bauteildicke", FIELD_ID.VORGABEMASS_Z, Normal, NumBasePropertyViewModel.CONV_TYPE.LENGTH_CABINET_LAUTH);
                MassZ.Enabled = false;
                group.Properties.Add(MassZ);
            }

            return group;
        }

        /// <returns></returns>
        public override GroupPropertyViewModel FillGroupPropertyKonstruktion()
        {
            // The group is stored in GroupKonstruktion, but the entries below go into
            // KonstruktionBodenProperties; UpdateKonstruktionLayout at the end receives Cabin and
            // Traverse.
            this.GroupKonstruktion = new GroupPropertyViewModel();
            GroupKonstruktion.Label = Translate(1353, "Konstruktion");
            GroupKonstruktion.Image =
                ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION);
            if (Cabin != null)
            {
                // A new collection on each build, so entries from a previous item are not carried
                // over.
                KonstruktionBodenProperties = new ObservableCollection<BasePropertyViewModel>();

                KonstruktionBodenProperties.Add(CreateNumVarTextBox(11592, "Überstand vorne",
                    FIELD_ID.UBERSTAND_VORNE, this.Cabin, NumBasePropertyViewModel.CONV_TYPE.LENGTH_CABINET_LAUTH));
                
                KonstruktionBodenProperties.Add(CreateNumVarTextBox(11593, "Überstand hinten",
                    FIELD_ID.UBERSTAND_HINTEN, this.Cabin, NumBasePropertyViewModel.CONV_TYPE.LENGTH_CABINET_LAUTH));
                
                KonstruktionBodenProperties.Add(CreateNumVarTextBox(6628, "Überstand links",
                    FIELD_ID.UBERSTAND_LINKS, this.Cabin, NumBasePropertyViewModel.CONV_TYPE.LENGTH_CABINET_LAUTH));
                
                KonstruktionBodenProperties.Add(CreateNumVarTextBox(6629, "Überstand rechts",
                    FIELD_ID.UBERSTAND_RECHTS, this.Cabin, NumBasePropertyViewModel.CONV_TYPE.LENGTH_CABINET_LAUTH));

                KonstruktionBodenProperties.Add(new EmptyPropertyViewModel());

                Nutvererbung  = CreateFavoriteEditableComboBox(5336, "Nutvererbung",
                        FIELD_ID.NUTVERERBUNG, Cabin, FavoriteListType.InheritingCabinetGrooves);
                KonstruktionBodenProperties.Add(Nutvererbung);
                
                KonstruktionBodenProperties.Add(new EmptyPropertyViewModel());

                var TextBox = CreateNumVarTextBox(31, "Drehung um X-Achse",
                    FIELD_ID.DREHUNG_UM_X_ACHSE, Cabin, NumBasePropertyViewModel.CONV_TYPE.DEGREE);
                // Rotation values are shown in degrees and rounded to two decimal places; the Y
                // rotation below uses the same setting.
                TextBox.NumberRoundingDigits = 2;
                KonstruktionBodenProperties.Add(TextBox);

                TextBox = CreateNumVarTextBox(32, "Drehung um Y-Achse",
                    FIELD_ID.DREHUNG_UM_Y_ACHSE, Cabin, NumBasePropertyViewModel.CONV_TYPE.DEGREE);
                TextBox.NumberRoundingDigits = 2;
                KonstruktionBodenProperties.Add(TextBox);

                KonstruktionBodenProperties.Add(new EmptyPropertyViewModel());

                //Vorderseite/////////////////////////////////////////////////////////////////////
                
                var orientationSides = _dataList.GetList(IMOSDATALIST_TYPE.BODENAUSRICHTUNG);

                KonstruktionBodenProperties.Add(CreateComboBox(19750, "Ausrichtung Vorderkante",
                    FIELD_ID.VORDER_SEITEN, _cabin, orientationSides));

                var depthReferences = _dataList.GetList(IMOSDATALIST_TYPE.BODENTIEFENBEZUG);

                var perpendicular = _dataList.GetList(IMOSDATALIST_TYPE.BODENRECHTWINKLIG);

                 _comboVorderAusrichtungSeite = CreateComboBox(19751, "Vorderkante ausrichten an",
                     FIELD_ID.VORDERKANTE_AUSRICHTUNGSSEITE, _cabin, depthReferences);
                _comboVorderAusrichtungRechtwinkelig = CreateComboBox(19752, "Vorderkante rechtwinkelig zu",
                     FIELD_ID.VORDERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU, _cabin, perpendicular);
                // The two front alignment combos are usable only when O_Eb_Senkr is nonzero: 0
                // disables both, and any other value such as 1 enables both.
                if (_cabin.O_Eb_Senkr == 0)
                {
                    _comboVorderAusrichtungSeite.Enabled = false;
                    _comboVorderAusrichtungRechtwinkelig.Enabled = false;
                }
                else
                {
                    _comboVorderAusrichtungSeite.Enabled = true;
                    _comboVorderAusrichtungRechtwinkelig.Enabled = true;
                }
                KonstruktionBodenProperties.Add(_comboVorderAusrichtungSeite);
                KonstruktionBodenProperties.Add(_comboVorderAusrichtungRechtwinkelig);
                // Registered so that DestroyProperties in CreateProperies skips them; they are
                // also held in fields so their Enabled state can be changed later.
                // FillPropertyGrid releases them through DestroyIgnoreProperties before the next
                // rebuild.
                IgnoreDestroyProperties.Add(_comboVorderAusrichtungSeite);
                IgnoreDestroyProperties.Add(_comboVorderAusrichtungRechtwinkelig);


                KonstruktionBodenProperties.Add(new EmptyPropertyViewModel());
                
                
                //Rückseite/////////////////////////////////////////////////////////////////////////
                
                KonstruktionBodenProperties.Add(CreateComboBox(19753, "Ausrichtung Hinterkante",
                    FIELD_ID.HINTERKANTE_SEITEN, _cabin, orientationSides));

                // The rear edge repeats the front pattern with its own calls to GetList for the
                // depth-reference and perpendicular lists.
                var depthReference = _dataList.GetList(IMOSDATALIST_TYPE.BODENTIEFENBEZUG);

                var improperly = _dataList.GetList(IMOSDATALIST_TYPE.BODENRECHTWINKLIG);

                _comboHinterAusrichtungSeite = CreateComboBox(19754, "Hinterkante ausrichten an",
                    FIELD_ID.HINTERKANTE_AUSRICHTUNGSSEITE, _cabin, depthReference);
                _comboHinterAusrichtungRechtwinkelig = CreateComboBox(19755, "Hinterkante rechtwinkelig zu",
                    FIELD_ID.HINTERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU, _cabin, improperly);
                // Same rule as the front pair, gated by Oebhiandrs: 0 disables both rear combos,
                // and any nonzero value enables them.
                if (_cabin.Oebhiandrs == 0)
                {
                    _comboHinterAusrichtungSeite.Enabled = false;
                    _comboHinterAusrichtungRechtwinkelig.Enabled = false;
                }
                else
                {
                    _comboHinterAusrichtungSeite.Enabled = true;
                    _comboHinterAusrichtungRechtwinkelig.Enabled = true;
                }
                KonstruktionBodenProperties.Add(_comboHinterAusrichtungSeite);
                KonstruktionBodenProperties.Add(_comboHinterAusrichtungRechtwinkelig);
                IgnoreDestroyProperties.Add(_comboHinterAusrichtungSeite);
                IgnoreDestroyProperties.Add(_comboHinterAusrichtungRechtwinkelig);

                KonstruktionBodenProperties.Add(new EmptyPropertyViewModel());

                //Update Layout
                UpdateKonstruktionLayout(Cabin, Traverse);
            }

            // Returned even when Cabin is null, in which case it holds only its label and image.
            return GroupKonstruktion;
        }

        #region DeleteData

        /// <summary>
        /// Removes item from database.
        /// </summary>
        /// <param name="sqlConnect">
        /// Connector to database.
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="temporary"></param>
        public static void DeleteData(imos.Data.ISQLConnect sqlConnect, string name, bool temporary)
        {
            //Control input
            if (string.IsNullOrEmpty(name))
            {
                // A null or empty name returns before any database call, so neither the cabin
                // record nor the article XML data is touched.
                return;
            }

            //Remove Cabin item
            imos.Data.Model.Konstruktionsprinzipien.Cabin.Delete(sqlConnect, name, temporary);

            //Remove Article-XML data
            var artikelxml = new imos.Data.Services.Data.ArticleXmlItemAttrData();
            // The article XML rows are keyed by the integer value of the Cabin folder table and
            // the same name; this removal runs after the cabin delete and does not receive the
            // temporary flag.
            artikelxml.Delete((int)Folder.FolderTable.Cabin, name);
        }

        #endregion

        #endregion
    }
}
