/*
 * Builds the property grid for a floor part from two records: a Cabin loaded by name supplies most
 * fields, and a traverse record feeds two extra groups. FillPropertyGrid loads the data, resets
 * the header values and calls CreateProperies. CreateProperies puts the Ausprägung, Konstruktion,
 * optional Verbinder, article XML and used-by groups into a new collection before it replaces
 * Properties. FillGroupPropertyKonstruktion fills two parallel lists, one for the floor and one
 * for the traverse layout, which share the four edge alignment combo boxes, and then calls
 * UpdateKonstruktionLayout. Choice lists come from the IimosDataList service resolved in the
 * constructor, and the static DeleteData removes a record together with its article XML data.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using imos;
using ElementManagerControl.HelperClassen;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Folder;
using imos.Data.Model.Konstruktionsprinzipien;
using imos.Data.Services.Data;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Gets the shared single-part behaviour from EinzelteilePropertyGridViewModel and reads and
    /// writes the base members _cabin, _traverse, _sqlConnect and the Konstruktion collections.
    /// </summary>
    public class EinzelteileUnterboedenPropertyGridViewModel : EinzelteilePropertyGridViewModel
    {
        #region Fields

        /// <summary>
        /// Source of the choice lists for every combo box built here; it is set only in the
        /// constructor.
        /// </summary>
        private IimosDataList _dataList;

        #endregion

        #region Constructor

        public EinzelteileUnterboedenPropertyGridViewModel(Folder.FolderTable type) : base(type)
        {
            // The folder table type goes to the base constructor, and the service locator then
            // returns the data list service through the out parameter.
            ServiceLocator.TryResolve(out _dataList);
        }

        #endregion

        #region Initialize

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The first call creates the Cabin on the shared SQL connection and fills it with empty
        /// field values. Later calls return that same instance as long as _cabin is set.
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

        public override void FillPropertyGrid(string name)
        {
            // The images are cleared first, and LoadData runs before Cabin is read, so the name
            // and the groups show the record just loaded. If Cabin is null, Name keeps its
            // previous value.
            Image1 = null;
            Image2 = null;
            LoadData(name);

            Type = EnumShare.SelectedObjItemType.BODEN;

            if (Cabin != null)
            {
                Name = Cabin.Name;
            }

            // DestroyIgnoreProperties runs before the rebuild. During the rebuild,
            // FillGroupPropertyKonstruktion registers the four alignment combo boxes in
            // IgnoreDestroyProperties.
            DestroyIgnoreProperties();
            CreateProperies();
        }

        /// <summary>
        /// Builds the groups into a fresh collection in a fixed order: Ausprägung, Konstruktion,
        /// Verbinder, article XML and used-by. It also sets Type itself, so a direct call gives the
        /// same result as a call through FillPropertyGrid.
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> newProperties = new ObservableCollection<BasePropertyViewModel>();
            Type = EnumShare.SelectedObjItemType.BODEN;

            var groupA = FillGroupPropertyAuspragung();
            groupA.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_PARTDEFINITION_16);
            newProperties.Add(groupA);
            var groupK = FillGroupPropertyKonstruktion();
            groupK.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCONSTRUCTION_16);
            newProperties.Add(groupK);
            var groupV = FillGroupPropertyVerbinder();
            // The Verbinder group is optional: when FillGroupPropertyVerbinder returns null it is
            // left out, and the article XML group follows Konstruktion directly.
            if (groupV != null)
            {
                groupV.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CONNECTIONSITUATION_16);
                newProperties.Add(groupV);
            }
            // The article XML group is keyed by ARTI_FESTB_BODEN, the same type DeleteData uses to
            // remove that data.
            FillGroupProperty_ArticleXml(newProperties, IMOSVARIABLELIST_TYPE.ARTI_FESTB_BODEN);
            AddDbUsedByGroup(newProperties, _cabin);

            // The old properties are torn down only after the new set is complete. The new
            // collection is then swapped in, and bindings are told that both Properties and
            // PropertyGridVisible changed.
            DestroyProperties();
            Properties = newProperties;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// Does nothing for a null or empty name. Otherwise it deletes the Cabin record by name,
        /// passing the temporary flag, and then deletes the article XML attribute data stored under
        /// ARTI_FESTB_BODEN for the same name.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            if (!string.IsNullOrEmpty(name))
            {
                Cabin.Delete(sqlConnect, name, temporary);
                var test = new ArticleXmlItemAttrData();
                test.Delete((int)IMOSVARIABLELIST_TYPE.ARTI_FESTB_BODEN, name);
            }
        }
        #endregion

        #region Group

        /// <summary>
        /// Always assigns a new GroupKonstruktion with a label and an image, but adds no properties
        /// to it here. With no cabin loaded, the group is returned empty, and the Konstruktion
        /// collections and the traverse groups keep whatever they held before.
        /// </summary>
        public override GroupPropertyViewModel FillGroupPropertyKonstruktion()
        {
            GroupKonstruktion = new GroupPropertyViewModel();
            GroupKonstruktion.Label = Translate(1353, "Konstruktion");
            GroupKonstruktion.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION);

            if (_cabin != null)
            {
                var list = _dataList.GetList(IMOSDATALIST_TYPE.KONSTRART_BODEN);

                KonstruktionBodenProperties = new ObservableCollection<BasePropertyViewModel>();

                _konstruktion = CreateComboBox(1353, "Konstruktion", FIELD_ID.KONSTRUKTION, _cabin, list);

                KonstruktionBodenProperties.Add(_konstruktion);
                KonstruktionBodenProperties.Add(CreateNumVarTextBox(11592, "Überstand vorne", FIELD_ID.UBERSTAND_VORNE, _cabin, NumBasePropertyViewModel.CONV_TYPE.LSIZE));
                KonstruktionBodenProperties.Add(CreateNumVarTextBox(11593, "Überstand hinten", FIELD_ID.UBERSTAND_HINTEN, _cabin, NumBasePropertyViewModel.CONV_TYPE.LSIZE));
                KonstruktionBodenProperties.Add(CreateNumVarTextBox(6628, "Überstand links", FIELD_ID.UBERSTAND_LINKS, _cabin, NumBasePropertyViewModel.CONV_TYPE.LSIZE));
                KonstruktionBodenProperties.Add(CreateNumVarTextBox(6629, "Überstand rechts", FIELD_ID.UBERSTAND_RECHTS, _cabin, NumBasePropertyViewModel.CONV_TYPE.LSIZE));
                KonstruktionBodenProperties.Add(CreateNumVarTextBox(9009, "Höhenversatz", FIELD_ID.HOHENVERSATZ, _cabin, NumBasePropertyViewModel.CONV_TYPE.LSIZE));
                // Empty entries split the list into blocks: overhangs and height offset,
                // Nutvererbung, front edge and back edge.
                KonstruktionBodenProperties.Add(new EmptyPropertyViewModel());
                Nutvererbung = CreateFavoriteEditableComboBox(5336, "Nutvererbung", FIELD_ID.NUTVERERBUNG, _cabin, EnumShare.FavoriteListType.ARTI_NUT_NAME);
                KonstruktionBodenProperties.Add(Nutvererbung);
                KonstruktionBodenProperties.Add(new EmptyPropertyViewModel());

                var list1 = _dataList.GetList(IMOSDATALIST_TYPE.BODENAUSRICHTUNG);
                // list1 from BODENAUSRICHTUNG feeds both the front edge and back edge combo boxes,
                // here and again in the traverse list.
                KonstruktionBodenProperties.Add(CreateComboBox(19750, "Ausrichtung Vorderkante", FIELD_ID.VORDER_SEITEN, _cabin, list1));

                var list2 = _dataList.GetList(IMOSDATALIST_TYPE.BODENTIEFENBEZUG);
                var list3 = _dataList.GetList(IMOSDATALIST_TYPE.BODENRECHTWINKLIG);

                _comboVorderAusrichtungSeite = CreateComboBox(19751, "Vorderkante ausrichten an", FIELD_ID.VORDERKANTE_AUSRICHTUNGSSEITE, _cabin, list2);
                _comboVorderAusrichtungRechtwinkelig = CreateComboBox(19752, "Vorderkante rechtwinkelig zu", FIELD_ID.VORDERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU, _cabin, list3);
                // The two front edge follow-up combos are enabled only when O_Eb_Senkr is
                // non-zero; a value of 0 disables both. This method sets the state once while
                // building and does not check it again.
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
                // These two instances are also placed in the traverse list below, so one object
                // appears in two collections; both are recorded in IgnoreDestroyProperties.
                IgnoreDestroyProperties.Add(_comboVorderAusrichtungSeite);
                IgnoreDestroyProperties.Add(_comboVorderAusrichtungRechtwinkelig);
                KonstruktionBodenProperties.Add(new EmptyPropertyViewModel());

                KonstruktionBodenProperties.Add(CreateComboBox(19753, "Ausrichtung Hinterkante", FIELD_ID.HINTERKANTE_SEITEN, _cabin, list1));

                var list4 = _dataList.GetList(IMOSDATALIST_TYPE.BODENTIEFENBEZUG);

                var list5 = _dataList.GetList(IMOSDATALIST_TYPE.BODENRECHTWINKLIG);

                _comboHinterAusrichtungSeite = CreateComboBox(19754, "Hinterkante ausrichten an", FIELD_ID.HINTERKANTE_AUSRICHTUNGSSEITE, _cabin, list4);
                _comboHinterAusrichtungRechtwinkelig = CreateComboBox(19755, "Hinterkante rechtwinkelig zu", FIELD_ID.HINTERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU, _cabin, list5);
                // Same rule for the back edge, driven by Oebhiandrs: 0 disables both combos, and
                // any other value enables them.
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

                // The traverse list shows a subset of the floor fields. Höhenversatz and the two
                // Ausrichtung combos are new instances bound to the same cabin fields. The four
                // edge alignment combos are the same objects as in the floor list, so both lists
                // share their Enabled state and value.
                KonstruktionTraverseProperties = new ObservableCollection<BasePropertyViewModel>();
                KonstruktionTraverseProperties.Add(new EmptyPropertyViewModel());
                KonstruktionTraverseProperties.Add(CreateNumVarTextBox(9009, "Höhenversatz", FIELD_ID.HOHENVERSATZ, _cabin, NumBasePropertyViewModel.CONV_TYPE.LSIZE));
                KonstruktionTraverseProperties.Add(new EmptyPropertyViewModel());
                KonstruktionTraverseProperties.Add(CreateComboBox(19750, "Ausrichtung Vorderkante", FIELD_ID.VORDER_SEITEN, _cabin, list1));
                KonstruktionTraverseProperties.Add(_comboVorderAusrichtungSeite);
                KonstruktionTraverseProperties.Add(_comboVorderAusrichtungRechtwinkelig);
                KonstruktionTraverseProperties.Add(new EmptyPropertyViewModel());
                KonstruktionTraverseProperties.Add(CreateComboBox(19753, "Ausrichtung Hinterkante", FIELD_ID.HINTERKANTE_SEITEN, _cabin, list1));
                KonstruktionTraverseProperties.Add(_comboHinterAusrichtungSeite);
                KonstruktionTraverseProperties.Add(_comboHinterAusrichtungRechtwinkelig);
                KonstruktionTraverseProperties.Add(new EmptyPropertyViewModel());

                // Both traverse groups are rebuilt on every call and hold properties only when
                // _traverse is set.
                GroupTraverseVoderstuck = FillGroupPropertyTraverseVorderstuck();
                GroupTraverseHinterstuck = FillGroupPropertyTraverseHintenstuck();

                // Runs last, once both collections and both traverse groups exist, and receives
                // the cabin and the traverse record.
                UpdateKonstruktionLayout(_cabin, _traverse);
            }
            return GroupKonstruktion;
        }

        /// <summary>
        /// Builds the front traverse piece group from _traverse, not _cabin: overhang left and
        /// right, inset from the front edge, depth, and an alignment combo kept in
        /// _traverse_Vorderstueck_Ausrichtung. With no traverse, only the label and image are set.
        /// </summary>
        private GroupPropertyViewModel FillGroupPropertyTraverseVorderstuck()
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(9004, "Traverse - Vorderstück");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION);

            if (_traverse != null)
            {
                var list1 = _dataList.GetList(IMOSDATALIST_TYPE.AUSRICHTUNG_TRAVERSE);
                group.Properties.Add(CreateNumVarTextBox(6628, "Überstand links", FIELD_ID.VORDERSTUCK_UBERSTANDS_L, _traverse, NumBasePropertyViewModel.CONV_TYPE.LSIZE));
                group.Properties.Add(CreateNumVarTextBox(6629, "Überstand rechts", FIELD_ID.VORDERSTUCK_UBERSTANDS_R, _traverse, NumBasePropertyViewModel.CONV_TYPE.LSIZE));
                group.Properties.Add(CreateNumVarTextBox(9007, "Einrückung von der Vorderkante", FIELD_ID.VORDERSTUCK_EINRUCKUNG, _traverse, NumBasePropertyViewModel.CONV_TYPE.LSIZE));
                group.Properties.Add(CreateNumVarTextBox(1357, "Tiefe", FIELD_ID.VORDERSTUCK_TIEFE, _traverse, NumBasePropertyViewModel.CONV_TYPE.LSIZE));


                // The alignment choices come from AUSRICHTUNG_TRAVERSE, and the combo is kept in a
                // field as well as being added to the group.
                _traverse_Vorderstueck_Ausrichtung = CreateComboBox(796, "Ausrichtung", FIELD_ID.VORDERSTUCK_AUSRICHTUNG, _traverse, list1);
                group.Properties.Add(_traverse_Vorderstueck_Ausrichtung);
                group.Properties.Add(new EmptyPropertyViewModel());
            }
            return group;
        }

        /// <summary>
        /// Mirrors the front piece group for the back piece, with HINTENSTUCK field ids, the inset
        /// measured from the back edge, and the combo stored in _traverse_Hintenstueck_Ausrichtung.
        /// </summary>
        private GroupPropertyViewModel FillGroupPropertyTraverseHintenstuck()
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(9005, "Traverse - Hinterstück");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION);

            if (_traverse != null)
            {
                var list1 = _dataList.GetList(IMOSDATALIST_TYPE.AUSRICHTUNG_TRAVERSE);
                group.Properties.Add(CreateNumVarTextBox(6628, "Überstand links", FIELD_ID.HINTENSTUCK_UBERSTANDS_L, _traverse, NumBasePropertyViewModel.CONV_TYPE.LSIZE));
                group.Properties.Add(CreateNumVarTextBox(6629, "Überstand rechts", FIELD_ID.HINTENSTUCK_UBERSTANDS_R, _traverse, NumBasePropertyViewModel.CONV_TYPE.LSIZE));
                group.Properties.Add(CreateNumVarTextBox(9008, "Einrückung von der Hinterkante", FIELD_ID.HINTENSTUCK_EINRUCKUNG, _traverse, NumBasePropertyViewModel.CONV_TYPE.LSIZE));
                group.Properties.Add(CreateNumVarTextBox(1357, "Tiefe", FIELD_ID.HINTENSTUCK_TIEFE, _traverse, NumBasePropertyViewModel.CONV_TYPE.LSIZE));


                _traverse_Hintenstueck_Ausrichtung = CreateComboBox(796, "Ausrichtung", FIELD_ID.HINTENSTUCK_AUSRICHTUNG, _traverse, list1);
                group.Properties.Add(_traverse_Hintenstueck_Ausrichtung);
                group.Properties.Add(new EmptyPropertyViewModel());
            }
            return group;
        }
        #endregion

    }
}
