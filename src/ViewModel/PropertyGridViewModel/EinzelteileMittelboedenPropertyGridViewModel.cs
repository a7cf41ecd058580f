/*
 * Drives the property grid for a "Mittelboden" part that is backed by a Cabin record, with an
 * extra Traverse record feeding the construction groups. FillPropertyGrid loads the named item,
 * sets the type and name, and then rebuilds every property group through CreateProperies. The
 * Konstruktion group builds two editor lists, one for the floor (Boden) and one for the Traverse.
 * Four alignment combo boxes are shared between those two lists and are also kept in
 * IgnoreDestroyProperties. The static DeleteData removes a Cabin together with its article XML
 * attributes, using the same list type that the grid shows.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Folder;
using imos.Data.Model.Konstruktionsprinzipien;
using imos.Data.Services;
using imos.Data.Services.Data;
using imos.MVVMHelper;
using imosLibrary;
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls.Primitives;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using EnumShare;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class EinzelteileMittelboedenPropertyGridViewModel : EinzelteilePropertyGridViewModel
    {
        /// <summary>
        /// Assigned only in the constructor. FillGroupPropertyKonstruktion and both Traverse
        /// helpers call GetList on it to fill the combo box choices.
        /// </summary>
        IimosDataList _dataList;

        public EinzelteileMittelboedenPropertyGridViewModel(Folder.FolderTable type) : base(type)
        {
            ServiceLocator.TryResolve(out _dataList);
        }

        #region Methoden

        /// <summary>
        /// Both overrides only forward to the base class and add no setup or teardown of their own
        /// for this part type.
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
        /// Liefert die Cabin
        /// </summary>
        /// <returns></returns>
        public override ImosDataBase GetMainDataBaseItem()
        {
            // Created lazily on the current _sqlConnect and run through ReadEmptyFields before it
            // is first returned. While _cabin stays non-null, later calls return that same
            // instance without reading again.
            if (_cabin == null)
            { // ..wenn noch nicht vorhanden, Laden...
                _cabin = new Cabin(_sqlConnect);
                _cabin.ReadEmptyFields();
            }
            return _cabin;
        }

        /// <summary>
        /// Kofigurationsmode
        /// Einzelteil Selektiert
        /// </summary>
        /// <param name="name"></param>
        public override void FillPropertyGrid(string name)
        {
            // Images from the previous selection are cleared before the new item is loaded.
            Image1 = null;
            Image2 = null;
            #region Item des Proeprtygrid laden
            LoadData(name);
            // CreateProperies sets the same type again, so the type is right even when
            // CreateProperies is called directly, since it is public.
            Type = EnumShare.SelectedObjItemType.Mittelboden;
            // If no Cabin was loaded, Name keeps whatever value it had before.
            if (Cabin != null)
            {
                Name = Cabin.Name;
            }
            #endregion
            // Runs before the rebuild. Each rebuild adds the four shared alignment combos to
            // IgnoreDestroyProperties again.
            DestroyIgnoreProperties();

            CreateProperies();
        }
        #endregion

        public void CreateProperies()
        {
            // Groups are collected in a fresh collection and swapped into Properties only at the
            // end, so the bound grid never sees a half-built list.
            ObservableCollection<BasePropertyViewModel> newPropertyViewModels = new ObservableCollection<BasePropertyViewModel>();
            Type = EnumShare.SelectedObjItemType.Mittelboden;

            #region Group Auspraegung
           // The order of the Add calls sets the display order: Auspraegung, Konstruktion,
           // Verbinder, article XML groups, then used-by.
           GroupPropertyViewModel PgGroup = FillGroupPropertyAuspragung();
            PgGroup.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_PARTDEFINITION_16);
            newPropertyViewModels.Add(PgGroup);
            #endregion

            #region Group Konstruktion
            GroupPropertyViewModel PgKonstruktionGroup = FillGroupPropertyKonstruktion();
            PgKonstruktionGroup.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCONSTRUCTION_16);
            newPropertyViewModels.Add(PgKonstruktionGroup);
            #endregion

            #region Group Verbinder
            GroupPropertyViewModel PgVerbinder = FillGroupPropertyVerbinder();
            // A null Verbinder group is simply left out. Konstruktion needs no such check, because
            // FillGroupPropertyKonstruktion always returns a group, even when no Cabin is loaded.
            if (PgVerbinder != null)
            {
                PgVerbinder.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CONNECTIONSITUATION_16);
                newPropertyViewModels.Add(PgVerbinder);
            }
            #endregion

            #region Artikel xml 
            // Article XML groups are appended straight into the collection under xmlMITTELBÖDEN,
            // the same list type that DeleteData clears.
            FillGroupProperty_ArticleXml(newPropertyViewModels, WPFFramework.HelperClassen.IMOSVARIABLELIST_TYPE.xmlMITTELBÖDEN);
            #endregion

            //used by Gruppe hinzufuegen
            AddDbUsedByGroup(newPropertyViewModels, _cabin);

            // The old property view models go through DestroyProperties before being replaced.
            // Both Properties and PropertyGridVisible are then raised so the bindings re-read
            // them.
            DestroyProperties();
            Properties = newPropertyViewModels;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }


        #region Konstruktion
        public override GroupPropertyViewModel FillGroupPropertyKonstruktion()
        {
            
            // Recreated on every call. With no Cabin, the group carries only its label and image.
            GroupKonstruktion = new GroupPropertyViewModel();
            GroupKonstruktion.Label = Translate(1353, "Konstruktion");
            GroupKonstruktion.Image =  ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION);

            if (Cabin != null)
            {
                // The floor list and the Traverse list are filled here but not added to
                // GroupKonstruktion directly. Both are handed over, with Cabin and Traverse, to
                // UpdateKonstruktionLayout at the end.
                KonstruktionTraverseProperties = new System.Collections.ObjectModel.ObservableCollection<BasePropertyViewModel>();

                // The two Traverse groups are built first. Each comes back with only its label and
                // image when Traverse is null.
                GroupTraverseVoderstuck = FillGroupPropertyTraverseVorderstuck();
                GroupTraverseHinterstuck = FillGroupPropertyTraverseHinterstuck();
                KonstruktionBodenProperties = new ObservableCollection<BasePropertyViewModel>();
                //Ueberstand vorne
                KonstruktionBodenProperties.Add(CreateNumVarTextBox<FIELD_ID>(
                    11592, "Überstand vorne", FIELD_ID.UBERSTAND_VORNE, Cabin));
                //Ueberstand hinten
                KonstruktionBodenProperties.Add(CreateNumVarTextBox<FIELD_ID>(
                    11593, "Überstand hinten", FIELD_ID.UBERSTAND_HINTEN, Cabin));
                //Ueberstand links
                KonstruktionBodenProperties.Add(CreateNumVarTextBox<FIELD_ID>(
                    6628, "Überstand links", FIELD_ID.UBERSTAND_LINKS, Cabin));
                //Ueberstand rechts
                KonstruktionBodenProperties.Add(CreateNumVarTextBox<FIELD_ID>(
                    6629, "Überstand rechts", FIELD_ID.UBERSTAND_RECHTS, Cabin));
                // EmptyPropertyViewModel entries act as spacers between blocks of editors in the
                // grid.
                KonstruktionBodenProperties.Add(new EmptyPropertyViewModel());
                //Nutvererbeung 
                Nutvererbung = CreateFavoriteEditableComboBox<FIELD_ID>(
                    5336, "Nutvererbung", FIELD_ID.NUTVERERBUNG, Cabin, FavoriteListType.LIST_NUT_VERERB);
                KonstruktionBodenProperties.Add(Nutvererbung);
                KonstruktionBodenProperties.Add(new EmptyPropertyViewModel());
               //Lochreihe splitten 
                KonstruktionBodenProperties.Add(CreateNumVarTextBox<FIELD_ID>(
                 9031, "Lochreihe splitten bei Abstand kleiner", FIELD_ID.LOCHREIHE, Cabin));
                KonstruktionBodenProperties.Add(new EmptyPropertyViewModel());
                //Ausrichtung Vorderkante
                ObservableCollection<DataListElement> comboAuslage = _dataList.GetList(IMOSDATALIST_TYPE.BODENAUSRICHTUNG);
                KonstruktionBodenProperties.Add(CreateComboBox<FIELD_ID>(
                    19750, "Ausrichtung Vorderkante", FIELD_ID.VORDER_SEITEN, _cabin, comboAuslage));
                //Vorderkante ausrichten an 
                ObservableCollection<DataListElement> comboAusrichtung = _dataList.GetList(IMOSDATALIST_TYPE.BODENTIEFENBEZUG);
                //Vorderkante rechtwinkelig zu
                ObservableCollection<DataListElement> comboRW = _dataList.GetList(IMOSDATALIST_TYPE.BODENRECHTWINKLIG);

                _comboVorderAusrichtungSeite =
                    CreateComboBox<FIELD_ID>(19751,
                                "Vorderkante ausrichten an", FIELD_ID.VORDERKANTE_AUSRICHTUNGSSEITE, _cabin, comboAusrichtung);

                _comboVorderAusrichtungRechtwinkelig =
                    CreateComboBox<FIELD_ID>(19752,
                                "Vorderkante rechtwinkelig zu", FIELD_ID.VORDERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU, _cabin, comboRW);

                // The two front-edge detail combos are usable only when O_Eb_Senkr is nonzero. For
                // example, 0 disables both and 1 enables both. Enabled is set only here, at build
                // time.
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

                // These instances also go into KonstruktionTraverseProperties below. Registering
                // them here ties them to IgnoreDestroyProperties, which the class keeps apart from
                // the Properties that CreateProperies hands to DestroyProperties.
                IgnoreDestroyProperties.Add(_comboVorderAusrichtungSeite);
                IgnoreDestroyProperties.Add(_comboVorderAusrichtungRechtwinkelig);

                KonstruktionBodenProperties.Add(new EmptyPropertyViewModel());

                //Ausrichtung Hinterkante
                KonstruktionBodenProperties.Add(CreateComboBox<FIELD_ID>(
                     19753, "Ausrichtung Hinterkante", FIELD_ID.HINTERKANTE_SEITEN, _cabin, comboAuslage));
                //Hinterkante ausrichten an
                ObservableCollection<DataListElement> combo = _dataList.GetList(IMOSDATALIST_TYPE.BODENTIEFENBEZUG);
                //Hinterkante rechtwinkelig zu
                ObservableCollection<DataListElement> comboRW0 = _dataList.GetList(IMOSDATALIST_TYPE.BODENRECHTWINKLIG);

                _comboHinterAusrichtungSeite = CreateComboBox<FIELD_ID>(
                            19754,
                            "Hinterkante ausrichten an",
                            FIELD_ID.HINTERKANTE_AUSRICHTUNGSSEITE, _cabin, combo);

                _comboHinterAusrichtungRechtwinkelig =
                    CreateComboBox<FIELD_ID>(19755,
                             "Hinterkante rechtwinkelig zu",
                             FIELD_ID.HINTERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU, _cabin, comboRW0);

                // Same rule for the rear edge, keyed on Oebhiandrs: 0 disables both rear combos,
                // and any other value enables them.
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


                //Ausrichtung Vorderkante
                KonstruktionTraverseProperties.Add(CreateComboBox<FIELD_ID>(
                    19750, "Ausrichtung Vorderkante", FIELD_ID.VORDER_SEITEN, _cabin, comboAuslage));
                KonstruktionTraverseProperties.Add(_comboVorderAusrichtungSeite);
                KonstruktionTraverseProperties.Add(_comboVorderAusrichtungRechtwinkelig);
                KonstruktionTraverseProperties.Add(new EmptyPropertyViewModel());
                //Ausrichtung Hinterkante
                KonstruktionTraverseProperties.Add(CreateComboBox<FIELD_ID>(
                     19753, "Ausrichtung Hinterkante", FIELD_ID.HINTERKANTE_SEITEN, _cabin, comboAuslage));
                KonstruktionTraverseProperties.Add(_comboHinterAusrichtungSeite);
                KonstruktionTraverseProperties.Add(_comboHinterAusrichtungRechtwinkelig);
                KonstruktionTraverseProperties.Add(new EmptyPropertyViewModel());


                // Called last, once both lists and both Traverse groups exist.
                UpdateKonstruktionLayout(this.Cabin, this.Traverse);
            }
            return GroupKonstruktion;
        }

        /// <summary>
        /// Gruppe Traverse - Vorderstück
        /// </summary>
        /// <returns></returns>
        private GroupPropertyViewModel FillGroupPropertyTraverseVorderstuck()
        {
            // Returns a labelled group every time. Editors are added only when Traverse is
            // non-null, and they are bound to the _traverse field.
            GroupPropertyViewModel class_grup = new GroupPropertyViewModel();
            class_grup.Label = Translate(9004, "Traverse - Vorderstück");
            class_grup.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION);

            if (Traverse != null)
            {
                //Ausrichtung Traverse
                ObservableCollection<DataListElement> comboAusrichtung = _dataList.GetList(IMOSDATALIST_TYPE.AUSRICHTUNG_TRAVERSE);

                //Überstand links
                class_grup.Properties.Add(CreateNumVarTextBox<FIELD_ID>(
                   6628, "Überstand links", FIELD_ID.VORDERSTUCK_UBERSTANDS_L, _traverse));
                //Überstand rechts
                class_grup.Properties.Add(CreateNumVarTextBox<FIELD_ID>(
                   6629, "Überstand rechts", FIELD_ID.VORDERSTUCK_UBERSTANDS_R, _traverse));
                //Einrückung von der Vorderkante
                class_grup.Properties.Add(CreateNumVarTextBox<FIELD_ID>(
                   9007, "Einrückung von der Vorderkante", FIELD_ID.VORDERSTUCK_EINRUCKUNG, _traverse));
                //Tiefe
                class_grup.Properties.Add(CreateNumVarTextBox<FIELD_ID>(
                   1357, "Tiefe", FIELD_ID.VORDERSTUCK_TIEFE, _traverse));
                //Ausrichtung
                _traverse_Vorderstueck_Ausrichtung =
                  CreateComboBox<FIELD_ID>(
                  796,
                  "Ausrichtung",
                  FIELD_ID.VORDERSTUCK_AUSRICHTUNG, _traverse, comboAusrichtung);

                class_grup.Properties.Add(_traverse_Vorderstueck_Ausrichtung);
                class_grup.Properties.Add(new EmptyPropertyViewModel());
            }
            return class_grup;
        }

        /// <summary>
        /// Gruppe Traverse - Hinterstuck anlegen
        /// </summary>
        /// <returns></returns>
        private GroupPropertyViewModel FillGroupPropertyTraverseHinterstuck()
        {
            // Mirrors the Vorderstück group, with the HINTENSTUCK fields, text 9005 and
            // "Einrückung von der Hinterkante" (9008).
            GroupPropertyViewModel class_grup = new GroupPropertyViewModel();
            class_grup.Label = Translate(9005, "Traverse - Hinterstück");
            class_grup.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION);

            if (Traverse != null)
            {
                //Ausrichtung Traverse
                ObservableCollection<DataListElement> comboAusrichtung = _dataList.GetList(IMOSDATALIST_TYPE.AUSRICHTUNG_TRAVERSE);

                //Überstand links
                class_grup.Properties.Add(CreateNumVarTextBox<FIELD_ID>(
                   6628, "Überstand links", FIELD_ID.HINTENSTUCK_UBERSTANDS_L, _traverse));
                //Überstand rechts
                class_grup.Properties.Add(CreateNumVarTextBox<FIELD_ID>(
                   6629, "Überstand rechts", FIELD_ID.HINTENSTUCK_UBERSTANDS_R, _traverse));
                //Einrückung von der Hinterkante
                class_grup.Properties.Add(CreateNumVarTextBox<FIELD_ID>(
                   9008, "Einrückung von der Hinterkante", FIELD_ID.HINTENSTUCK_EINRUCKUNG, _traverse));
                //Tiefe
                class_grup.Properties.Add(CreateNumVarTextBox<FIELD_ID>(
                   1357, "Tiefe", FIELD_ID.HINTENSTUCK_TIEFE, _traverse));
                //Ausrichtung
                _traverse_Hintenstueck_Ausrichtung =
                  CreateComboBox<FIELD_ID>(
                  796,
                  "Ausrichtung",
                  FIELD_ID.HINTENSTUCK_AUSRICHTUNG, _traverse, comboAusrichtung);
                
                class_grup.Properties.Add(_traverse_Hintenstueck_Ausrichtung);
                class_grup.Properties.Add(new EmptyPropertyViewModel());
            }
            return class_grup;
        }
        #endregion

        /// <summary>
        /// Static, so it needs no view model instance. A null or empty name does nothing. Otherwise
        /// the Cabin is deleted first and then its xmlMITTELBÖDEN article attributes under the same
        /// name. The temporary flag is passed only to Cabin.Delete.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            if (!string.IsNullOrEmpty(name))
            {
                Cabin.Delete(sqlConnect, name, temporary);
                ArticleXmlItemAttrData article_data = new ArticleXmlItemAttrData();
                article_data.Delete((int)WPFFramework.HelperClassen.IMOSVARIABLELIST_TYPE.xmlMITTELBÖDEN, name);
            }
        }
   }
}
