/*
 * Builds and deletes the property grid data for an upper-floor element group, which is made of a
 * Cabin record and a Traverse record that share one name. FillPropertyGrid loads the records by
 * name and then calls CreateProperies. CreateProperies builds the part definition, construction,
 * connector, surface article and used-by groups into a fresh collection and publishes it in one
 * step. The construction group holds a floor list and a crossbar list, and
 * UpdateKonstruktionLayout picks which one is shown. The static DeleteData removes the Cabin,
 * Traverse and surface article rows stored under a name.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Konstruktionsprinzipien;
using imos.Data.Services.Data;
using imos.MVVMHelper;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Sets Type to OBERBODEN_ELEMENT_GROUP in the constructor and again in CreateProperies, so the
    /// value holds even if it was changed between the two.
    /// </summary>
    public class EinzelteileOberboedenPropertyGridViewModel : EinzelteilePropertyGridViewModel
    {
        /// <summary>
        /// Gives the selection lists for the construction combo box and for the crossbar alignment
        /// combo boxes.
        /// </summary>
        private IimosDataList _dataList;

        public EinzelteileOberboedenPropertyGridViewModel( imos.Data.Model.Folder.Folder.FolderTable type)
            : base(type)
        {
           // TryResolve does not throw here; the list is first read when the construction groups
           // are built.
           ServiceLocator.TryResolve<IimosDataList>(out _dataList);
            Type = EnumShare.SelectedObjItemType.OBERBODEN_ELEMENT_GROUP;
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
        /// Creates the Cabin lazily on the shared connection and fills it with empty fields.
        /// Callers get a non-null item even when no record was loaded, and later calls return the
        /// same instance.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_cabin == null)
            {
                _cabin = new Cabin(_sqlConnect);
                _cabin.ReadEmptyFields();
            }
            return _cabin;
        }


        /// <summary>
        /// The images are cleared before LoadData, so a record without images does not show the
        /// images of the record shown before it. The ignore list is destroyed before
        /// CreateProperies builds the new groups.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            Image1 = null;
            Image2 = null;

            LoadData(name);
            if (Cabin != null)
            {
                Name = Cabin.Name;
            }

            DestroyIgnoreProperties();

            CreateProperies();
        }


        /// <summary>
        /// All groups go into a local collection first. Properties is replaced only after
        /// DestroyProperties has run, and the change events for Properties and PropertyGridVisible
        /// are raised after that, so the bound grid sees one swap.
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();

            Type = EnumShare.SelectedObjItemType.OBERBODEN_ELEMENT_GROUP;

            GroupPropertyViewModel ausPG = FillGroupPropertyAuspragung();
            ausPG.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_PARTDEFINITION_16);
            properties.Add(ausPG);

            // Calls the override below, which also fills the shelf and crossbar collections and
            // the front and back crossbar groups.
            GroupPropertyViewModel konPG = FillGroupPropertyKonstruktion();
            konPG.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCONSTRUCTION_16);
            properties.Add(konPG);

            GroupPropertyViewModel verPG = FillGroupPropertyVerbinder();
            // The connector group can be null; in that case it is left out and the grid has one
            // group fewer.
            if (verPG != null)
            {
                verPG.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CONNECTIONSITUATION_16);
                properties.Add(verPG);
            }

 
            // Uses CABIN_SURFACE as its list type, the same key that DeleteData uses to remove the
            // surface article rows.
            FillGroupProperty_ArticleXml(properties, IMOSVARIABLELIST_TYPE.CABIN_SURFACE);

            this.AddDbUsedByGroup(properties, _cabin);
            DestroyProperties();

            Properties = properties;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// An empty or null name deletes nothing. Otherwise it deletes the Cabin, Traverse and
        /// surface article rows that share the name. Only the first two receive the connection and
        /// the temporary flag.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            if (!string.IsNullOrEmpty(name))
            {
                // Falls die Boden gelöscht werden, müssen auch die Infos gelöscht werden
                // fast alle Daten sind miteinander verknüft
                Cabin.Delete(sqlConnect, name, temporary);

                Traverse.Delete(sqlConnect, name, temporary);

                ArticleXmlItemAttrData articleXmlItemAttrData = new ArticleXmlItemAttrData();
                articleXmlItemAttrData.Delete((int)IMOSVARIABLELIST_TYPE.CABIN_SURFACE, name);
            }
        }

        /// <summary>
        /// Replaces GroupKonstruktion on every call. When _cabin is null the group is returned with
        /// only its label and image, and the front and back crossbar groups keep their earlier
        /// values.
        /// </summary>
        public override GroupPropertyViewModel FillGroupPropertyKonstruktion()
        {
            GroupKonstruktion = new GroupPropertyViewModel
            {
                Label = Translate(1353, "Konstruktion"),
                Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION),
            };

            if (_cabin != null)
            {

                // für Boden - gruppelst
                ObservableCollection<DataListElement> kBden_list = _dataList.GetList(IMOSDATALIST_TYPE.KONSTRART_BODEN);
                // Order of the floor list: construction combo, four overhangs, height offset, an
                // empty entry, groove inheritance from the upper-floor favorites, another empty
                // entry, then the mirror coating check box.
                KonstruktionBodenProperties = new ObservableCollection<BasePropertyViewModel>();
                // The construction combo is kept in _konstruktion as well as being added to the
                // list.
                _konstruktion = CreateComboBox(1353, "Konstruktion", FIELD_ID.KONSTRUKTION, _cabin, kBden_list);
                KonstruktionBodenProperties.Add(_konstruktion);
                KonstruktionBodenProperties.Add(this.CreateNumVarTextBox(11592, "Überstand vorne", FIELD_ID.UBERSTAND_VORNE, _cabin, NumBasePropertyViewModel.CONV_TYPE.CONV_LENGTH));
                KonstruktionBodenProperties.Add(this.CreateNumVarTextBox(11593, "Überstand hinten", FIELD_ID.UBERSTAND_HINTEN, _cabin, NumBasePropertyViewModel.CONV_TYPE.CONV_LENGTH));
                KonstruktionBodenProperties.Add(this.CreateNumVarTextBox(6628, "Überstand links", FIELD_ID.UBERSTAND_LINKS, _cabin, NumBasePropertyViewModel.CONV_TYPE.CONV_LENGTH));
                KonstruktionBodenProperties.Add(this.CreateNumVarTextBox(6629, "Überstand rechts", FIELD_ID.UBERSTAND_RECHTS, _cabin, NumBasePropertyViewModel.CONV_TYPE.CONV_LENGTH));

                KonstruktionBodenProperties.Add(this.CreateNumVarTextBox(9009, "Höhenversatz", FIELD_ID.HOHENVERSATZ, _cabin, NumBasePropertyViewModel.CONV_TYPE.CONV_LENGTH));
                KonstruktionBodenProperties.Add(new EmptyPropertyViewModel());

                Nutvererbung = CreateFavoriteEditableComboBox(5336, "Nutvererbung", FIELD_ID.NUTVERERBUNG, _cabin, EnumShare.FavoriteListType.NUTVERERBUNG_OBERBODEN);
                KonstruktionBodenProperties.Add(Nutvererbung);
                KonstruktionBodenProperties.Add(new EmptyPropertyViewModel());
                KonstruktionBodenProperties.Add(CreateCheckBox(9116, "Beschichtung spiegeln", FIELD_ID.BESCHICHTUNG_SPIEGELN, _cabin));

                // für Traverse- gruppelst
                KonstruktionTraverseProperties = new ObservableCollection<BasePropertyViewModel>();
                KonstruktionTraverseProperties.Add(this.CreateNumVarTextBox(9009, "Höhenversatz", FIELD_ID.HOHENVERSATZ, _cabin, NumBasePropertyViewModel.CONV_TYPE.CONV_LENGTH));
                KonstruktionTraverseProperties.Add(this.CreateCheckBox(9116, "Beschichtung spiegeln", FIELD_ID.BESCHICHTUNG_SPIEGELN, _cabin));

                // Both crossbar groups are built even when _traverse is null; each then holds only
                // its label and image.
                GroupTraverseVoderstuck = FillGroupPropertyTraverseVorderstuck();
                GroupTraverseHinterstuck = FillGroupPropertyTraverseHintenstuck();

                // Puts the shelf or the crossbar list into the group, chosen by the cabin's
                // construction type.
                UpdateKonstruktionLayout(_cabin, _traverse);
            }
            return GroupKonstruktion;
        }

        /// <summary>
        /// Binds the front piece fields of _traverse: left and right overhang, inset from the front
        /// edge, depth and alignment. Every numeric box uses length conversion.
        /// </summary>
        private GroupPropertyViewModel FillGroupPropertyTraverseVorderstuck()
        {
            GroupPropertyViewModel groupVorderstueck = new GroupPropertyViewModel
            {
                Label = Translate(9004, "Traverse - Vorderstück"),
                Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION),
            };

            if (_traverse != null)
            {
                // Each crossbar group asks for the alignment list on its own, once per build.
                ObservableCollection<DataListElement> ausricht_list = _dataList.GetList(IMOSDATALIST_TYPE.AUSRICHTUNG_TRAVERSE);

                groupVorderstueck.Properties.Add(this.CreateNumVarTextBox(6628, "Überstand links", FIELD_ID.VORDERSTUCK_UBERSTANDS_L, _traverse, NumBasePropertyViewModel.CONV_TYPE.CONV_LENGTH));
                groupVorderstueck.Properties.Add(this.CreateNumVarTextBox(6629, "Überstand rechts", FIELD_ID.VORDERSTUCK_UBERSTANDS_R, _traverse, NumBasePropertyViewModel.CONV_TYPE.CONV_LENGTH));
                groupVorderstueck.Properties.Add(this.CreateNumVarTextBox(9007, "Einrückung von der Vorderkante", FIELD_ID.VORDERSTUCK_EINRUCKUNG, _traverse, NumBasePropertyViewModel.CONV_TYPE.CONV_LENGTH));
                groupVorderstueck.Properties.Add(this.CreateNumVarTextBox(1357, "Tiefe", FIELD_ID.VORDERSTUCK_TIEFE, _traverse, NumBasePropertyViewModel.CONV_TYPE.CONV_LENGTH));
                // The alignment combo is kept in its own field as well as added to the group.
                _traverse_Vorderstueck_Ausrichtung = CreateComboBox(796, "Ausrichtung", FIELD_ID.VORDERSTUCK_AUSRICHTUNG, _traverse, ausricht_list);
                groupVorderstueck.Properties.Add(_traverse_Vorderstueck_Ausrichtung);
                groupVorderstueck.Properties.Add(new EmptyPropertyViewModel());
            }

            return groupVorderstueck;
        }

        /// <summary>
        /// Follows the front piece group but binds the HINTENSTUCK fields, and its inset is
        /// measured from the back edge.
        /// </summary>
        private GroupPropertyViewModel FillGroupPropertyTraverseHintenstuck()
        {
            GroupPropertyViewModel groupHinterstueck = new GroupPropertyViewModel
            {
                Label = Translate(9005, "Traverse - Hinterstück"),
                Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION),
            };

            if (_traverse != null)
            {
                ObservableCollection<DataListElement> ausricht_list = _dataList.GetList(IMOSDATALIST_TYPE.AUSRICHTUNG_TRAVERSE);

                groupHinterstueck.Properties.Add(this.CreateNumVarTextBox(6628, "Überstand links", FIELD_ID.HINTENSTUCK_UBERSTANDS_L, _traverse, NumBasePropertyViewModel.CONV_TYPE.CONV_LENGTH));
                groupHinterstueck.Properties.Add(this.CreateNumVarTextBox(6629, "Überstand rechts", FIELD_ID.HINTENSTUCK_UBERSTANDS_R, _traverse, NumBasePropertyViewModel.CONV_TYPE.CONV_LENGTH));
                groupHinterstueck.Properties.Add(this.CreateNumVarTextBox(9008, "Einrückung von der Hinterkante", FIELD_ID.HINTENSTUCK_EINRUCKUNG, _traverse, NumBasePropertyViewModel.CONV_TYPE.CONV_LENGTH));
                groupHinterstueck.Properties.Add(this.CreateNumVarTextBox(1357, "Tiefe", FIELD_ID.HINTENSTUCK_TIEFE, _traverse, NumBasePropertyViewModel.CONV_TYPE.CONV_LENGTH));
                _traverse_Hintenstueck_Ausrichtung = CreateComboBox(796, "Ausrichtung", FIELD_ID.HINTENSTUCK_AUSRICHTUNG, _traverse, ausricht_list);
                groupHinterstueck.Properties.Add(_traverse_Hintenstueck_Ausrichtung);
                groupHinterstueck.Properties.Add(new EmptyPropertyViewModel());

            }

            return groupHinterstueck;
        }
    }
}
