/*
 * Builds the property grid for one door record. FillPropertyGrid resets the dimension flags and
 * calls LoadData, which reads the door, its left and right part records, its connector list and
 * its primary connector through _sqlConnect, and prepares the top and bottom interactive controls.
 * CreateProperies then assembles the property groups into Properties and raises change
 * notifications. The group builders read the fields that LoadData filled, so LoadData must run
 * first. The property view models are kept in fields so that other members can reach them after
 * the groups are built.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    using ElementManagerControl.HelperClassen;
    using ElementManagerControl.ViewModel.InteractiveControls;
    using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
    using EnumShare;
    using imos.Data;
    using imos.Data.Model.Basisdaten;
    using imos.Data.Model.Bauteile;
    using imos.MVVMHelper;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using WPFFramework.HelperClassen;
    using WPFFramework.Services;
    using WPFFramework.ViewModel;

    public partial class EinzelteileTuerenPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Data list service, resolved in the constructor through ServiceLocator.TryResolve.
        /// </summary>
        private IimosDataList _dataList;
        private IimosAPIInterface _apiInterface;
        /// <summary>
        /// Loaded door record. It is created lazily in LoadData or GetMainDataBaseItem, then reused
        /// and reread on each load.
        /// </summary>
        protected imos.Data.Model.Basisdaten.Door _door;
        /// <summary>
        /// Rebuilt from the current _door on every LoadData call. Tuer_L.Kms and Tuer_R.Kms supply
        /// the names of the left and right part records.
        /// </summary>
        protected imos.Data.Model.Basisdaten.DoorRelations _doorRelations;
        private CheckBoxPropertyViewModel _verbindungssituationCheckBox;
        /// <summary>
        /// Left and right part records, recreated on every LoadData call. Each is read by name, or
        /// filled with empty fields when its name is null or empty, so both always hold a record
        /// after loading.
        /// </summary>
        private imos.Data.Model.Bauteile.Kms _bauteilLinke;
        private imos.Data.Model.Bauteile.Kms _bauteilRechte;
        private NumTextBoxPropertyViewModel _massZ;
        private NumTextBoxPropertyViewModel _massLinkeZ;
        private NumTextBoxPropertyViewModel _massRechteZ;
        /// <summary>
        /// Primary connector and connector list, both read with the door name and CONECTOR_TYPE as
        /// keys.
        /// </summary>
        private imos.Data.Model.Basisdaten.CPConnprim _cpConnprim;
        private IEnumerable<imos.Data.Model.Basisdaten.ICPConnlist> _cpConnlist;

        private ComboBoxPropertyViewModel _konstruktionAnschlagklappe;
        private ComboBoxPropertyViewModel _konstruktionAnschlagRechterWinkel;
        private ComboBoxPropertyViewModel _konstruktionAnschlag;
        private ComboBoxPropertyViewModel _konstruktionRechtwRechtwbezug;
        private ComboBoxPropertyViewModel _konstruktionRechtwPosbezug;
        private NumVarTextBoxPropertyViewModel _konstruktionEinrueckungLinks;
        private NumVarTextBoxPropertyViewModel _konstruktionEinrueckungRechts;
        private NumVarTextBoxPropertyViewModel _konstruktionEinrueckungFuge;
        private ComboBoxPropertyViewModel _konstruktionEinrueckungFugeAnordnung;
        private CheckBoxPropertyViewModel _konstruktionIsFiller;
        private NumVarTextBoxPropertyViewModel _ueberstandOben;
        private NumVarTextBoxPropertyViewModel _ueberstandUnten;
        private NumVarTextBoxPropertyViewModel _ueberstandAnschlagseite;
        private NumVarTextBoxPropertyViewModel _ueberstandAufschlagseite;
        private FavoriteComboBoxPropertyViewModel _griffGriffkp1;
        private FavoriteComboBoxPropertyViewModel _griffGriffkp2;
        private FavoriteComboBoxPropertyViewModel _griffGriffkp3;
        private FavoriteComboBoxPropertyViewModel _griffTuerlinksGriffkp1;
        private FavoriteComboBoxPropertyViewModel _griffTuerlinksGriffkp2;
        private FavoriteComboBoxPropertyViewModel _griffTuerlinksGriffkp3;
        private FavoriteComboBoxPropertyViewModel _griffTuerRechtsGriffkp1;
        private FavoriteComboBoxPropertyViewModel _griffTuerRechtsGriffkp2;
        private FavoriteComboBoxPropertyViewModel _griffTuerRechtsGriffkp3;
        private ComboBoxPropertyViewModel _befestigung;



        private ComboBoxPropertyViewModel _einbauseite;
        private NumVarTextBoxPropertyViewModel _breite;
        private NumVarTextBoxPropertyViewModel _auflage;
        private NumVarTextBoxPropertyViewModel _abstandoben;
        private NumVarTextBoxPropertyViewModel _abstandunten;
        private NumVarTextBoxPropertyViewModel _tiefenversatz;
        private ComboBoxPropertyViewModel _auspraegungTuerAusfuehrung;

        private GroupPropertyViewModel _konstruktion;

        private GroupPropertyViewModel _groupSchlagleiste;

        private FavoriteComboBoxPropertyViewModel _groupFertigungsinformation;
        private FavoriteComboBoxPropertyViewModel _groupFertigungsinformationLinke;
        private FavoriteComboBoxPropertyViewModel _groupFertigungsinformationRechte;
        private CheckBoxPropertyViewModel _infoEnable;
        private CheckBoxPropertyViewModel _konstrPlusBauteildickeCheckBoxVM;
        private ComboBoxPropertyViewModel _konstruktion_konstruktion;
        /// <summary>
        /// Created once in LoadData and installed as InteractiveControlTop at that time.
        /// Deinitialize disposes it.
        /// </summary>
        private ImosGenPainterControlViewModel _imosGenPainterControl;
        /// <summary>
        /// Set in LoadData from the relation names.
        /// </summary>
        private string _bauteilForIC;
        private IimosFavoriteList _favouriteList;
        private FavoriteComboBoxPropertyViewModel _bauteilAuspragungSchlagleiste;
        private FavoriteComboBoxPropertyViewModel _bauteilAuspragung;
        private FavoriteComboBoxPropertyViewModel _auspraegungTuerlinksBauteilauspraegung;
        private FavoriteComboBoxPropertyViewModel _auspraegungTuerrechtsBauteilauspraegung;
        private FavoriteComboBoxPropertyViewModel _nutvererbungSchlagleiste;
        private FavoriteComboBoxPropertyViewModel _infoSatz1;
        private FavoriteComboBoxPropertyViewModel _infoSatz2;
        private FavoriteComboBoxPropertyViewModel _nutvererbung;
        private FavoriteComboBoxPropertyViewModel _verbinderLinks;
        private FavoriteComboBoxPropertyViewModel _verbinderRechts;
        private FavoriteComboBoxPropertyViewModel _verbinderLinksRechts;
        private FavoriteComboBoxPropertyViewModel _verbinderLinkeTur;
        private FavoriteComboBoxPropertyViewModel _verbinderRechteTur;
        private FavoriteComboBoxPropertyViewModel _verbinderAnschlagseite;
        private FavoriteComboBoxPropertyViewModel _verbinderAufschlagseite;
        private FavoriteEditableComboBoxPropertyViewModel _verbinderDaempferLinks;
        private FavoriteEditableComboBoxPropertyViewModel _verbinderDaempferRechts;
        private FavoriteEditableComboBoxPropertyViewModel _verbinderDaempferLinksRechts;
        private double _bauteilLinksVorgabeMassDX;
        private double _bauteilLinksVorgabeMassDY;
        private double _bauteilLinksVorgabeMassDZ;
        private double _bauteilRechtsVorgabeMassDX;
        private double _bauteilRechtsVorgabeMassDY;
        private double _bauteilRechtsVorgabeMassDZ;
        private FavoriteComboBoxPropertyViewModel _verbinderSituation;
        private BaseInteracviteControlViewModel _interactiveControl;
        private BaseInteracviteControlViewModel _interactiveControlBottom;

        public bool IsImport
        {
            get;
            set;
        }

        public FavoriteComboBoxPropertyViewModel AuspraegungTuerlinksBauteilauspraegung
        {
            get { return _auspraegungTuerlinksBauteilauspraegung; }
            set { _auspraegungTuerlinksBauteilauspraegung = value; }
        }
         public FavoriteComboBoxPropertyViewModel AuspraegungTuerrechtsBauteilauspraegung
        {
            get { return _auspraegungTuerrechtsBauteilauspraegung; }
            set { _auspraegungTuerrechtsBauteilauspraegung = value; }
        }
        public FavoriteComboBoxPropertyViewModel InfoSatz1
        {
            get { return _infoSatz1; }
            set { _infoSatz1 = value; }
        }
        public FavoriteComboBoxPropertyViewModel InfoSatz2
        {
            get { return _infoSatz2; }
            set { _infoSatz2 = value; }
        }
        public FavoriteComboBoxPropertyViewModel BauteilAuspragung
        {
            get { return _bauteilAuspragung; }
            set { _bauteilAuspragung = value; }
        }
        public FavoriteComboBoxPropertyViewModel Nutvererbung
        {
            get { return _nutvererbung; }
            set { _nutvererbung = value; }
        }
        public FavoriteComboBoxPropertyViewModel VerbinderLinks
        {
            get { return _verbinderLinks; }
            set { _verbinderLinks = value; }
        }
        public FavoriteComboBoxPropertyViewModel VebinderLinkeTur
        {
            get { return _verbinderLinkeTur; }
            set { _verbinderLinkeTur = value; }
        }
        public FavoriteComboBoxPropertyViewModel VebinderRechteTur
        {
            get { return _verbinderRechteTur; }
            set { _verbinderRechteTur = value; }
        }
        public FavoriteComboBoxPropertyViewModel VerbinderSituation
        {
            get { return _verbinderSituation; }
            set { _verbinderSituation = value; }
        }
        public FavoriteComboBoxPropertyViewModel VerbinderRechts
        {
            get { return _verbinderRechts; }
            set { _verbinderRechts = value; }
        }
        public FavoriteEditableComboBoxPropertyViewModel VerbinderDaempferLinks
        {
            get { return _verbinderDaempferLinks; }
            set { _verbinderDaempferLinks = value; }
        }
        public FavoriteEditableComboBoxPropertyViewModel VerbinderDaempferRechts
        {
            get { return _verbinderDaempferRechts; }
            set { _verbinderDaempferRechts = value; }
        }
        public FavoriteEditableComboBoxPropertyViewModel VerbinderDaempferLinksRechts
        {
            get { return _verbinderDaempferLinksRechts; }
            set { _verbinderDaempferLinksRechts = value; }
        }
        public FavoriteComboBoxPropertyViewModel VerbinderAnschlagseite
        {
            get { return _verbinderAnschlagseite; }
            set { _verbinderAnschlagseite = value; }
        }
        public FavoriteComboBoxPropertyViewModel VerbinderAufschlagseite
        {
            get { return _verbinderAufschlagseite; }
            set { _verbinderAufschlagseite = value; }
        }
        public FavoriteComboBoxPropertyViewModel VerbinderLinksRechts
        {
            get { return _verbinderLinksRechts; }
            set { _verbinderLinksRechts = value; }
        }

        /// <summary>
        /// Both flags start at uint.MaxValue, and FillPropertyGrid puts them back to that value
        /// before every load, so nothing carries over from the previously shown door.
        /// </summary>
        private uint _bauteilLinksVorgabeMassFlag = uint.MaxValue;
        private uint _bauteilRechtsVorgabeMassFlag = uint.MaxValue;
        /// <summary>
        /// Built only when the article XML dongle feature is present; otherwise it keeps whatever
        /// value it held before.
        /// </summary>
        private ArticleXmlItemGroupPropertyViewModel _articleXmlGroup;

        /// <summary>
        /// Resolves the data list, API and favorite list services once per instance. The other
        /// members use these fields rather than resolving the services again.
        /// </summary>
        public EinzelteileTuerenPropertyGridViewModel()
        {
            ServiceLocator.TryResolve<IimosDataList>(out _dataList);
            ServiceLocator.TryResolve<IimosAPIInterface>(out _apiInterface);
            ServiceLocator.TryResolve<IimosFavoriteList>(out _favouriteList);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// Disposes the painter control before the base class tears down, provided LoadData has
        /// created it.
        /// </summary>
        protected override void Deinitialize()
        {
            if (_imosGenPainterControl != null)
            {
                _imosGenPainterControl.Dispose();
            }

            base.Deinitialize();
        }

        /// <summary>
        /// Name of the part whose image was last sent to the top interactive control. It starts
        /// empty and is set at the end of LoadData.
        /// </summary>
        string _lastInteractiveControlRefresh = string.Empty;


        /// <summary>
        /// Loads every record the grid needs for the door named Name. The door is read first
        /// because DoorRelations is built from it, and the part names come from those relations.
        /// Connector data is read with the same name. Finally the controls are created if needed
        /// and the top control is refreshed with the left part's name.
        /// </summary>
        public virtual void LoadData(string Name)
        {
            // The door object is kept across calls, so loading another door reuses it and only
            // calls Read again.
            if (_door == null)
                _door = new imos.Data.Model.Basisdaten.Door(_sqlConnect);

            _door.Read(Name);

            // A new relations object is built on every call, so it always reflects the door that
            // was just read.
            _doorRelations = new imos.Data.Model.Basisdaten.DoorRelations(_door, _sqlConnect);

            if (_doorRelations != null)
            {
                _bauteilLinke = new Kms(_sqlConnect);
                _bauteilRechte = new Kms(_sqlConnect);

                // A null or empty name sends that side to ReadEmptyFields. The part objects then
                // always exist, and later code can read _bauteilLinke.Name without a null check.
                string nameLinke = _doorRelations.Tuer_L.Kms;
                string nameRechte = _doorRelations.Tuer_R.Kms;
                //// load bauteil linke und rechte
                if (!string.IsNullOrEmpty(nameLinke))
                {
                    _bauteilLinke.Read(nameLinke);
                }
                else
                {
                    _bauteilLinke.ReadEmptyFields();
                }

                if (!string.IsNullOrEmpty(nameRechte))
                {
                    _bauteilRechte.Read(nameRechte);
                }
                else
                {
                    _bauteilRechte.ReadEmptyFields();
                }


            }

            // Connectoren Connprim und connlist

            CPConnlistCollection c = new CPConnlistCollection(_sqlConnect);
            // The connector list and the primary connector both use the door name and
            // CONECTOR_TYPE as lookup keys.
            _cpConnlist = c.GetimosDataCollection(Name, CONECTOR_TYPE);

            _cpConnprim = new CPConnprim(_sqlConnect);
            _cpConnprim.Read(Name, CONECTOR_TYPE);


            // The bottom image control is created only once. Later loads reset its properties
            // instead of replacing it.
            if (InteractiveControlBottom == null)
            {
                InteractiveControlBottom = new InteractiveControls.ImageControlViewModel();
            }

            if (_imosGenPainterControl == null)
            {
                // The painter is created with "PARTDEFINITION" and becomes the top control only on
                // this first creation. Every load then sets Enabled to false, whether the painter
                // is new or reused.
                _imosGenPainterControl = new ElementManagerControl.ViewModel.InteractiveControls.ImosGenPainterControlViewModel("PARTDEFINITION");
                InteractiveControlTop = _imosGenPainterControl;
            }
            _imosGenPainterControl.Enabled = false;


            // check wether we have the left or the right door (only one of them is taken for loading image in GenPainter)
            _bauteilForIC = string.Empty;

            if (String.IsNullOrEmpty(_doorRelations.Tuer_L.Kms) == true)
            {
                // then we have the right only
                _bauteilForIC = _doorRelations.Tuer_L.Kms;
            }
            else if (String.IsNullOrEmpty(_doorRelations.Tuer_R.Kms) == true)
            {
                // then we have the left only
                _bauteilForIC = _doorRelations.Tuer_R.Kms;
            }

            // load the image of the left kms

            if (InteractiveControlTop != null)
            {
                // The top control always receives the left part's name, which is the name read in
                // this call or the name left by ReadEmptyFields when the left side has none. That
                // name is then stored in _lastInteractiveControlRefresh.
                InteractiveControlBottom.ResetProperties();
                InteractiveControlTop.Refresh(new InteractiveControlProperty[] { new InteractiveControlProperty() { Key = "NAME", Value = _bauteilLinke.Name } });
                _lastInteractiveControlRefresh = _bauteilLinke.Name;
            }
        }

        /// <summary>
        /// Returns the loaded door. If no door has been loaded yet, it creates one with empty
        /// fields, so callers never receive null.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_door == null)
            {
                _door = new Door(_sqlConnect);
                _door.ReadEmptyFields();
            }
            return _door;
        }

        /// <summary>
        /// Clears both images and the dimension flags, reloads the data, and copies the door name
        /// into Name. Properties the grid should ignore are discarded before CreateProperies
        /// rebuilds the groups from the fresh data.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            Image1 = null;
            Image2 = null;

            _bauteilLinksVorgabeMassFlag = uint.MaxValue;
            _bauteilRechtsVorgabeMassFlag = uint.MaxValue;

            LoadData(name);




            if (_door != null)
            {
                Name = _door.Name;
            }

            // Runs after LoadData, so the rebuilt properties that follow are built only from the
            // newly loaded records.
            DestroyIgnoreProperties();

            CreateProperies();
        }

        /// <summary>
        /// Builds the group list in display order: Ausprägung, Konstruktion, Schlagleiste, then
        /// Verbinder and Griff, then article XML, then the used-by group. In import mode the
        /// Verbinder and Griff groups are left out. For example, with IsImport true and no article
        /// XML feature, the list holds three groups plus whatever AddDbUsedByGroup adds.
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> list = new ObservableCollection<BasePropertyViewModel>();

            list.Add(FillGroupPropertyAuspragung());
            list.Add(FillGroupPropertyKonstruktion());
            list.Add(FillGroupPropertySchlagleiste());

            if (!IsImport)
            {
                list.Add(FillGroupPropertyVerbinder());
                list.Add(FillGroupPropertyGriff());
            }

            // The article XML group is added only when the dongle check finds the feature with the
            // offline flag. The result is also stored in _articleXmlGroup.
            if (DongleHelperClass.FeatureIdExistsEx(HardlockFeatureId.ArticleXmlFeature, HardLockCheckFags.Offline))
            {
                _articleXmlGroup = FillGroupProperty_ArticleXml();
                list.Add(_articleXmlGroup);
            }

            AddDbUsedByGroup(list, _door);



            // The old properties are destroyed before the new list is assigned, so the grid never
            // holds both sets at once.
            DestroyProperties();

            // Properties is replaced as a whole instead of being changed item by item, and then
            // notifications are raised for both Properties and PropertyGridVisible.
            this.Properties = list;
            OnPropertyChanged(() => this.Properties);
            OnPropertyChanged(() => PropertyGridVisible);



            // Visibilities are applied after the new list is in place, because they act on the
            // freshly created property view models.
            ChangeVisibilities(_door);
        }

        /// <summary>
        /// Builds the handle group from the door relations. When Tuer_L exists, six editable
        /// favorite combos are added (Griff 1 to 3 and Griff links 1 to 3), all bound to Tuer_L.
        /// When Tuer_R exists, a spacer and three Griff rechts combos bound to Tuer_R follow. With
        /// both sides present the group holds 6 + 1 + 3 = 10 entries.
        /// </summary>
        private BasePropertyViewModel FillGroupPropertyGriff()
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = base.Translate(7227, "Griffe");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_GRIFFE);
            group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_PULLLOCK_16);

            if (_doorRelations != null && _doorRelations.Tuer_L != null)
            {
                //griff.kp1
                _griffGriffkp1 = CreateFavoriteEditableComboBox<FIELD_ID>(base.Translate(1209, "Griff") + " 1", FIELD_ID.GRIFF_GRIFFKP_1, _doorRelations.Tuer_L, EnumShare.FavoriteListType.GriffKPs);
                // FieldId holds the enum member name as a string, for example "GRIFF_GRIFFKP_1".
                _griffGriffkp1.FieldId = FIELD_ID.GRIFF_GRIFFKP_1.ToString();
                group.Properties.Add(_griffGriffkp1);
                //griff.kp2

                _griffGriffkp2 = CreateFavoriteEditableComboBox<FIELD_ID>(base.Translate(1209, "Griff") + " 2", FIELD_ID.GRIFF_GRIFFKP_2, _doorRelations.Tuer_L, EnumShare.FavoriteListType.GriffKPs);
                _griffGriffkp2.FieldId = FIELD_ID.GRIFF_GRIFFKP_2.ToString();
                group.Properties.Add(_griffGriffkp2);
                //griff.kp3
                _griffGriffkp3 = CreateFavoriteEditableComboBox<FIELD_ID>(base.Translate(1209, "Griff") + " 3", FIELD_ID.GRIFF_GRIFFKP_3, _doorRelations.Tuer_L, EnumShare.FavoriteListType.GriffKPs);
                _griffGriffkp3.FieldId = FIELD_ID.GRIFF_GRIFFKP_3.ToString();
                group.Properties.Add(_griffGriffkp3);
                //griff.kp1
                _griffTuerlinksGriffkp1 = CreateFavoriteEditableComboBox<FIELD_ID>(base.Translate(19771, "Griff links") + " 1", FIELD_ID.GRIFF_TUERLINKS_GRIFFKP_1, _doorRelations.Tuer_L, EnumShare.FavoriteListType.GriffKPs);
                _griffTuerlinksGriffkp1.FieldId = FIELD_ID.GRIFF_TUERLINKS_GRIFFKP_1.ToString();
                group.Properties.Add(_griffTuerlinksGriffkp1);
                //griff.kp2

                _griffTuerlinksGriffkp2 = CreateFavoriteEditableComboBox<FIELD_ID>(base.Translate(19771, "Griff links") + " 2", FIELD_ID.GRIFF_TUERLINKS_GRIFFKP_2, _doorRelations.Tuer_L, EnumShare.FavoriteListType.GriffKPs);
                _griffTuerlinksGriffkp2.FieldId = FIELD_ID.GRIFF_TUERLINKS_GRIFFKP_2.ToString();
                group.Properties.Add(_griffTuerlinksGriffkp2);
                //griff.kp3
                _griffTuerlinksGriffkp3 = CreateFavoriteEditableComboBox<FIELD_ID>(base.Translate(19771, "Griff links") + " 3", FIELD_ID.GRIFF_TUERLINKS_GRIFFKP_3, _doorRelations.Tuer_L, EnumShare.FavoriteListType.GriffKPs);
                _griffTuerlinksGriffkp3.FieldId = FIELD_ID.GRIFF_TUERLINKS_GRIFFKP_3.ToString();
                group.Properties.Add(_griffTuerlinksGriffkp3);
            }

            if (_doorRelations != null && _doorRelations.Tuer_R != null)
            {
                // The empty entry only separates the right-door handles visually from the
                // left-door ones above. It is added only when Tuer_R exists.
                group.Properties.Add(new EmptyPropertyViewModel());
                //griff.kp1
                _griffTuerRechtsGriffkp1 = CreateFavoriteEditableComboBox<FIELD_ID>(base.Translate(19772, "Griff rechts") + " 1", FIELD_ID.GRIFF_TUERRECHTS_GRIFFKP_1, _doorRelations.Tuer_R, EnumShare.FavoriteListType.GriffKPs);
                _griffTuerRechtsGriffkp1.FieldId = FIELD_ID.GRIFF_TUERRECHTS_GRIFFKP_1.ToString();
                group.Properties.Add(_griffTuerRechtsGriffkp1);
                //griff.kp2

                _griffTuerRechtsGriffkp2 = CreateFavoriteEditableComboBox<FIELD_ID>(base.Translate(19772, "Griff rechts") + " 2", FIELD_ID.GRIFF_TUERRECHTS_GRIFFKP_2, _doorRelations.Tuer_R, EnumShare.FavoriteListType.GriffKPs);
                _griffTuerRechtsGriffkp2.FieldId = FIELD_ID.GRIFF_TUERRECHTS_GRIFFKP_2.ToString();
                group.Properties.Add(_griffTuerRechtsGriffkp2);
                //griff.kp3
                _griffTuerRechtsGriffkp3 = CreateFavoriteEditableComboBox<FIELD_ID>(base.Translate(19772, "Griff rechts") + " 3", FIELD_ID.GRIFF_TUERRECHTS_GRIFFKP_3, _doorRelations.Tuer_R, EnumShare.FavoriteListType.GriffKPs);
                _griffTuerRechtsGriffkp3.FieldId = FIELD_ID.GRIFF_TUERRECHTS_GRIFFKP_3.ToString();
                group.Properties.Add(_griffTuerRechtsGriffkp3);
            }


            // The group is returned even when neither side exists. It then carries only its label,
            // image and icon, with no properties.
            return group;
        }
    }

}
