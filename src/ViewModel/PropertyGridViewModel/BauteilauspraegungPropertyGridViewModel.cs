/*
 * Edits one part-definition record (a KmsDataModel) in a property grid and writes it back to the
 * database together with its edges, machinings, connection situations and article XML data.
 * FillPropertyGrid loads the record by name and calls CreateProperies. CreateProperies builds the
 * groups, and every field in them is keyed by a FIELD_ID value. The overridden Get/Set accessors
 * turn each key back into a model field and keep the drawing control (top) and the edge grid in
 * step. OnFocusedItem picks the bottom control from the focused field or from a pending machining
 * click. SaveData, SaveAs and DeleteItem then write or remove the record and its dependent tables
 * in a fixed order.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;
using ElementManagerControl.ViewModel.InteractiveControls;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bauteile;
using imos.Data.Services.Data;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using WPFFramework;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.Services.Message;
using ImageSource = System.Windows.Media.ImageSource;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// The Create… helpers are each given a FIELD_ID and _kms. The overridden generic accessors
    /// below map that pair back to a KmsDataModel member. A key left out of an accessor's switch
    /// falls back to that accessor's default value.
    /// </summary>
    public class BauteilauspraegungPropertyGridViewModel : BasePropertyGridViewModel
    {
        #region Enums

        /// <summary>
        /// Keys for every editable field. SetPropertyGrid turns a field id string back into a
        /// member with Enum.Parse, so renaming a member also changes the string it accepts.
        /// </summary>
        private enum FIELD_ID
        {
            // Grundeinstellungen
            BAUTEIL_TYP,
            BAUTEIL_KATEGORIE,
            VORGABEMASS_X,
            VORGABEMASS_Y,
            VORGABEMASS_Z,

            // Aussenflächen
            BESCHICHTUNG_OBEN,
            FARBINFO_OBEN,
            BESCHICHTUNG_UNTEN,
            FARBINFO_UNTEN,
            MASERUNGSWINKEL_OBEN,
            MASERUNGSWINKEL_UNTEN,
            VOR_FORMAT_BESCHICHTEN,

            // Kanten
            KANTEN_GRUNDFORM,

            // Bauteil / Konstruktion
            GRUND_TRAEGERPLATTE_MATERIAL,
            GRUND_TRAEGERPLATTE_MASERUNGSWINKEL,

            // Verformungen
            BIEGEKONTUR,
            BIEGEKONTUR_RICHTUNG,

            // Kanten
            KANTEN_LISTE,
            // Erweitert
            INFONAME
        }

        #endregion

        #region Field

        /// <summary>
        /// Holds the machining view models made by FillBearbeitungen, in creation order. SaveData
        /// and SaveAs number the stored machinings by walking this list, so the order decides each
        /// entry's numbering.
        /// </summary>
        private IList<BearbeitungPropertyGridViewModel> _listBearbeitungVM = new List<BearbeitungPropertyGridViewModel>();
        /// <summary>
        /// Set by bearbeitungVM_OnImageShiftClick and used once by OnFocusedItem, which moves it
        /// into _bearbeitControl and resets this field to null.
        /// </summary>
        private BearbeitungPropertyGridViewModel _intControl;
        /// <summary>
        /// The machining view model that receives the values picked in the bottom point,
        /// orientation, direction and end-form controls.
        /// </summary>
        private BearbeitungPropertyGridViewModel _bearbeitControl;
        /// <summary>
        /// Arguments of the last image-shift click. OnFocusedItem reads InterType, Value, Formula
        /// and LengthType from them.
        /// </summary>
        private InteractiveControlArgs _intControlsArgs;

        /// <summary>
        /// Part-type field with a button. Its click handler is attached in FillDefaultSettings and
        /// detached in Deinitialize.
        /// </summary>
        private TextBoxWithButtonPropertyViewModel _mppStatControlViewModel;
        /// <summary>
        /// Bottom control for the start point in XY. Before each new instance is built, the old
        /// instance's handler is detached.
        /// </summary>
        private BearbeitungXYPunktControlViewModel _bearbeitungXYPunktControlViewModel;
        /// <summary>
        /// Bottom control for the XY end point, replaced the same way as the start-point control.
        /// </summary>
        private BearbeitungXYPunktControlViewModel _bearbeitungXYEndPunktControlViewModel;
        /// <summary>
        /// Bottom control for the start point in Z.
        /// </summary>
        private BearbeitungZPunktControlViewModel _bearbeitungZPunktControlViewModel;
        /// <summary>
        /// Bottom control for the Z end point.
        /// </summary>
        private BearbeitungZPunktControlViewModel _endZPunktControlViewModel;
        /// <summary>
        /// Linear-division control, shared by two paths. The image-shift handler always builds a
        /// new one, while OnFocusedItem reuses an existing instance.
        /// </summary>
        private LinearDivisionControlViewModel _linearDivisionControl;
        /// <summary>
        /// Orientation carousel. A new one is built each time an orientation-type machining field
        /// is focused.
        /// </summary>
        private ImageCarouselViewModel _orientierungControlViewModel;
        private ImageCarouselViewModel _richtungControlViewModel;
        private ImageCarouselViewModel _endformControlViewModel;
        private ImageCarouselViewModel _kategorieControlViewModel;
        /// <summary>
        /// Two fixed entries, filled by FillPartTypeList. Their indexes 0 and 1 match the
        /// single-part and multi-part texts chosen from Mppstat.
        /// </summary>
        private ObservableCollection<DataListElement> _partTypeList = new ObservableCollection<DataListElement>();
        /// <summary>
        /// Position in the category combo of the item whose Key equals Partcatego, or -1 if there
        /// is none. GetComboBoxValue returns it, and it is also the start index of the category
        /// carousel.
        /// </summary>
        private int _indexKmskategorie;
        /// <summary>
        /// Category combo. OnFocusedItem compares the focused item against it to decide whether to
        /// show the category carousel.
        /// </summary>
        private ComboBoxPropertyViewModel _comboKategorie;
        /// <summary>
        /// Bend-direction combo. Its Image is cleared when a new direction is chosen.
        /// </summary>
        private ComboBoxPropertyViewModel _combobiegerichtung;
        /// <summary>
        /// Expander that hosts the connection-situation list. Its label shows the current entry
        /// count.
        /// </summary>
        private GroupWithUserControlPropertyViewModel _verbindungssituationenGroup;
        /// <summary>
        /// Only created when the dongle feature check passes. SaveData and SaveAs forward to it
        /// when it is not null.
        /// </summary>
        private ArticleXmlItemGroupPropertyViewModel _articleXmlGroup;
        /// <summary>
        /// Translated base text of the connection-situation label, kept so that the count suffix
        /// can be rebuilt after adds and removes.
        /// </summary>
        private string _labelVerbindungssituationen;
        private BaseInteracviteControlViewModel _interactiveControlBottom;

        /// <summary>
        /// Resolved in the constructor and used to drop the part from the favourites on delete.
        /// </summary>
        private IimosFavoriteList _favouriteList;
        /// <summary>
        /// Resolved in the constructor and supplies the category list for the category combo.
        /// </summary>
        private IimosDataList _dataList;
        /// <summary>
        /// The record being edited. It is created on first use by LoadData or GetMainDataBaseItem
        /// and then kept for later loads.
        /// </summary>
        protected KmsDataModel _kms;
        /// <summary>
        /// Passed to every LinearDivisionControlViewModel built here.
        /// </summary>
        private imosGenDLLPainterWrapper imosGen = new imosGenDLLPainterWrapper();

        /// <summary>
        /// Top coating combo, kept so that SetPropertyGrid can apply a coating chosen in the
        /// history view.
        /// </summary>
        private FavoriteComboBoxPropertyViewModel _surf1;
        /// <summary>
        /// Bottom coating combo, kept for the same reason as _surf1.
        /// </summary>
        private FavoriteComboBoxPropertyViewModel _surf2;

        /// <summary>
        /// Carrier-board grain angle field. It is enabled only while _kms.HasMatGrain is true and
        /// is re-evaluated after the material changes.
        /// </summary>
        private NumVarTextBoxPropertyViewModel _maserungMaterial;
        /// <summary>
        /// Top grain angle field. It is enabled only while _kms.HasSurfTopGrain is true.
        /// </summary>
        private NumVarTextBoxPropertyViewModel _maserungBeschichtungOben;
        /// <summary>
        /// Bottom grain angle field. It is enabled only while _kms.HasSurfBottomGrain is true.
        /// </summary>
        private NumVarTextBoxPropertyViewModel _maserungBeschichtungUnten;

        /// <summary>
        /// Base-shape combo, kept so that SetPropertyGrid can select a shape that comes back from
        /// the KmsBauteilKante history.
        /// </summary>
        private FavoriteComboBoxPropertyViewModel _grundform;
        /// <summary>
        /// Edge grid. FillKantenGroup rebuilds it, and the painter,
        /// RefreshInteractivControlAndKantenGrid and the save paths all read or write it.
        /// </summary>
        private KMSKantenListeViewModel _kmsKantenGrid;
        private GroupPropertyViewModel _multielementGroup;
        private GroupPropertyViewModel _kantenGroup;
        /// <summary>
        /// Host interface used to read and write part data, run dialogs and resolve variables. It
        /// may be null, and most callers check for that.
        /// </summary>
        protected IimosAPIInterface _apiInterface;

        /// <summary>
        /// Raised after the part-type dialog has run and the grid has been reloaded, with _kms as
        /// the sender.
        /// </summary>
        public event EventHandler OnMppStateChange;

        /// <summary>
        /// Connection-situation list for the current part. It is replaced and disposed on each
        /// FillBearbeitungen call, and it has its own change flag and save methods.
        /// </summary>
        private VerbindungssituationListeViewModel _verbindungssituation;
        /// <summary>
        /// Target of SetPropertyGrid for the KmsBauteilBearb item type. It is assigned by
        /// _bohrloecheVM_OnFavoritClick.
        /// </summary>
        private BearbeitungPropertyGridViewModel _bearbeitungVM;
        /// <summary>
        /// Drawing control shown at the top. Edge edits and edge selections arrive from it through
        /// OnControlPropertyChanged.
        /// </summary>
        protected ImosGenPainterControlViewModel _imosGenPainterControl;
        /// <summary>
        /// Every machining record loaded for the part, before it is split by Type in
        /// FillBearbeitungen.
        /// </summary>
        private IEnumerable<IBearbeitung> _kmsbearbListe;
        /// <summary>
        /// The combo whose favourite button was clicked last. SetPropertyGrid writes the history
        /// choice back into it for several item types.
        /// </summary>
        private FavoriteComboBoxPropertyViewModel _currentFavorite;

        #endregion

        #region Properties

        /// <summary>
        /// Set once to the drawing control in the constructor. It raises no change notification, so
        /// the view binds it only once.
        /// </summary>
        public BaseInteracviteControlViewModel InteractiveControlTop { get; set; }

        /// <summary>
        /// Raises a change notification whenever it is replaced, so the view swaps in the new
        /// bottom control.
        /// </summary>
        public BaseInteracviteControlViewModel InteractiveControlBottom
        {
            get { return _interactiveControlBottom; }
            set
            {
                _interactiveControlBottom = value;
                OnPropertyChanged(() => InteractiveControlBottom);
            }
        }

        /// <summary>
        /// True when the loaded machinings contain any entry of Type 9, and false before
        /// FillBearbeitungen has run. SaveData and SaveAs ask for confirmation when this is true.
        /// For example, entries of Type 3, 9 and 10 give true.
        /// </summary>
        public bool KmsbearbListeHatObjekte
        {
            get
            {
                if (_kmsbearbListe != null)
                {
                    return _kmsbearbListe.Any(p => p.Type == 9);
                }
                return false;
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Each TryResolve leaves its field null when no service is registered. The drawing control
        /// is created with the "PARTDEFINITION" key and becomes the top control. Its
        /// property-change event is subscribed here so that edge edits in the drawing reach the
        /// edge grid.
        /// </summary>
        public BauteilauspraegungPropertyGridViewModel()
        {
            ServiceLocator.TryResolve(out _dataList);
            ServiceLocator.TryResolve(out _messageBroker);
            ServiceLocator.TryResolve(out _apiInterface);
            ServiceLocator.TryResolve(out _favouriteList);

            InteractiveControlBottom = new ElementManagerControl.ViewModel.InteractiveControls.ImageControlViewModel();
            _imosGenPainterControl = new ImosGenPainterControlViewModel("PARTDEFINITION");
            InteractiveControlTop = _imosGenPainterControl;
            _imosGenPainterControl.OnControlPropertyChanged += _imosGenPainterControl_OnControlPropertyChanged;
        }

        #endregion

        #region Overrides

        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// The machining view models are unsubscribed and disposed first, then the drawing control.
        /// The type-button handler is removed before the base cleanup runs.
        /// </summary>
        protected override void Deinitialize()
        {
            DestroyBearbeitungList();
            if (_imosGenPainterControl != null)
            {
                _imosGenPainterControl.Dispose();
            }
            if (_mppStatControlViewModel != null)
            {
                _mppStatControlViewModel.OnButtonClick -= _multielementGroup_OnButtonClick;
            }
            base.Deinitialize();
        }

        #endregion

        #region Functions

        /// <summary>
        /// Prompts only when DataChanged is set and saves on Yes. On No the edits stay in memory,
        /// but a later reload from the database discards them.
        /// </summary>
        private void SaveItem()
        {
            if (DataChanged)
            {
                string information    = Translate(10405, "Möchten Sie die vorgenommenen Änderungen speichern?");
                var    messageBoxHelp = new MessageBoxHelper(Translate(9117, "Speichern"),
                                                             information,
                                                             MessageBoxImage.Question, null);
                MessageBoxResult result = messageBoxHelp.ShowYesNoBox();
                if (result == MessageBoxResult.Yes)
                {
                    SaveData();
                }
            }
        }

        /// <summary>
        /// Any key beginning with "EDGE[" is passed to the edge grid as a change to one edge.
        /// "DRAWING.SELECTED_EDGE" expands the edge group and selects the edge at the parsed index.
        /// A value that cannot be parsed as an integer selects nothing. A null list is ignored.
        /// </summary>
        protected void _imosGenPainterControl_OnControlPropertyChanged(params InteractiveControlProperty[] list)
        {
            if (list != null)
            {
                foreach (var control in list)
                {
                    // IndexOf returning 0 means the key starts with the prefix, so every indexed
                    // edge key matches.
                    if (control.Key.IndexOf("EDGE[") == 0)
                    {
                        if (_kmsKantenGrid != null)
                        {
                            _kmsKantenGrid.ModifiziereKante(control);
                        }
                    }
                    if (string.Compare(control.Key, "DRAWING.SELECTED_EDGE") == 0)
                    {
                        if (_kmsKantenGrid != null)
                        {
                            _kantenGroup.IsExpanded = true;
                            int col;
                            if (ViewModelBase.TryParseInvariantCulture(control.Value.ToString(), out col))
                            {
                                _kmsKantenGrid.SelectKante(col);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reuses the existing model object for each name and calls Read on it. ImosVari is passed
        /// in as the resolver for variable names.
        /// </summary>
        public virtual void LoadData(string Name)
        {
            if (_kms == null)
            {
                _kms = new KmsDataModel(_sqlConnect, ImosVari);
            }

            _kms.Read(Name);
        }

        /// <summary>
        /// Creates an empty model with ReadEmptyFields when nothing has been loaded yet, so the
        /// caller always gets a non-null item.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_kms == null)
            {
                _kms = new KmsDataModel(_sqlConnect, ImosVari);
                _kms.ReadEmptyFields();
            }

            return _kms;
        }

        /// <summary>
        /// Returns the host's value for the variable name when the host knows it. Otherwise the
        /// name itself is returned, so an unknown "ABC" resolves to "ABC".
        /// </summary>
        private string ImosVari(string varName)
        {
            string res = varName;
            string s;
            if (_apiInterface != null && _apiInterface.GetVariableValueVari(varName, out s))
            {
                res = s;
            }
            return res;
        }

        /// <summary>
        /// Coming back from the history view may change the material or coating, so the grain flags
        /// are refreshed.
        /// </summary>
        public override void AcceptingFromHistory(EnumShare.SelectedObjItemType comingFrom)
        {
            base.AcceptingFromHistory(comingFrom);
            RefreshGrain(comingFrom);
        }

        /// <summary>
        /// Cancelling refreshes the same way as accepting, so the enabled state matches whatever
        /// the model now holds.
        /// </summary>
        public override void CancellingFromHistory(EnumShare.SelectedObjItemType comingFrom)
        {
            base.CancellingFromHistory(comingFrom);
            RefreshGrain(comingFrom);
        }

        /// <summary>
        /// Only MaterialAttributes and SurfaceCoating cause a refresh, and other item types are
        /// ignored. A coating return refreshes both top and bottom because the item type does not
        /// say which side was edited.
        /// </summary>
        private void RefreshGrain(EnumShare.SelectedObjItemType hierarchyItemType)
        {
            if (_kms != null)
            {
                switch (hierarchyItemType)
                {
                    case EnumShare.SelectedObjItemType.MaterialAttributes:
                        _kms.RefreshMatGrain();
                        if (_maserungMaterial != null)
                        {
                            _maserungMaterial.Enabled = _kms.HasMatGrain;
                        }
                        break;
                    case EnumShare.SelectedObjItemType.SurfaceCoating:
                        _kms.RefreshSurfTopGrain();
                        if (_maserungBeschichtungOben != null)
                        {
                            _maserungBeschichtungOben.Enabled = _kms.HasSurfTopGrain;
                        }
                        _kms.RefreshSurfBottomGrain();
                        if (_maserungBeschichtungUnten != null)
                        {
                            _maserungBeschichtungUnten.Enabled = _kms.HasSurfBottomGrain;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The host reads the part data before the model is loaded. The drawing is reset and the
        /// help images are cleared. Name is taken from the loaded record, the drawing is told the
        /// requested name, and then every group is rebuilt.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            if (_apiInterface != null)
            {
                // Done before LoadData so that host-side values, such as the Z dimension and
                // machining counts, belong to this part.
                _apiInterface.ReadKmsBauteilData(name);
            }

            if (_imosGenPainterControl != null)
            {
                _imosGenPainterControl.ResetProperties();
            }

            Image1 = null;
            Image2 = null;

            LoadData(name);

            if (_kms != null)
            {
                Name = _kms.Name;
            }

            InteractiveControlTop.Refresh(
                                          new InteractiveControlProperty() { Key = "NAME", Value = name });

            CreateProperies();
        }

        /// <summary>
        /// Index 0 is the single-element part and index 1 the multi-element part, the same two
        /// cases that GetStringValue picks from Mppstat.
        /// </summary>
        private void FillPartTypeList()
        {
            _partTypeList.Clear();

            // Einfachbauteil
            var item = new DataListElement();
            item.Index = 0;
            item.Name  = Translate( /*Singleelement*/ 5095, "Einfachbauteil");
            _partTypeList.Add(item);

            // Mehrfachbauteil
            item       = new DataListElement();
            item.Index = 1;
            item.Name  = Translate( /*Multielement*/ 5094, "Mehrfachbauteil");
            _partTypeList.Add(item);
        }

        /// <summary>
        /// Unsubscribes and disposes each view model before clearing the list, so old instances
        /// stop calling back into this grid.
        /// </summary>
        private void DestroyBearbeitungList()
        {
            if (_listBearbeitungVM != null)
            {
                foreach (var bearbeitungPropertyGridViewModel in _listBearbeitungVM)
                {
                    bearbeitungPropertyGridViewModel.OnFavoritClick    -= bearbeitungVM_OnFavoritClick;
                    bearbeitungPropertyGridViewModel.OnImageShiftClick -= bearbeitungVM_OnImageShiftClick;
                    bearbeitungPropertyGridViewModel.Dispose();
                }
                _listBearbeitungVM.Clear();
            }
        }

        /// <summary>
        /// Groups are added in display order. The category combo is built first, in
        /// FillDefaultSettings, and findIndex reads it. Old machining view models are destroyed
        /// before FillBearbeitungen adds new ones to the list. The old property set is destroyed
        /// only after the new one is complete, then swapped in and announced.
        /// </summary>
        public void CreateProperies()
        {
            var properties = new ObservableCollection<BasePropertyViewModel>();

            DestroyBearbeitungList();

            properties.Add(FillDefaultSettings());

            properties.Add(FillMultielementGroup());

            // Timestamps around the edge and machining groups. The elapsed milliseconds for each
            // step are written to the console.
            var hmsStart = DateTime.Now;
            properties.Add(FillKantenGroup());
            var hmsMappingKanten = DateTime.Now;
            var diffKanten       = hmsMappingKanten - hmsStart;
            Console.WriteLine("CreateProperies FillKantenGroup -->" + diffKanten.TotalMilliseconds.ToString());

            properties.Add(FillBearbeitungen());
            var diffArb = DateTime.Now - hmsMappingKanten;
            Console.WriteLine("CreateProperies FillBearbeitungen -->" + diffArb.TotalMilliseconds.ToString());

            // The article-XML group is added only when the dongle reports the CloudWriterSupport
            // feature.
            if (DongleHelperClass.FeatureIdExistsEx(HardlockFeatureId.CloudWriterSupport))
            {
                _articleXmlGroup = FillGroupProperty_ArticleXml();
                properties.Add(_articleXmlGroup);
            }

            AddDbUsedByGroup(properties, _kms);

            // Called after the new collection is complete, so it disposes the old Properties,
            // which are replaced on the next line.
            DestroyProperties();

            Properties = properties;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// Creates a new group on each rebuild. RefreshMultielementGroup fills its contents, and it
        /// is called again whenever the part type changes.
        /// </summary>
        private GroupPropertyViewModel FillMultielementGroup()
        {
            _multielementGroup = new GroupPropertyViewModel();

            RefreshMultielementGroup();

            _multielementGroup.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPPARTTYPE_16);

            return _multielementGroup;
        }

        /// <summary>
        /// Attached to the part-type button in FillDefaultSettings. For the imosGen host it only
        /// shows a notice. Otherwise it saves pending edits, runs the host's part-type dialog and
        /// reloads the whole grid, because the dialog changes data that the grid only reads.
        /// </summary>
        private void _multielementGroup_OnButtonClick(object sender, EventArgs e)
        {
            if (_apiInterface == null)
            {
                imosLogging.Log(CoderE.Client, SeverityE.Debug,
                                "BauteilauspraegungPropertyGridViewModel._multielementGroup_OnButtonClick(object, EventArgs): _apiInterface == null");
                return;
            }

            var imosGenApiInterface = _apiInterface as imosGenAPIInterface;
            if (imosGenApiInterface != null)
            {
                var imosGenProductName = Translation.Translate(99999, "<PRODUCTNAME>");
                var infoText           = Translation.Translate(9909,
                                                               "Dieser Dialog steht leider nur im CAD zur Verfügung.");
                var messageBoxHelp = new MessageBoxHelper(imosGenProductName,
                                                          infoText,
                                                          MessageBoxImage.Exclamation);

                messageBoxHelp.ShowOKBox();
            }
            else
            {
                // Uses the dispatcher window handle unless the settings hold a MAIN_WINDOW_HANDLE,
                // which then becomes the dialog owner.
                IntPtr mainHandle = UIDispatcher.WindowHandle;
                if (_appSettings != null)
                {
                    object oHandle = _appSettings.GetSetting("MAIN_WINDOW_HANDLE");
                    if (oHandle != null)
                    {
                        mainHandle = (IntPtr) oHandle;
                    }
                }
                // Offers to save first, because FillPropertyGrid below reloads from the database
                // and would drop unsaved edits.
                SaveItem();
                // The expander state is pushed before the rebuild and popped after it, so groups
                // keep their open or closed state across the reload.
                PushExpanderState();

                // The host re-reads the stored part so that the dialog starts from the saved
                // values.
                _apiInterface.ReadKmsBauteilData(_kms.Name);

                _apiInterface.DoKmsBauteilTypDlg(mainHandle);

                FillPropertyGrid(_kms.Name);
                // Listeners are told after the reload, so they see the updated Mppstat.
                if (OnMppStateChange != null)
                {
                    OnMppStateChange(_kms, EventArgs.Empty);
                }

                PopExpanderState();
            }
        }

        /// <summary>
        /// Clears the group's existing children before refilling it. Without a loaded model the
        /// group stays empty and has no label.
        /// </summary>
        private void RefreshMultielementGroup()
        {
            if (_multielementGroup.Properties != null && _multielementGroup.Properties.Count > 0)
            {
                _multielementGroup.DestroyProperties(true);
            }
            if (_kms != null)
            {
                _multielementGroup.Label = Translate(19741, "Bauteil / Konstruktion");
                FillGrundTraegerplatteGroup();
            }
        }

        /// <summary>
        /// For a multi-element part (Mppstat above 0) the material row, the grain row and the
        /// spacer after them are hidden. Coating, colour and pre-coating rows stay visible. For
        /// example, Mppstat 1 hides those three rows and Mppstat 0 shows them.
        /// </summary>
        private void FillGrundTraegerplatteGroup()
        {
            bool visible = (_kms.Mppstat <= 0);
            _multielementGroup.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_GRTRPL);

            var material = CreateFavoriteEditableComboBox(19742, "Material Trägerplatte", FIELD_ID.GRUND_TRAEGERPLATTE_MATERIAL, _kms,
                                                          EnumShare.FavoriteListType.KMSMaterials);
            material.IsVisible = visible;
            _multielementGroup.Properties.Add(material);

            // The grain angle starts enabled only if the material has grain. The field is stored
            // so that later material changes and history returns can re-evaluate it.
            var grain = CreateNumVarTextBox(19743, "Maserungswinkel Trägerplatte", FIELD_ID.GRUND_TRAEGERPLATTE_MASERUNGSWINKEL, _kms);
            grain.IsVisible = visible;
            if (_kms != null)
            {
                grain.Enabled = _kms.HasMatGrain;
            }
            _multielementGroup.Properties.Add(grain);
            _maserungMaterial = grain;


            var emptyPropertyViewModel = new EmptyPropertyViewModel();
            emptyPropertyViewModel.IsVisible = visible;
            _multielementGroup.Properties.Add(emptyPropertyViewModel);

            // Stored so that SetPropertyGrid can select a coating picked elsewhere.
            _surf1 = CreateFavoriteEditableComboBox(5041, "Beschichtung oben", FIELD_ID.BESCHICHTUNG_OBEN, _kms, EnumShare.FavoriteListType.KMSSurfaces);
            _multielementGroup.Properties.Add(_surf1);
            // Starts enabled only if the top coating has grain. It is re-evaluated whenever
            // BESCHICHTUNG_OBEN changes.
            var topGrain = CreateNumVarTextBox(11174, "Maserungswinkel oben", FIELD_ID.MASERUNGSWINKEL_OBEN, _kms);
            if (_kms != null)
            {
                topGrain.Enabled = _kms.HasSurfTopGrain;
            }
            _multielementGroup.Properties.Add(topGrain);
            _maserungBeschichtungOben = topGrain;
            VarTextBoxPropertyViewModel color = CreateVarTextBox(9798, "Farbinformation oben", FIELD_ID.FARBINFO_OBEN, _kms);
            _multielementGroup.Properties.Add(color);

            _surf2 = CreateFavoriteEditableComboBox(5042, "Beschichtung unten", FIELD_ID.BESCHICHTUNG_UNTEN, _kms,
                                                    EnumShare.FavoriteListType.KMSSurfaces);
            _multielementGroup.Properties.Add(_surf2);
            // The bottom-side grain field, handled the same way as the top one through
            // HasSurfBottomGrain.
            var botGrain = CreateNumVarTextBox(11175, "Maserungswinkel unten", FIELD_ID.MASERUNGSWINKEL_UNTEN, _kms);
            if (_kms != null)
            {
                botGrain.Enabled = _kms.HasSurfBottomGrain;
            }
            _multielementGroup.Properties.Add(botGrain);
            _maserungBeschichtungUnten = botGrain;
            VarTextBoxPropertyViewModel colorBot = CreateVarTextBox(9799, "Farbinformation unten", FIELD_ID.FARBINFO_UNTEN, _kms);
            _multielementGroup.Properties.Add(colorBot);

            // The stored value is inverted: the checked state means Formfinish 0.
            var formFin = CreateCheckBox(5349, "Vor dem Formatieren beschichten", FIELD_ID.VOR_FORMAT_BESCHICHTEN, _kms);
            _multielementGroup.Properties.Add(formFin);

            _multielementGroup.Properties.Add(new EmptyPropertyViewModel());
        }

        /// <summary>
        /// Builds the basic settings group. The category list comes from the data list service, and
        /// its current position is computed after the combo exists.
        /// </summary>
        public GroupPropertyViewModel FillDefaultSettings()
        {
            var defaultGroup = new GroupPropertyViewModel
                               {
                                   Label = Translate( /* Grundeinstellungen*/ 19713, "Grundeinstellungen"),
                                   Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA)
                               };

            _comboKategorie = CreateComboBox(Translate( /*Kategorie*/ 9199, "Kategorie"), FIELD_ID.BAUTEIL_KATEGORIE, _kms,
                                             _dataList.GetList(IMOSDATALIST_TYPE.KMS_KATEGORIE));
            // findIndex searches the combo's items by Key, so it must run after the combo is
            // created. Partcatego 3, for example, matches the item whose Key is "3".
            _indexKmskategorie = findIndex(_kms.Partcatego.ToString());
            defaultGroup.Properties.Add(_comboKategorie);
            if (_messageBroker != null)
            {
                // Sends a focus message for the category combo, the same message type that
                // OnFocusedItem takes, so the category carousel can be shown.
                _messageBroker.TryReceive(new PropertyItemFocusedMessage
                                          {
                                              FocusedItem = _comboKategorie
                                          });
            }

            // The part type can only be changed through the button's dialog, so the text box is
            // disabled.
            _mppStatControlViewModel = CreateTextBoxWithButton( /*Bauteiltyp*/ 5093, "Bauteiltyp", FIELD_ID.BAUTEIL_TYP, _kms);
            _mppStatControlViewModel.OnButtonClick += _multielementGroup_OnButtonClick;
            _mppStatControlViewModel.TextBoxEnabled = false;
            defaultGroup.Properties.Add(_mppStatControlViewModel);

            defaultGroup.Properties.Add(new EmptyPropertyViewModel());

            NumTextBoxPropertyViewModel spdx = CreateNumTextBox(10725, "Vorgabemaß X", FIELD_ID.VORGABEMASS_X, _kms,
                                                                NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            defaultGroup.Properties.Add(spdx);
            NumTextBoxPropertyViewModel spdy = CreateNumTextBox(10726, "Vorgabemaß Y", FIELD_ID.VORGABEMASS_Y, _kms,
                                                                NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            defaultGroup.Properties.Add(spdy);
            // The Z dimension is shown read-only. GetStringValue takes it from the host or falls
            // back to the thickness.
            NumTextBoxPropertyViewModel spdz       = CreateNumTextBox(10727, "Vorgabemaß Z", FIELD_ID.VORGABEMASS_Z, _kms, NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            spdz.Enabled = false;
            defaultGroup.Properties.Add(spdz);

            defaultGroup.Properties.Add(new EmptyPropertyViewModel());

            FavoriteEditableComboBoxPropertyViewModel context = CreateFavoriteEditableComboBox(
                                                                                               /*Fertigungsinformation*/ 7190, "Fertigungsinformation",
                                                                                               FIELD_ID.INFONAME, _kms,
                                                                                               EnumShare.FavoriteListType.KMSProInfo);
            defaultGroup.Properties.Add(context);

            defaultGroup.Properties.Add(new EmptyPropertyViewModel());
            return defaultGroup;
        }

        /// <summary>
        /// Builds the edge group: a base-shape combo, then a new edge grid filled from the
        /// drawing's edge count.
        /// </summary>
        private GroupPropertyViewModel FillKantenGroup()
        {
            _kantenGroup       = new GroupPropertyViewModel();
            _kantenGroup.Label = Translate( /*Kanten*/ 5043, "Kanten");
            _kantenGroup.Icon  = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPEDGE_16);
            _kantenGroup.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE);

            _grundform = CreateFavoriteEditableComboBox(
                                                        /*Grundform*/ 10700, "Grundform", FIELD_ID.KANTEN_GRUNDFORM, _kms,
                                                        EnumShare.FavoriteListType.KMSProfileEdge);
            _kantenGroup.Properties.Add(_grundform);

            // The previous grid is unsubscribed and disposed before it is replaced, so its events
            // no longer reach this grid.
            if (_kmsKantenGrid != null)
            {
                _kmsKantenGrid.OnFavoriteClick                  -= _kmsKantenGrid_OnFavoriteClick;
                _kmsKantenGrid.OnChangeInteractiveControl       -= _kmsKantenGrid_OnChangeInteractiveControl;
                _kmsKantenGrid.Dispose();
                _kmsKantenGrid = null;
            }
            _kmsKantenGrid = new KMSKantenListeViewModel(_sqlConnect);
            _kmsKantenGrid.OnFavoriteClick            += _kmsKantenGrid_OnFavoriteClick;
            _kmsKantenGrid.OnChangeInteractiveControl += _kmsKantenGrid_OnChangeInteractiveControl;

            // Binds the grid to the KANTEN_LISTE key and the current model.
            _kmsKantenGrid.SetUniqueId(FIELD_ID.KANTEN_LISTE, _kms, false);
            _kantenGroup.Properties.Add(_kmsKantenGrid);

            // false: the drawing is not told the base shape here. The grid is only filled from the
            // current edge count.
            RefreshInteractivControlAndKantenGrid(false);

            return _kantenGroup;
        }

        /// <summary>
        /// The drawing refresh is queued with BeginInvoke, so it runs later on the UI thread, after
        /// the grid's handler has returned. The lambda checks the drawing for null again because it
        /// may be gone by the time the call runs.
        /// </summary>
        private void _kmsKantenGrid_OnChangeInteractiveControl(params InteractiveControlProperty[] changeParams)
        {
            UIDispatcher.Dispatcher.BeginInvoke(new Action(() =>
                                                           {
                                                               if (_imosGenPainterControl != null)
                                                               {
                                                                   _imosGenPainterControl.Refresh(changeParams);
                                                               }
                                                           }), null);
        }

        /// <summary>
        /// Remembers the clicked combo for SetPropertyGrid. A navigation message is sent only when
        /// HistoryTranslation maps the favourite type to an item type. FolderItem is the selected
        /// item's name, or empty when nothing is selected.
        /// </summary>
        private void _kmsKantenGrid_OnFavoriteClick(object sender, EventArgs e)
        {
            var comboBoxPropertyViewModel = sender as FavoriteComboBoxPropertyViewModel;
            _currentFavorite = comboBoxPropertyViewModel;
            if (_messageBroker != null)
            {
                if (comboBoxPropertyViewModel != null)
                {
                    NavigateItemMessage navigateItemMessage = null;
                    string fodlerItem = String.Empty;
                    if (comboBoxPropertyViewModel.SelectedItem != null)
                    {
                        fodlerItem = comboBoxPropertyViewModel.SelectedItem.Name;
                    }
                    var right = HistoryTranslation.GetRight(comboBoxPropertyViewModel.FavoriteType);
                    if (comboBoxPropertyViewModel != null && right.HasValue)
                    {
                        navigateItemMessage = new NavigateItemMessage
                        {
                            HistoryTreeCallbackHandler = comboBoxPropertyViewModel,
                            CurrentType                = right.Value,
                            FieldId                    = comboBoxPropertyViewModel.FieldId,
                            FolderItem                 = fodlerItem
                        };
                    }
                    if (navigateItemMessage != null)
                    {
                        navigateItemMessage.NewOne = true;
                        _messageBroker.TryReceive(navigateItemMessage);
                    }
                }
            }
        }


        /// <summary>
        /// Binds the article-XML data to the KMS variable list and the current part name.
        /// </summary>
        public ArticleXmlItemGroupPropertyViewModel FillGroupProperty_ArticleXml()
        {
            return new ArticleXmlItemGroupPropertyViewModel(IMOSVARIABLELIST_TYPE.KMS, _kms.Name);
        }

        /// <summary>
        /// Returns a handler that holds the machining type and base label. It opens the host's
        /// machining dialog and then rewrites the expander label with the new count.
        /// </summary>
        private EventHandler memoizer(MachiningType type, ExpanderWithButtonPropertyViewModel expander, string baseLabel)
        {
            var memoType = type;
            var memoLabel = baseLabel;
            return new EventHandler((sender, e) =>
                                    {
                                        if (_apiInterface != null)
                                        {
                                            // MainWindow-Handle von Settings holen,
                                            // nur als Fallback verwenden wir das vom UIDispatcher...
                                            IntPtr mainHandle = UIDispatcher.WindowHandle;
                                            if (_appSettings != null)
                                            {
                                                object oHandle = _appSettings.GetSetting("MAIN_WINDOW_HANDLE");
                                                if (oHandle != null)
                                                {
                                                    mainHandle = (IntPtr) oHandle;
                                                }
                                            }

                                            _apiInterface.DoKmsMachiningDlg(memoType, mainHandle);

                                            if (expander != null)
                                            {
                                                expander.Label = GetMachiningLabel(memoLabel, memoType);
                                            }
                                        }
                                    });
        }

        /// <summary>
        /// Appends the host's machining count in parentheses. For example, base "Nut" with 2
        /// machinings gives "Nut (2)". Without a host the base label is returned.
        /// </summary>
        private string GetMachiningLabel(string baseLabel, MachiningType type)
        {
            string res = baseLabel;

            if (_apiInterface != null)
            {
                res = string.Format("{0} ({1})", baseLabel,
                                    _apiInterface.CountKmsMachinings(type));
            }

            return res;
        }

        /// <summary>
        /// Combines the base change flag with the connection-situation list's own flag. Edits in
        /// that list are tracked there and not in the base.
        /// </summary>
        protected override bool GetDataChanged()
        {
            var dataChanged = base.GetDataChanged();
            if (!dataChanged)
            {
                if (_verbindungssituation != null)
                {
                    dataChanged = (_verbindungssituation.DataChanged);
                }
            }
            return dataChanged;
        }

        /// <summary>
        /// Records the clicked machining view model and its arguments for the next OnFocusedItem
        /// call. For four depth- and width-type fields it shows the linear-division control right
        /// away.
        /// </summary>
        private void bearbeitungVM_OnImageShiftClick(object sender, EventArgs e)
        {
            _intControl      = sender as BearbeitungPropertyGridViewModel;
            _intControlsArgs = e as InteractiveControlArgs;

            BearbeitungInteractiveControlsType typ = _intControlsArgs.InterType;
            switch (typ)
            {
                case BearbeitungInteractiveControlsType.Gewindetiefe:
                case BearbeitungInteractiveControlsType.StartPunkt_Z:
                case BearbeitungInteractiveControlsType.Tiefe:
                case BearbeitungInteractiveControlsType.Breite:
                    _linearDivisionControl = new LinearDivisionControlViewModel(imosGen);
                    _linearDivisionControl.Formular = _intControlsArgs.Formula;
                    // LengthType 0 uses sample dimension X, 1 uses Y, and 2 uses the thickness.
                    // Any other value leaves Length as the new control has it.
                    switch (_intControlsArgs.LengthType)
                    {
                        case 0:
                            _linearDivisionControl.Length = _kms.Sampdim_X;

                            break;

                        case 1:
                            _linearDivisionControl.Length = _kms.Sampdim_Y;

                            break;

                        case 2:

                            // Thk is text, so it is converted to a float and the callback stores
                            // the result as Length.
                            DataFieldConverter.ConvertFloatFromString(_kms.Thk,
                                                                      f =>
                                                                      {
                                                                          _linearDivisionControl.Length = f;
                                                                      });

                            break;
                    }

                    InteractiveControlBottom = _linearDivisionControl;

                    break;
            }
        }

        private void bearbeitungVM_OnFavoritClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the machining group: all machinings, contours, connection situations and the bend
        /// contour. Height comes from the Z field text, or is -1 when that text does not parse.
        /// </summary>
        private GroupPropertyViewModel FillBearbeitungen()
        {
            var gt = new GroupPropertyViewModel
                     {
                         Label  = Translate(5056, "Bearbeitungen"),
                         Icon   = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPMACHINING_16),
                         Image  = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BEARB)
                     };

            float height;
            if (!ViewModelBase.TryParseInvariantCulture(GetStringValue((IKmsDataModel)_kms, FIELD_ID.VORGABEMASS_Z), out height, true))
            {
                height = -1;
            }

            var collection = new KmsBearbCollection(_sqlConnect);

            // Loads every machining record for the part and keeps the full list for
            // KmsbearbListeHatObjekte.
            _kmsbearbListe = collection.GetimosDataCollection(Name).Cast<IBearbeitung>();
            // Type < 9 goes to the general machining view and Type 10 to the contour view. Type 9
            // goes to neither.
            ObservableCollection<IBearbeitung> bearbeitungListeAlle =
                new ObservableCollection<IBearbeitung>(_kmsbearbListe.Where(p => p.Type < 9));
            var bearbeitung = new AlleBearbeitungenPropertyGridViewModel(Name, BearbeitungPrinzType.KMS, -2, _kms.Sampdim_X, _kms.Sampdim_Y, height,
                                                                         bearbeitungListeAlle);
            bearbeitung.OnFavoritClick    += bearbeitungVM_OnFavoritClick;
            bearbeitung.OnImageShiftClick += bearbeitungVM_OnImageShiftClick;

            gt.Properties.Add(bearbeitung);

            ObservableCollection<IBearbeitung> bearbeitungListeKont =
                new ObservableCollection<IBearbeitung>(_kmsbearbListe.Where(p => p.Type == 10));
            var kontur = new KonturenPropertyGridViewModel(Name, BearbeitungPrinzType.KMS, -2, bearbeitungListeKont);
            kontur.OnFavoritClick    += bearbeitungVM_OnFavoritClick;
            kontur.OnImageShiftClick += bearbeitungVM_OnImageShiftClick;

            gt.Properties.Add(kontur);

            // Added in this order, which is the order SaveData and SaveAs use to number the stored
            // machinings.
            _listBearbeitungVM.Add(bearbeitung);
            _listBearbeitungVM.Add(kontur);

            _verbindungssituationenGroup = new GroupWithUserControlPropertyViewModel();

            _labelVerbindungssituationen = Translate(5658, "Verbindungssituationen");

            _verbindungssituationenGroup.ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;

            _verbindungssituationenGroup.OnNewButtonClick += verbindungssituationenGroup_OnNewButtonClick;
            _verbindungssituationenGroup.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BEARB_SITU);

            // The old connection list is unsubscribed and disposed before a new one is built from
            // the part name and ConnectID.
            if (_kms != null)
            {
                // Speicherverbrauch begegnen, indem wir die alte Collection entsorgen
                if (_verbindungssituation != null)
                {
                    _verbindungssituation.OnFavoritClick -= KmsVerbindungssituationGrid_OnFavoriteClick;
                    _verbindungssituation.OnRemoveClick -= KmsVerbindungssituationGrid_OnRemoveClick;
                    _verbindungssituation.Dispose();
                    _verbindungssituation = null;
                }

                _verbindungssituation = new VerbindungssituationListeViewModel(_kms.Name, -1, _kms.ConnectID);
                _verbindungssituation.OnFavoritClick += KmsVerbindungssituationGrid_OnFavoriteClick;
                _verbindungssituation.OnRemoveClick  += KmsVerbindungssituationGrid_OnRemoveClick;
            }

            // The label shows the entry count, for example "Verbindungssituationen (3)", or 0 when
            // the list is null.
            _verbindungssituationenGroup.Label = string.Format("{0} ({1})", _labelVerbindungssituationen,
                                                               (_verbindungssituation.VerbindungssituationListe != null)
                                                                   ? _verbindungssituation.VerbindungssituationListe.Count.ToString()
                                                                   : "0");

            _verbindungssituationenGroup.SnapIn = _verbindungssituation;

            gt.Properties.Add(_verbindungssituationenGroup);

            var bkontur = new GroupPropertyViewModel();

            bkontur.Label = Translate(5099, "Biegekontur");
            bkontur.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BEARB_BKONTUR);
            var biegeKontur = CreateFavoriteEditableComboBox(Translate( /*Biegekontur*/ 5099, "Biegekontur"), FIELD_ID.BIEGEKONTUR, _kms, EnumShare.FavoriteListType.KMSBendings);
            bkontur.Properties.Add(biegeKontur);

            // The combo index is stored directly in Benddir: 0 for X-Richtung and 1 for
            // Y-Richtung.
            ObservableCollection<DataListElement> biegeRichtList =
                new ObservableCollection<DataListElement>()
                {
                    new DataListElement {Index = 0, Name = Translate( /*X-Richtung*/ 10704, "X-Richtung")},
                    new DataListElement {Index = 1, Name = Translate( /*Y-Richtung*/ 10705, "Y-Richtung")},
                };

            _combobiegerichtung = CreateComboBox( /*Biegerichtung*/ 10703, "Biegerichtung", FIELD_ID.BIEGEKONTUR_RICHTUNG,
                                                 _kms, biegeRichtList);
            bkontur.Properties.Add(_combobiegerichtung);

            gt.Properties.Add(bkontur);
            return gt;
        }

        /// <summary>
        /// Rebuilds the label from the count carried in RemoveItemArgs. Other argument types leave
        /// the label unchanged.
        /// </summary>
        private void KmsVerbindungssituationGrid_OnRemoveClick(object sender, EventArgs e)
        {
            var removeItemArgs = e as RemoveItemArgs;
            if (removeItemArgs != null)
            {
                _verbindungssituationenGroup.Label = string.Format("{0} ({1})", _labelVerbindungssituationen,
                                                                   removeItemArgs.Count);
            }
        }

        /// <summary>
        /// Stores the sender as the target of the KmsBauteilBearb case in SetPropertyGrid.
        /// </summary>
        private void _bohrloecheVM_OnFavoritClick(object sender, EventArgs e)
        {
            _bearbeitungVM = (BearbeitungPropertyGridViewModel) sender;
        }

        /// <summary>
        /// Adds a new connection entry, then recounts the list for the label.
        /// </summary>
        private void verbindungssituationenGroup_OnNewButtonClick(object sender, EventArgs e)
        {
            if (_verbindungssituation != null)
            {
                _verbindungssituation.AddNewElement();

                _verbindungssituationenGroup.Label = string.Format("{0} ({1})", _labelVerbindungssituationen,
                                                                   (_verbindungssituation.VerbindungssituationListe != null)
                                                                       ? _verbindungssituation.VerbindungssituationListe.Count.ToString()
                                                                       : "0");
            }
        }

        /// <summary>
        /// Remembers the clicked combo. Only the Connections favourite type produces a navigation
        /// message, with item type JointSituation. Other types send nothing.
        /// </summary>
        private void KmsVerbindungssituationGrid_OnFavoriteClick(object sender, EventArgs e)
        {
            var comboBoxPropertyViewModel = sender as FavoriteComboBoxPropertyViewModel;
            _currentFavorite = comboBoxPropertyViewModel;
            if (_messageBroker != null)
            {
                if (comboBoxPropertyViewModel!=null)
                {
                    NavigateItemMessage navigateItemMessage = null;
                    string fodlerItem = String.Empty;
                    if (comboBoxPropertyViewModel.SelectedItem != null)
                    {
                        fodlerItem = comboBoxPropertyViewModel.SelectedItem.Name;
                    }
                    var type = comboBoxPropertyViewModel.FavoriteType;

                    switch (type)
                    {
                        case EnumShare.FavoriteListType.Connections:
                            navigateItemMessage = new NavigateItemMessage
                                                  {
                                                      HistoryTreeCallbackHandler = comboBoxPropertyViewModel,
                                                      CurrentType                = EnumShare.SelectedObjItemType.JointSituation,
                                                      FieldId                    = comboBoxPropertyViewModel.FieldId,
                                                      FolderItem                 = fodlerItem

                                                  };
                            break;
                    }
                    if (navigateItemMessage != null)
                    {
                        navigateItemMessage.NewOne = true;
                        _messageBroker.TryReceive(navigateItemMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a dimension group with X, Y and a read-only Z.
        /// </summary>
        private GroupPropertyViewModel FillVorgabemasseGruppe()
        {
            var prop = new GroupPropertyViewModel
                       {
                           Label = Translate(5078, "Vorgabemasse"),
                           Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPSAMPLEDIMENSION_16),
                           Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BTART_VORG),
                           Properties =
                           {
                               CreateNumTextBox(9130, "Maß X", FIELD_ID.VORGABEMASS_X, _kms, NumBasePropertyViewModel.CONV_TYPE.LENGTH),
                               CreateNumTextBox(9131, "Maß Y", FIELD_ID.VORGABEMASS_Y, _kms, NumBasePropertyViewModel.CONV_TYPE.LENGTH)
                           }
                       };
            NumTextBoxPropertyViewModel spdz = CreateNumTextBox(9766, "Maß Z", FIELD_ID.VORGABEMASS_Z, _kms, NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            spdz.Enabled = false;
            prop.Properties.Add(spdz);

            return prop;
        }

        /// <summary>
        /// Marks the data as write-protected when the record's Sys flag is set. Otherwise it
        /// returns NONE.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            var flag = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_kms != null)
            {
                if (_kms.Sys)
                {
                    flag |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
                }
            }
            return flag;
        }

        /// <summary>
        /// Pulls the edge grid's values into the model before the record is written.
        /// </summary>
        private void UpdateKmsKanten()
        {
            if (_kmsKantenGrid != null)
            {
                _kmsKantenGrid.UpdateKmsKanten();
            }
        }

        /// <summary>
        /// If the part holds Type 9 machinings and the user answers No, the method returns before
        /// anything is written.
        /// </summary>
        public void SaveData()
        {
            if (_kms != null)
            {
                if (KmsbearbListeHatObjekte)
                {
                    string information = Translate(19701, "Dieses Element enthält Verbinder, die nicht mehr unterstützt werden. Durch den Speichervorgang werden diese Verbinder entfernt. Wollen Sie das Element dennoch speichern?");
                    var messageBoxHelp = new MessageBoxHelper(Translate(6512, "Speichern"),
                                                             information,
                                                             MessageBoxImage.Question, null);
                    MessageBoxResult result = messageBoxHelp.ShowYesNoBox();
                    if (result == MessageBoxResult.No)
                    {
                        return;
                    }
                }

                // Edges are synced into the model first, so that Update writes them with the
                // record.
                UpdateKmsKanten();
                // ConnectID is cleared before the record is written, here and in SaveAs alike.
                _kms.ConnectID = string.Empty;
                _kms.Update();
                if (_kmsKantenGrid != null)
                {
                    // Stored edges are deleted, then written again from the grid.
                    KMSKantenListeViewModel.Delete(_sqlConnect, _kms.Name);
                    _kmsKantenGrid.Save();
                }
                if (_verbindungssituation != null)
                {
                    _verbindungssituation.Save(_kms.Name);
                }

                // All stored machinings are deleted, then each view model writes its own starting
                // at a running offset. If the first has Nr 4, the second starts at 4. Only the
                // Type < 9 and Type 10 lists are written back.
                var count = 0;
                KmsBearbCollection.Delete(_sqlConnect, _kms.Name);

                foreach (var bearbeitungPropertyGridViewModel in _listBearbeitungVM)
                {
                    bearbeitungPropertyGridViewModel.Update(count);
                    count += bearbeitungPropertyGridViewModel.Nr;
                }

                // Clears the change flags so that SaveItem does not prompt again.
                SetChange(false);

                if (_articleXmlGroup != null)
                {
                    _articleXmlGroup.SaveData();
                }
            }
        }

        /// <summary>
        /// Clears IsChanged on every machining view model and resets DataChanged. Nothing changes
        /// while no model is loaded.
        /// </summary>
        public override void SetChange(bool changed)
        {
            if (_kms != null)
            {
                foreach (var bearbeitungPropertyGridViewModel in _listBearbeitungVM)
                {
                    bearbeitungPropertyGridViewModel.IsChanged = false;
                }

                DataChanged = false;
            }
        }

        /// <summary>
        /// Renames the model in memory and inserts it as a new record. The old record is not
        /// deleted. Afterwards _kms.Name is the new name, so a later SaveData updates the copy.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_kms != null)
            {
                if (KmsbearbListeHatObjekte)
                {
                    string information = Translate(19701, "Dieses Element enthält Verbinder, die nicht mehr unterstützt werden. Durch den Speichervorgang werden diese Verbinder entfernt. Wollen Sie das Element dennoch speichern?");
                    var messageBoxHelp = new MessageBoxHelper(Translate(6512, "Speichern"),
                                                              information,
                                                              MessageBoxImage.Question, null);
                    MessageBoxResult result = messageBoxHelp.ShowYesNoBox();
                    if (result == MessageBoxResult.No)
                    {
                        return;
                    }
                }
                UpdateKmsKanten();
                _kms.Name = newname;
                _kms.ConnectID = string.Empty;
                _kms.Insert();
                if (_kmsKantenGrid != null)
                {
                    _kmsKantenGrid.SaveAs(newname);
                }
                if (_apiInterface != null)
                {
                    // The host writes its MPP data under the new name.
                    _apiInterface.WriteAllKmsMppData(newname, false);
                }
                if (_verbindungssituation != null)
                {
                    _verbindungssituation.SaveAs(newname);
                }

                var count = 0;
                // Clears any machinings already stored under the new name, then writes each view
                // model under that name with the same running offset as in SaveData.
                KmsBearbCollection.Delete(_sqlConnect, newname);

                if (_listBearbeitungVM != null)
                {
                    foreach (var bearbeitungPropertyGridViewModel in _listBearbeitungVM)
                    {
                        bearbeitungPropertyGridViewModel.SaveAs(newname, 0, count);
                        count += bearbeitungPropertyGridViewModel.Nr;
                    }
                }

                SetChange(false);

                if (_articleXmlGroup != null)
                {
                    _articleXmlGroup.SaveAs(newname);
                }
            }
        }

        /// <summary>
        /// Deletes the record, its machining connections, its edges (only when the edge grid
        /// exists), its connections and its favourite entry. It returns true once all steps have
        /// run.
        /// </summary>
        public bool DeleteItem(String itemName)
        {
            Kms.Delete(_sqlConnect, itemName, false);
            KmsBearbCollection.DeleteAllConnections(_sqlConnect, itemName);
            if (_kmsKantenGrid != null)
            {
                _kmsKantenGrid.Delete(itemName);
            }
            KmsConnectionsCollection.DeleteAllConnections(_sqlConnect, itemName);
            _favouriteList.RemoveFavourite(EnumShare.FavoriteListType.KMSParts, itemName);

            return true;
        }

        /// <summary>
        /// Works without an instance, so it resolves the favourites itself. It also removes the MPP
        /// subtables and the article-XML data. An empty or null name deletes nothing.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            if (!string.IsNullOrEmpty(name))
            {
                Kms.Delete(sqlConnect, name, false);
                KmsBearbCollection.DeleteAllConnections(sqlConnect, name);
                KmsConnectionsCollection.DeleteAllConnections(sqlConnect, name);
                KMSKantenListeViewModel.Delete(sqlConnect, name);
                Mppsubpa.Delete(sqlConnect, name);
                Mppspnts.Delete(sqlConnect, name);
                Mppsubcp.Delete(sqlConnect, name);
                Mppextru.Delete(sqlConnect, name);
                Mppcpnts.Delete(sqlConnect, name);
                IimosFavoriteList favouriteList=null;
                if (ServiceLocator.TryResolve(out favouriteList))
                {
                    favouriteList.RemoveFavourite(EnumShare.FavoriteListType.KMSParts, name);
                }
                new ArticleXmlItemAttrData().Delete((int) IMOSVARIABLELIST_TYPE.KMS, name);
            }
        }

        /// <summary>
        /// `as FIELD_ID?` is null for keys of any other type, so keys from other grids, or data
        /// that is not a KMS model, raise NotSupportedException.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            var imosType = type as FIELD_ID?;
            if ((imosType == null) || ((fields as IKmsDataModel) == null))
                throw new NotSupportedException();
            return GetStringValue(fields as IKmsDataModel, imosType.Value);
        }

        /// <summary>
        /// Fields that are not listed here, such as the combo-backed ones, return an empty string.
        /// </summary>
        private string GetStringValue(IKmsDataModel kms, FIELD_ID type)
        {
            string res = string.Empty;
            switch (type)
            {
                case FIELD_ID.VORGABEMASS_X:
                    res = kms.Sampdim_X.ConvertToString(null);
                    break;

                case FIELD_ID.VORGABEMASS_Y:
                    res = kms.Sampdim_Y.ConvertToString(null);
                    break;

                case FIELD_ID.VORGABEMASS_Z:
                    double x;
                    double y;
                    double z;
                    // The host's Z is used only when the returned flags include the 4 bit.
                    // Otherwise, or with no host, the text stays empty and the thickness is used.
                    if (_apiInterface != null && ((_apiInterface.HoleKmsVorgabemasse(out x, out y, out z) & 4u) == 4u))
                    {
                        res = z.ConvertToString(null);
                    }
                    // Fallback wenn keine Api
                    if (string.IsNullOrEmpty(res))
                    {
                        res = kms.Thk.ToString();
                    }

                    break;
                case FIELD_ID.MASERUNGSWINKEL_OBEN:
                    // A blank grain angle is shown as 0 formatted with 0 decimals rather than as
                    // an empty field.
                    if (string.IsNullOrWhiteSpace(kms.Surf1_Grnor))
                    {
                        res = (0.0f).ConvertToString(0, null);
                    }
                    else
                    {
                        res = kms.Surf1_Grnor;
                    }
                    break;

                case FIELD_ID.MASERUNGSWINKEL_UNTEN:
                    if (string.IsNullOrWhiteSpace(kms.Surf0_Grnor))
                    {
                        res = (0.0f).ConvertToString(0, null);
                    }
                    else
                    {
                        res = kms.Surf0_Grnor;
                    }
                    break;

                case FIELD_ID.FARBINFO_OBEN:
                    res = kms.ColorTop;
                    break;
                case FIELD_ID.FARBINFO_UNTEN:
                    res = kms.ColorBottom;
                    break;
                case FIELD_ID.GRUND_TRAEGERPLATTE_MASERUNGSWINKEL:

                    if (string.IsNullOrWhiteSpace(kms.Grainor))
                    {
                        res = (0.0f).ConvertToString(0, null);
                    }
                    else
                    {
                        res = kms.Grainor;
                    }
                    break;

                case FIELD_ID.BAUTEIL_TYP:
                    // Any Mppstat above 0 reads as multi-element. 0 or below reads as
                    // single-element.
                    if (kms.Mppstat > 0)
                    {
                        res = Translate( /*Multielement*/ 5094, "Mehrfachbauteil");
                    }
                    else
                    {
                        res = Translate( /*Singleelement*/ 5095, "Einfachbauteil");
                    }
                    break;
            }
            return res;
        }

        /// <summary>
        /// Rejects foreign keys and data the same way as GetStringValue.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            var imosType = type as FIELD_ID?;
            if ((imosType == null) || ((fields as IKmsDataModel) == null))
                throw new NotSupportedException();
            SetStringValue(fields as IKmsDataModel, imosType.Value, newValue);
        }

        /// <summary>
        /// Writes edited text into the model and updates dependent controls.
        /// </summary>
        private void SetStringValue(IKmsDataModel kms, FIELD_ID type, string newValue)
        {
            float res;
            switch (type)
            {
                case FIELD_ID.VORGABEMASS_X:
                    // Invalid text leaves Sampdim_X unchanged. On success the drawing gets the raw
                    // text, and the edge grid is refilled from the drawing's edge count.
                    if (ViewModelBase.TryParseInvariantCulture(newValue, out res, true))
                    {
                        kms.Sampdim_X = res;
                        if (_imosGenPainterControl != null)
                        {
                            _imosGenPainterControl.Refresh(
                                                           new InteractiveControlProperty()
                                                           {
                                                               Key = "SAMPDIM_X",
                                                               Value = newValue
                                                           });
                        }
                        RefreshInteractivControlAndKantenGrid(false);
                    }

                    break;

                case FIELD_ID.VORGABEMASS_Y:
                    // Same as for X: the model, the drawing and the edge grid change only if the
                    // text parses.
                    if (ViewModelBase.TryParseInvariantCulture(newValue, out res, true))
                    {
                        kms.Sampdim_Y = res;
                        if (_imosGenPainterControl != null)
                        {
                            _imosGenPainterControl.Refresh(
                                                           new InteractiveControlProperty()
                                                           {
                                                               Key = "SAMPDIM_Y",
                                                               Value = newValue
                                                           });
                        }
                        RefreshInteractivControlAndKantenGrid(false);
                    }

                    break;

                case FIELD_ID.MASERUNGSWINKEL_OBEN:
                    kms.Surf1_Grnor = newValue;
                    break;

                case FIELD_ID.MASERUNGSWINKEL_UNTEN:
                    kms.Surf0_Grnor = newValue;
                    break;

                case FIELD_ID.FARBINFO_OBEN:
                    kms.ColorTop = newValue;
                    break;
                case FIELD_ID.FARBINFO_UNTEN:
                    kms.ColorBottom = newValue;
                    break;
                case FIELD_ID.GRUND_TRAEGERPLATTE_MASERUNGSWINKEL:
                    kms.Grainor = newValue;
                    break;
                case FIELD_ID.BIEGEKONTUR:
                    {
                        kms.Bendcont = newValue;
                        break;
                    }
                // After the material changes, the carrier-board grain field is enabled or disabled
                // to match the new material.
                case FIELD_ID.GRUND_TRAEGERPLATTE_MATERIAL:
                    kms.Material = newValue;
                    if (_maserungMaterial != null)
                    {
                        _maserungMaterial.Enabled = _kms.HasMatGrain;
                    }
                    break;
                // A new top coating re-evaluates whether the top grain angle can be edited.
                case FIELD_ID.BESCHICHTUNG_OBEN:
                    kms.Surf1 = newValue;
                    if (_maserungBeschichtungOben != null)
                    {
                        _maserungBeschichtungOben.Enabled = _kms.HasSurfTopGrain;
                    }
                    break;
                case FIELD_ID.BESCHICHTUNG_UNTEN:
                    kms.Surf0 = newValue;
                    if (_maserungBeschichtungUnten != null)
                    {
                        _maserungBeschichtungUnten.Enabled = _kms.HasSurfBottomGrain;
                    }
                    break;
                case FIELD_ID.INFONAME:
                    kms.Infoname = newValue;
                    break;
                // A new base shape is sent to the drawing before the edge count is read, so the
                // grid matches the new shape.
                case FIELD_ID.KANTEN_GRUNDFORM:
                    kms.Planname = newValue;
                    RefreshInteractivControlAndKantenGrid(true);
                    break;
            }
        }

        /// <summary>
        /// Rejects foreign keys and data the same way as GetStringValue.
        /// </summary>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            var imosType = type as FIELD_ID?;
            if ((imosType == null) || ((fields as IKmsDataModel) == null))
                throw new NotSupportedException();
            return GetStringLength(fields as IKmsDataModel, imosType.Value);
        }

        /// <summary>
        /// Text length limits come from the database column sizes. Any other field logs an alert
        /// and returns 0.
        /// </summary>
        private int GetStringLength(IKmsDataModel kms, FIELD_ID type)
        {
            int res;

            switch (type)
            {
                case FIELD_ID.BIEGEKONTUR:
                    res = kms.GetFieldInfo("BENDCONT").ColumnSize;
                    break;
                case FIELD_ID.GRUND_TRAEGERPLATTE_MATERIAL:
                    res = kms.GetFieldInfo("MATERIAL").ColumnSize;
                    break;
                case FIELD_ID.BESCHICHTUNG_OBEN:
                    res = kms.GetFieldInfo("Surf1").ColumnSize;
                    break;
                case FIELD_ID.INFONAME:
                    res = kms.GetFieldInfo("Infoname").ColumnSize;
                    break;
                case FIELD_ID.BESCHICHTUNG_UNTEN:
                    res = kms.GetFieldInfo("Surf0").ColumnSize;
                    break;
                case FIELD_ID.KANTEN_GRUNDFORM:
                    res = kms.GetFieldInfo("Planname").ColumnSize;
                    break;
                default:
                    imosLogging.Log(CoderE.Client, SeverityE.Alert,
                                    string.Format(
                                                  "BauteilauspraegungPropertyGridViewModel.GetStringLength(IKmsDataModel, FIELD_ID): type {0} not implemented, res == 0",
                                                  type));
                    res = 0;
                    break;
            }

            return res;
        }

        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            var imosType = type as FIELD_ID?;
            if ((imosType == null) || ((fields as IKmsDataModel) == null))
                throw new NotSupportedException();
            return GetComboBoxValue(fields as IKmsDataModel, imosType.Value);
        }

        /// <summary>
        /// The category returns the stored list position, not Partcatego. The type returns Mppstat,
        /// and bend direction returns Benddir. The other keys return the model's text, and unlisted
        /// keys return null.
        /// </summary>
        private object GetComboBoxValue(IKmsDataModel kms, FIELD_ID type)
        {
            object res = null;
            switch (type)
            {
                case FIELD_ID.BAUTEIL_KATEGORIE:
                    res = _indexKmskategorie;
                    break;

                case FIELD_ID.BAUTEIL_TYP:
                    res = kms.Mppstat;
                    break;

                case FIELD_ID.INFONAME:
                    res = kms.Infoname;
                    break;

                case FIELD_ID.BESCHICHTUNG_OBEN:
                    res = kms.Surf1;
                    break;

                case FIELD_ID.BESCHICHTUNG_UNTEN:
                    res = kms.Surf0;
                    break;

                case FIELD_ID.KANTEN_GRUNDFORM:
                    res = kms.Planname;
                    break;

                case FIELD_ID.GRUND_TRAEGERPLATTE_MATERIAL:
                    res = kms.Material;
                    break;

                case FIELD_ID.BIEGEKONTUR:
                    res = kms.Bendcont;
                    break;

                case FIELD_ID.BIEGEKONTUR_RICHTUNG:
                    res = kms.Benddir;
                    break;
            }
            return res;
        }

        /// <summary>
        /// A null selection is ignored and leaves the model unchanged.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            var imosType = type as FIELD_ID?;
            if ((imosType == null) || ((fields as IKmsDataModel) == null))
                throw new NotSupportedException();
            if (newValue != null)
            {
                if (fields as IKmsDataModel != null)
                {
                    SetComboBoxValue(fields as IKmsDataModel, imosType.Value, newValue);
                }
            }
        }

        /// <summary>
        /// Stores a combo choice in the model.
        /// </summary>
        private void SetComboBoxValue(IKmsDataModel kms, FIELD_ID type, DataListElement newValue)
        {
            switch (type)
            {
                case FIELD_ID.BAUTEIL_KATEGORIE:
                    // The category Key must be integer text, because int.Parse throws on anything
                    // else. The list position is stored as well.
                    kms.Partcatego = int.Parse(newValue.Key);
                    _indexKmskategorie = newValue.Index;
                    break;

                case FIELD_ID.BAUTEIL_TYP:
                    // Changing the type rebuilds the carrier-board group so that row visibility
                    // follows the new Mppstat.
                    kms.Mppstat = newValue.Index;
                    RefreshMultielementGroup();
                    break;
                case FIELD_ID.BIEGEKONTUR_RICHTUNG:

                    {
                        kms.Benddir = newValue.Index;
                        if (_combobiegerichtung != null)
                        {
                            _combobiegerichtung.Image = null;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Aktualisiert den InteracviteControl und den KantenGrid
        /// </summary>
        /// <param name="refreshInteractiveControl">wenn true dann kommt ein neues Bild</param>
        private void RefreshInteractivControlAndKantenGrid(bool refreshInteractiveControl)
        {
            if (_imosGenPainterControl != null)
            {
                if (refreshInteractiveControl)
                {
                    _imosGenPainterControl.Refresh(new InteractiveControlProperty()
                                                   {
                                                       Key = "PLANNAME",
                                                       Value = _kms.Planname
                                                   });
                }
                int kanten = _imosGenPainterControl.DrawingViewModel.DrawingModel.GetPartdefinitionEdgesCount();
                _kmsKantenGrid.FillGrid(_kms, kanten);
            }
        }

        /// <summary>
        /// Setzt den Wert eines Eigenschaftsfeldes vom Typ CheckBox auf das im KMSitem vorhandene Attribut
        /// </summary>
        /// <param name="fields">Die Imosdaten die verwendet werden sollen</param>
        /// <param name="type">Typbezeichner des Attributes</param>
        /// <param name="newValue">Wert des Attributes auf True oder False</param>
        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            var imosType = type as FIELD_ID?;
            if ((imosType == null) || ((fields as IKmsDataModel) == null))
                throw new NotSupportedException();

            if (fields as IKmsDataModel != null)
            {
                SetCheckBoxValue(fields as IKmsDataModel, imosType.Value, newValue);
            }
        }

        private void SetCheckBoxValue(IKmsDataModel kms, FIELD_ID type, bool value)
        {
            switch (type)
            {
                case FIELD_ID.VOR_FORMAT_BESCHICHTEN:
                    // Inverted storage: checked gives Formfinish 0 and unchecked gives 1.
                    kms.Formfinish = value ? 0 : 1;
                    break;
            }
        }

        /// <summary>
        /// Holt für eine Checkbox den am Item vorhandenen Wert
        /// </summary>
        /// <param name="fields">IimosItem</param>
        /// <param name="type">Das Enum das aufgelöst wird</param>
        /// <returns>Wert des Attributes</returns>
        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            bool res = false;
            var imosType = type as FIELD_ID?;
            if ((imosType == null) || ((fields as IKmsDataModel) == null))
                throw new NotSupportedException();

            if (fields as IKmsDataModel != null)
            {
                res = GetCheckBoxValue(fields as IKmsDataModel, imosType.Value);
            }
            return res;
        }

        /// <summary>
        /// Formfinish 0 reads as checked. Every other value, such as 1 or 2, reads as unchecked.
        /// </summary>
        private bool GetCheckBoxValue(IKmsDataModel kms, FIELD_ID type)
        {
            bool res = false;
            switch (type)
            {
                case FIELD_ID.VOR_FORMAT_BESCHICHTEN:
                    res = (kms.Formfinish == 0) ? true : false;
                    break;
            }

            return res;
        }

        /// <summary>
        /// Jedes Element im PG das den Focus bekommt, über das HELP Bild anzeigen
        /// </summary>
        /// <param name="selected">Das selektierte Element</param>
        protected override void OnFocusedItem(object selected)
        {
            var message = selected as PropertyItemFocusedMessage;

            ImageSource image = message.FocusedItem.Image;
            if (InteractiveControlBottom != null)
            {
                // Moving _intControl into _bearbeitControl and clearing it means only the next
                // focus uses the click. Later focus changes fall back to the help image.
                if (_intControl != null)
                {
                    _bearbeitControl = _intControl;
                    _intControl = null;
                    switch (_intControlsArgs.InterType)
                    {
                        case BearbeitungInteractiveControlsType.StartPunkt_XY:
                            // Each branch detaches the previous control's handler before building
                            // a new one, so old controls can no longer update _bearbeitControl.
                            if (_bearbeitungXYPunktControlViewModel != null)
                            {
                                _bearbeitungXYPunktControlViewModel.OnControlPropertyChanged -=
                                    _bearbeitungXYPunktControlViewModel_OnControlPropertyChanged;
                            }
                            _bearbeitungXYPunktControlViewModel = new BearbeitungXYPunktControlViewModel(_intControlsArgs.Value);
                            _bearbeitungXYPunktControlViewModel.OnControlPropertyChanged += _bearbeitungXYPunktControlViewModel_OnControlPropertyChanged;

                            InteractiveControlBottom = _bearbeitungXYPunktControlViewModel;

                            break;

                        case BearbeitungInteractiveControlsType.StartPunkt_XY_LT:
                        case BearbeitungInteractiveControlsType.StartPunkt_XY_Z_LT:
                        case BearbeitungInteractiveControlsType.EndPunkt_XY_Z_LT:
                        case BearbeitungInteractiveControlsType.EndPunkt_XY_LT:

                            // Reuses an existing linear-division control but always refreshes its
                            // formula and length.
                            if (_linearDivisionControl == null)
                            {
                                _linearDivisionControl = new LinearDivisionControlViewModel(imosGen);
                            }
                            _linearDivisionControl.Formular = _intControlsArgs.Formula;
                            // Lengths are chosen the same way as in
                            // bearbeitungVM_OnImageShiftClick: 0 X, 1 Y, 2 the parsed thickness.
                            switch (_intControlsArgs.LengthType)
                            {
                                case 0:
                                    _linearDivisionControl.Length = _kms.Sampdim_X;

                                    break;

                                case 1:
                                    _linearDivisionControl.Length = _kms.Sampdim_Y;

                                    break;

                                case 2:

                                    DataFieldConverter.ConvertFloatFromString(_kms.Thk,
                                                                              f =>
                                                                              {
                                                                                  _linearDivisionControl.Length = f;
                                                                              });

                                    break;
                            }

                            InteractiveControlBottom = _linearDivisionControl;

                            break;

                        case BearbeitungInteractiveControlsType.EndPunkt_XY:
                            if (_bearbeitungXYEndPunktControlViewModel != null)
                            {
                                _bearbeitungXYEndPunktControlViewModel.OnControlPropertyChanged -=
                                    _bearbeitungXYEndPunktControlViewModel_OnControlPropertyChanged;
                            }
                            _bearbeitungXYEndPunktControlViewModel = new BearbeitungXYPunktControlViewModel(_intControlsArgs.Value);
                            _bearbeitungXYEndPunktControlViewModel.OnControlPropertyChanged += _bearbeitungXYEndPunktControlViewModel_OnControlPropertyChanged;

                            InteractiveControlBottom = _bearbeitungXYEndPunktControlViewModel;

                            break;

                        case BearbeitungInteractiveControlsType.StartPunkt_XY_Z:
                            if (_bearbeitungZPunktControlViewModel != null)
                            {
                                _bearbeitungZPunktControlViewModel.OnControlPropertyChanged
                                    -= _bearbeitungZPunktControlViewModel_OnControlPropertyChanged;
                            }
                            _bearbeitungZPunktControlViewModel = new BearbeitungZPunktControlViewModel(_intControlsArgs.Value);
                            _bearbeitungZPunktControlViewModel.OnControlPropertyChanged += _bearbeitungZPunktControlViewModel_OnControlPropertyChanged;
                            InteractiveControlBottom = _bearbeitungZPunktControlViewModel;

                            break;

                        case BearbeitungInteractiveControlsType.EndPunkt_XY_Z:
                            if (_endZPunktControlViewModel != null)
                            {
                                _endZPunktControlViewModel.OnControlPropertyChanged
                                    -= _endZPunktControlViewModel_OnControlPropertyChanged;
                            }
                            _endZPunktControlViewModel = new BearbeitungZPunktControlViewModel(_intControlsArgs.Value);
                            _endZPunktControlViewModel.OnControlPropertyChanged += _endZPunktControlViewModel_OnControlPropertyChanged;
                            InteractiveControlBottom = _endZPunktControlViewModel;

                            break;

                        case BearbeitungInteractiveControlsType.Orientierung_Bohrlocher:
                        case BearbeitungInteractiveControlsType.Orientierung_Lochreihen:
                        case BearbeitungInteractiveControlsType.Orientierung_Nut:
                            if (_orientierungControlViewModel != null)
                            {
                                _orientierungControlViewModel.OnControlPropertyChanged -=
                                    _orientierungControlViewModel_OnControlPropertyChanged;
                            }
                            // getRightType chooses the image set for the three orientation field
                            // types.
                            _orientierungControlViewModel = new ImageCarouselViewModel(_intControlsArgs.Value, 7, getRightType(_intControlsArgs.InterType));
                            _orientierungControlViewModel.OnControlPropertyChanged +=
                                _orientierungControlViewModel_OnControlPropertyChanged;
                            InteractiveControlBottom = _orientierungControlViewModel;

                            break;

                        case BearbeitungInteractiveControlsType.Richtung_Lochreihen:
                        case BearbeitungInteractiveControlsType.Richtung_Nut:
                            if (_richtungControlViewModel != null)
                            {
                                _richtungControlViewModel.OnControlPropertyChanged -=
                                    _richtungControlViewModel_OnControlPropertyChanged;
                            }
                            _richtungControlViewModel = new ImageCarouselViewModel(_intControlsArgs.Value, 3, getRightType(_intControlsArgs.InterType));
                            _richtungControlViewModel.OnControlPropertyChanged += _richtungControlViewModel_OnControlPropertyChanged;
                            InteractiveControlBottom = _richtungControlViewModel;

                            break;

                        case BearbeitungInteractiveControlsType.Endform_Nut:
                            if (_endformControlViewModel != null)
                            {
                                _endformControlViewModel.OnControlPropertyChanged -=
                                    _endformControlViewModel_OnControlPropertyChanged;
                            }
                            _endformControlViewModel = new ImageCarouselViewModel(_intControlsArgs.Value, 3, getRightType(_intControlsArgs.InterType));
                            _endformControlViewModel.OnControlPropertyChanged += _endformControlViewModel_OnControlPropertyChanged;
                            InteractiveControlBottom = _endformControlViewModel;
                            break;
                    }
                }
                else

                {
                    // The carousel starts at the stored category position. Choices made in it flow
                    // back through _kategorieControlViewModel_OnControlPropertyChanged.
                    if (message.FocusedItem == _comboKategorie)
                    {
                        if (_kategorieControlViewModel != null)
                        {
                            _kategorieControlViewModel.OnControlPropertyChanged -=
                                _kategorieControlViewModel_OnControlPropertyChanged;
                        }
                        _kategorieControlViewModel = new ImageCarouselViewModel(_indexKmskategorie, 24, ImageCarouselType.KategorieKMS);
                        _kategorieControlViewModel.OnControlPropertyChanged += _kategorieControlViewModel_OnControlPropertyChanged;
                        InteractiveControlBottom = _kategorieControlViewModel;
                    }
                    else
                    {
                        // For any other field, a new image control shows the focused item's image.
                        InteractiveControlBottom = new ImageControlViewModel();
                        InteractiveControlBottom.Refresh(new InteractiveControlProperty
                                                         {
                                                             Key = "IMAGE",
                                                             Value = image
                                                         });
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1 when no item's Key equals the given key. SingleOrDefault throws
        /// InvalidOperationException when more than one item matches, which is logged, and -1 is
        /// returned.
        /// </summary>
        private int findIndex(string key)
        {
            int res = -1;

            try
            {
                DataListElement dataList = _comboKategorie.Items.SingleOrDefault(item => String.Equals(item.Key, key));

                if (dataList != null)
                {
                    res = dataList.Index;
                }
            }
            catch (InvalidOperationException)
            {
                imosLogging.LogFmt(CoderE.Client, SeverityE.Debug,
                                   "BauteilauspraegungPropertyGridViewModel.findIndex(string): _comboKategorie.Items[] - key {0} is not distinct, several items found!",
                                   key.ToStringWithQuotationMarks()
                                  );
            }

            return res;
        }

        /// <summary>
        /// Reacts only to a first property keyed "Value". It selects the combo item whose Index
        /// equals the chosen value. Duplicate indexes are logged and select nothing.
        /// </summary>
        private void _kategorieControlViewModel_OnControlPropertyChanged(params InteractiveControlProperty[] list)
        {
            if (list[0].Key == "Value")
            {
                int index = int.Parse(list[0].Value.ToString());

                try
                {
                    DataListElement dataList = _comboKategorie.Items.SingleOrDefault(item => item.Index == index);
                    if (dataList != null)
                    {
                        _comboKategorie.SelectedItem = dataList;
                    }
                }
                catch (InvalidOperationException)
                {
                    imosLogging.LogFmt(CoderE.Client, SeverityE.Debug,
                                       "BauteilauspraegungPropertyGridViewModel._kategorieControlViewModel_OnControlPropertyChanged(params InteractiveControlProperty[]): _comboKategorie.Items[] - index {0} is not distinct, several items found!",
                                       index
                                      );
                }
            }
        }

        /// <summary>
        /// Maps an orientation, direction or end-form field type to its image set. Unlisted types
        /// fall back to Bearbeitungen_Bohrlocher.
        /// </summary>
        private ImageCarouselType getRightType(BearbeitungInteractiveControlsType typ)
        {
            ImageCarouselType imgCarType = ImageCarouselType.Bearbeitungen_Bohrlocher;
            switch (typ)
            {
                case BearbeitungInteractiveControlsType.Orientierung_Bohrlocher:
                    imgCarType = ImageCarouselType.Bearbeitungen_Bohrlocher;

                    break;

                case BearbeitungInteractiveControlsType.Orientierung_Lochreihen:
                    imgCarType = ImageCarouselType.Bearbeitungen_Lochreihen;

                    break;

                case BearbeitungInteractiveControlsType.Orientierung_Nut:
                    imgCarType = ImageCarouselType.Bearbeitungen_Nut;

                    break;

                case BearbeitungInteractiveControlsType.Richtung_Lochreihen:
                    imgCarType = ImageCarouselType.Richtung_Lochreihen;

                    break;

                case BearbeitungInteractiveControlsType.Richtung_Nut:
                    imgCarType = ImageCarouselType.Richtung_Nut;

                    break;

                case BearbeitungInteractiveControlsType.Endform_Nut:
                    imgCarType = ImageCarouselType.Endform;

                    break;
            }

            return imgCarType;
        }

        /// <summary>
        /// The first property's value is cast to int as the chosen button and handed to the
        /// machining view model captured in OnFocusedItem.
        /// </summary>
        private void _endZPunktControlViewModel_OnControlPropertyChanged(params InteractiveControlProperty[] list)
        {
            var pressedButton = (int)list[0].Value;

            _bearbeitControl.UpdateEndPuntkZ(pressedButton);
        }

        /// <summary>
        /// Passes the chosen end form to the captured machining view model.
        /// </summary>
        private void _endformControlViewModel_OnControlPropertyChanged(params InteractiveControlProperty[] list)
        {
            var pressedButton = (int)list[0].Value;

            _bearbeitControl.UpdateEndform(pressedButton);
        }

        /// <summary>
        /// Passes the chosen XY end-point button to the captured machining view model.
        /// </summary>
        private void _bearbeitungXYEndPunktControlViewModel_OnControlPropertyChanged(params InteractiveControlProperty[] list)
        {
            var pressedButton = (int)list[0].Value;

            _bearbeitControl.UpdateEndPuntkXY(pressedButton);
        }

        /// <summary>
        /// Passes the chosen direction to the captured machining view model.
        /// </summary>
        private void _richtungControlViewModel_OnControlPropertyChanged(params InteractiveControlProperty[] list)
        {
            var pressedButton = (int)list[0].Value;

            _bearbeitControl.UpdateRichtung(pressedButton);
        }

        /// <summary>
        /// Passes the chosen orientation to the captured machining view model.
        /// </summary>
        private void _orientierungControlViewModel_OnControlPropertyChanged(params InteractiveControlProperty[] list)
        {
            var pressedButton = (int)list[0].Value;

            _bearbeitControl.UpdateOrientierung(pressedButton);
        }

        /// <summary>
        /// Passes the chosen Z start-point button to the captured machining view model.
        /// </summary>
        private void _bearbeitungZPunktControlViewModel_OnControlPropertyChanged(params InteractiveControlProperty[] list)
        {
            var pressedButton = (int)list[0].Value;

            _bearbeitControl.UpdateStartPuntkZ(pressedButton);
        }

        /// <summary>
        /// Passes the chosen XY start-point button to the captured machining view model.
        /// </summary>
        private void _bearbeitungXYPunktControlViewModel_OnControlPropertyChanged(params InteractiveControlProperty[] list)
        {
            var pressedButton = (int)list[0].Value;

            _bearbeitControl.UpdateStartPuntkXY(pressedButton);
        }

        /// <summary>
        /// Rejects foreign keys and data the same way as the other accessors.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            var imosType = type as FIELD_ID?;
            if ((imosType == null) || ((fields as IKmsDataModel) == null))
                throw new NotSupportedException();
            return GetImage(fields as IKmsDataModel, imosType.Value);
        }

        /// <summary>
        /// Returns a fixed help image for each field. Unlisted fields return null.
        /// </summary>
        private ImageSource GetImage(IKmsDataModel kms, FIELD_ID type)
        {
            ImageSource res = null;
            switch (type)
            {
                case FIELD_ID.BAUTEIL_TYP:
                    {
                        // Mppstat 0 shows the single-part image. Any other value shows the
                        // multi-part image.
                        if (_kms.Mppstat == 0)
                        {
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BTART_BTTYPEINFACH);
                        }
                        else
                        {
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BTART_BTTYPMEHRFACH);
                        }
                    }
                    break;
                case FIELD_ID.VORGABEMASS_X:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BTART_VORGX);
                    break;
                case FIELD_ID.VORGABEMASS_Y:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BTART_VORGY);
                    break;
                case FIELD_ID.VORGABEMASS_Z:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BTART_VORGZ);
                    break;
                case FIELD_ID.GRUND_TRAEGERPLATTE_MATERIAL:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_GRTRPL_MAT);
                    break;
                case FIELD_ID.GRUND_TRAEGERPLATTE_MASERUNGSWINKEL:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_GRTRPL_MATWINKEL);
                    break;
                case FIELD_ID.BESCHICHTUNG_OBEN:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_SURF_OBEN);
                    break;
                case FIELD_ID.INFONAME:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRPRODUCTINFO);
                    break;
                case FIELD_ID.FARBINFO_OBEN:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_FARBE_OBEN);
                    break;
                case FIELD_ID.FARBINFO_UNTEN:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_FARBE_UNTEN);
                    break;
                case FIELD_ID.BESCHICHTUNG_UNTEN:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_SURF_UNTEN);
                    break;

                case FIELD_ID.VOR_FORMAT_BESCHICHTEN:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_SURF_VORFORMATBESCH);
                    break;

                case FIELD_ID.KANTEN_GRUNDFORM:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BTART_GRUNDF);
                    break;

                case FIELD_ID.MASERUNGSWINKEL_OBEN:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_SURF_OBENWINKEL);
                    break;

                case FIELD_ID.MASERUNGSWINKEL_UNTEN:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_SURF_UNTENWINKEL);
                    break;
                case FIELD_ID.BIEGEKONTUR:
                    {
                        res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;
                    }
                case FIELD_ID.BIEGEKONTUR_RICHTUNG:
                    {
                        // Both listed directions show NO_IMAGE. Any other Benddir value returns
                        // null.
                        switch (kms.Benddir)
                        {
                            case 0:
                                res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                                break;
                            case 1:
                                res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                                break;
                        }
                        break;
                    }
            }

            return res;
        }

        /// <summary>
        /// Remembers the combo and sends a navigation message when its favourite type maps to an
        /// item type. The message carries the selected name as FolderItem, or an empty string.
        /// </summary>
        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            var comboBoxPropertyViewModel = sender as FavoriteComboBoxPropertyViewModel;
            _currentFavorite = comboBoxPropertyViewModel;
            string fodlerItem = String.Empty;
            if (comboBoxPropertyViewModel.SelectedItem != null)
            {
                fodlerItem = comboBoxPropertyViewModel.SelectedItem.Name;
            }

            if (_messageBroker != null)
            {
                var right = ElementManagerControl.HelperClassen.HistoryTranslation.GetRight(comboBoxPropertyViewModel.FavoriteType);
                if (comboBoxPropertyViewModel != null && right.HasValue)
                {
                    var navigateItemMessage = new NavigateItemMessage
                                                  {
                                                      HistoryTreeCallbackHandler = comboBoxPropertyViewModel,
                                                      CurrentType                = right.Value,
                                                      FieldId                    = comboBoxPropertyViewModel.FieldId,
                                                      FolderItem                 = fodlerItem
                                                  };
                    navigateItemMessage.NewOne = true;
                    _messageBroker.TryReceive(navigateItemMessage);
                }
            }
        }
        /// <summary>
        /// Applies a name chosen in the history view. For coatings, fieldId selects the top or
        /// bottom combo. For a KmsBauteilKante, only KANTEN_GRUNDFORM is handled. Several other
        /// types write to _currentFavorite, and KmsBauteilBearb goes to _bearbeitungVM. Enum.Parse
        /// throws when fieldId is not a FIELD_ID name.
        /// </summary>
        public override void SetPropertyGrid(EnumShare.SelectedObjItemType type, string name, string fieldId)
        {
            switch (type)
            {
                case EnumShare.SelectedObjItemType.SurfaceCoating:
                    var fieldType = (FIELD_ID)Enum.Parse(typeof(FIELD_ID), fieldId);
                    switch (fieldType)
                    {
                        case FIELD_ID.BESCHICHTUNG_OBEN:
                            _surf1.SelectItemByName(name);       
                            break;
                        case FIELD_ID.BESCHICHTUNG_UNTEN:
                            _surf2.SelectItemByName(name);
                            break;
                    }
                    break;
                case EnumShare.SelectedObjItemType.KmsBauteilKante:
                    var fieldType2 = (FIELD_ID)Enum.Parse(typeof(FIELD_ID), fieldId);
                    switch (fieldType2)
                    {
                        case FIELD_ID.KANTEN_GRUNDFORM:
                        _grundform.SelectItemByName(name);
                        break;
                    }
                    break;
                case EnumShare.SelectedObjItemType.MaterialAttributes:
                case EnumShare.SelectedObjItemType.JointSituation:
                case EnumShare.SelectedObjItemType.BandEdgingMaterial:
                case EnumShare.SelectedObjItemType.KmsProfile:
                case EnumShare.SelectedObjItemType.InfoName:
                    if (_currentFavorite != null)
                    {
                        // Favoritenliste --> temporäre Selektion setzen
                        _currentFavorite.SelectItemByName(name);
                    }
                    break;
                case EnumShare.SelectedObjItemType.KmsBauteilBearb:
                    if (_bearbeitungVM != null)
                    {
                        _bearbeitungVM.SetPropertyGrid(name);
                    }
                    break;
            }
        }

        #endregion
    }
}
