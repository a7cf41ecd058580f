/*
 * Edits one single-part standard record in a property grid. LoadData reads a Cabin row by name,
 * plus a Traverse row when Konsttyp equals TRAVERSE (an empty Traverse otherwise), the connector
 * rows and the connector settings record. It also picks the part name shown in the top painter.
 * The FillGroupProperty* methods build groups of property view models bound to those records, and
 * the overridden Get/Set methods map each FIELD_ID onto columns of whichever record type a
 * property was created with. Prepared property lists are swapped in and out of the Konstruktion
 * and Verbinder groups whenever Konsttyp, a traverse variant or the OnlyOneCon checkbox changes.
 * SaveData, SaveAs and DeleteData then write or remove all of these records together.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.InteractiveControls;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bauteile;
using imos.Data.Model.Folder;
using imos.Data.Model.Konstruktionsprinzipien;
using imos.Data.Model.Variables;
using imos.MVVMHelper;
using Telerik.Windows.Controls;
using WPFFramework;
using WPFFramework.Behaviors;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.Services.Message;
using WPFFramework.ViewModel;
using MVVMHelper = imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Supplies the field-specific overrides (GetImage, Get/SetStringValue, Get/SetComboBoxValue,
    /// Get/SetCheckBoxValue, GetStringLength), each of which receives the record and the FIELD_ID a
    /// property was created with. They dispatch first on the record's runtime type and then on the
    /// id, so one id can reach different columns depending on the record it arrives with.
    /// </summary>
    public class EinzelteilePropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Raised at the end of each UpdateKonstruktionLayout call that has subscribers. The sender
        /// is the cabin's Konsttyp as a boxed int and the args are EventArgs.Empty, so a subscriber
        /// reads the new construction type from the sender argument, not from the view model.
        /// </summary>
        public event EventHandler OnCabinTypeChange;

        /// <summary>
        /// Keys that travel with each property into the Get/Set overrides. An id only has meaning
        /// together with its record type: VORGABEMASS_Z on an IKms record reads the variant
        /// thickness, while on an ICabin it yields an empty string. Ids absent from a switch fall
        /// through to the method's default value.
        /// </summary>
        public enum FIELD_ID
        {
            /// <summary>
            /// With an IKms record, the VORGABEMASS_* ids and their VORNE/HINTEN copies are
            /// answered by GetKmsStringValue, using the preset dimensions from the API or the
            /// record's own columns.
            /// </summary>
            VORGABEMASS_X,
            VORGABEMASS_Y,
            VORGABEMASS_Z,
            BESCHREIBUNGSTEXT,
            BAUTEILINFO,
            UBERSTAND_LINKS,
            UBERSTAND_RECHTS,
            UBERSTAND_VORNE,
            UBERSTAND_HINTEN,
            DREHUNG_UM_X_ACHSE,
            DREHUNG_UM_Y_ACHSE,
            NUTVERERBUNG,
            VERBINDUNGSSITUATION_CHECK,
            FERTIGUNGSINF,
            HINTERKANTE_SEITEN,
            VORDER_SEITEN,
            BAUTEILAUSPRAGUNG,
            CPINFO,
            AUSFUHRUNG_ALS,
            BAUTEILAUSPRAGUNG_VORNE,
            BAUTEILAUSPRAGUNG_VORNE_VORGABEMASS_X,
            BAUTEILAUSPRAGUNG_VORNE_VORGABEMASS_Y,
            BAUTEILAUSPRAGUNG_VORNE_VORGABEMASS_Z,
            BAUTEILAUSPRAGUNG_HINTEN_VORGABEMASS_Z,
            BAUTEILAUSPRAGUNG_HINTEN_VORGABEMASS_Y,
            BAUTEILAUSPRAGUNG_HINTEN_VORGABEMASS_X,
            BAUTEILAUSPRAGUNG_HINTEN,
            HOHENVERSATZ,
            VERBINDER_LINKS,
            VERBINDER_RECHTS,
            VERBINDER_LINKS_VORN,
            VERBINDER_RECHTS_VORN,
            VERBINDER_LINKS_HINTEN,
            VERBINDER_RECHTS_HINTEN,
            VERBINDUNGSSITUATION,
            VERBINDER_UNTEN,
            VERBINDER_OBEN,
            LOCHREIHE,
            EINRUCKUNG_HINTERKANTE,
            EINRUCKUNG_VORDERKANTE,
            TRAVERSE_VORDER_AUSRICHTUNG,
            TRAVERSE_VORDER_TIEFE,
            TRAVERSE_VORDER_EINRUCKUNG_HINTERKANTE,
            TRAVERSE_VORDER_UBERSTAND_LINKS,
            TRAVERSE_VORDER_UBERSTAND_RECHTS,
            TRAVERSE_VORDER_EINRUCKUNG_VORDERKANTE,
            TRAVERSE_HINTER_UBERSTAND_LINKS,
            TRAVERSE_HINTER_TIEFE,
            TRAVERSE_HINTER_AUSRICHTUNG,
            TRAVERSE_HINTER_UBERSTAND_RECHTS,
            TRAVERSE_HINTER_EINRUCKUNG_HINTERKANTE,
            BESCHICHTUNG_SPIEGELN,
            KONSTRUKTION,
            HINTERKANTE_AUSRICHTUNGSSEITE,
            /// <summary>
            /// The lower-case member is a separate enum value. Only the upper-case
            /// HINTERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU is bound to a combo box in this class; the
            /// lower-case one appears only in cases that do nothing.
            /// </summary>
            HINTERKANTE_AUSRICHTUNG_rechtwinkelig_zu,
            HINTERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU,
            VORDERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU,
            VORDERKANTE_AUSRICHTUNGSSEITE,
            VORDERSTUCK_AUSRICHTUNG,
            VORDERSTUCK_UBERSTANDS_L,
            VORDERSTUCK_UBERSTANDS_R,
            VORDERSTUCK_EINRUCKUNG,
            VORDERSTUCK_TIEFE,
            HINTENSTUCK_UBERSTANDS_L,
            HINTENSTUCK_UBERSTANDS_R,
            HINTENSTUCK_EINRUCKUNG,
            HINTENSTUCK_TIEFE,
            HINTENSTUCK_AUSRICHTUNG,

        }

        /// <summary>
        /// Folder table the editor was opened for. CabinSetCombo maps it back to a Konsttyp from 1
        /// to 5 when Ausführung is switched away from traverse.
        /// </summary>
        private Folder.FolderTable _typeEinzelteile;
        /// <summary>
        /// Konsttyp value that the private UpdateVerbinderLayout overload tests to choose the
        /// left/right connector list over the corner list.
        /// </summary>
        protected static int BODEN = 1;
        /// <summary>
        /// Konsttyp value that switches layouts, visibilities, combo values and save paths to the
        /// traverse variant. GetCabinImage compares against the literal 8 instead, so the two have
        /// to stay equal.
        /// </summary>
        public static int TRAVERSE = 8;

        /// <summary>
        /// Front variant combo created by FillGroupPropertyAuspragung and bound to the traverse's
        /// Kms_Vorne. It is visible only for traverse parts.
        /// </summary>
        public ElementManagerControl.ViewModel.PropertyGridViewModelElements.FavoriteComboBoxPropertyViewModel VorneAuspragung
        {
            get { return _vorneAuspragung; }
            set { _vorneAuspragung = value; }
        }

        public ElementManagerControl.ViewModel.PropertyGridViewModelElements.FavoriteComboBoxPropertyViewModel BauteilAuspragung
        {
            get { return _bauteilAuspragung; }
            set { _bauteilAuspragung = value; }
        }

        public ElementManagerControl.ViewModel.PropertyGridViewModelElements.FavoriteComboBoxPropertyViewModel HintenAuspragung
        {
            get { return _hintenAuspragung; }
            set { _hintenAuspragung = value; }
        }

        /// <summary>
        /// Groove inheritance combo built in FillGroupPropertyKonstruktion. CabinSetCombo empties
        /// its Value when the part becomes a traverse, so that method must run before Ausführung
        /// can be changed.
        /// </summary>
        public ElementManagerControl.ViewModel.PropertyGridViewModelElements.FavoriteComboBoxPropertyViewModel Nutvererbung
        {
            get { return _nutvererbung; }
            set { _nutvererbung = value; }
        }

        public ElementManagerControl.ViewModel.PropertyGridViewModelElements.FavoriteComboBoxPropertyViewModel Fertigungsinformation
        {
            get { return _fertigungsinformation; }
            set { _fertigungsinformation = value; }
        }

        public ElementManagerControl.ViewModel.PropertyGridViewModelElements.FavoriteComboBoxPropertyViewModel VerbinderLinks
        {
            get { return _verbinderLinks; }
            set { _verbinderLinks = value; }
        }

        public ElementManagerControl.ViewModel.PropertyGridViewModelElements.FavoriteComboBoxPropertyViewModel VebinderUnten
        {
            get { return _verbinderUnten; }
            set { _verbinderUnten = value; }
        }

        public ElementManagerControl.ViewModel.PropertyGridViewModelElements.FavoriteComboBoxPropertyViewModel VebinderBoden
        {
            get { return _verbinderBoden; }
            set { _verbinderBoden = value; }
        }

        public ElementManagerControl.ViewModel.PropertyGridViewModelElements.FavoriteComboBoxPropertyViewModel VerbinderSituation
        {
            get { return _verbinderSituation; }
            set { _verbinderSituation = value; }
        }

        public ElementManagerControl.ViewModel.PropertyGridViewModelElements.FavoriteComboBoxPropertyViewModel VerbinderRechts
        {
            get { return _verbinderRechts; }
            set { _verbinderRechts = value; }
        }

        /// <summary>
        /// Kms record for the single-part variant. updateVorgabemasse reads it from the cabin's Kms
        /// name, and its thickness feeds the disabled MassZ box.
        /// </summary>
        public Kms Normal
        {
            get { return _normal; }
            set { _normal = value; }
        }

        /// <summary>
        /// Stores the folder type and takes the data list, API interface and favourite list from
        /// the service locator. TryResolve leaves a field null when nothing is registered.
        /// GetKmsStringValue, getNameFromVariable and the angle checks in SetCabinStringValue all
        /// accept a null _apiInterface.
        /// </summary>
        public EinzelteilePropertyGridViewModel(Folder.FolderTable type)
        {
            TypeEinzelteile = type;
            MVVMHelper.ServiceLocator.TryResolve(out _dataList);
            MVVMHelper.ServiceLocator.TryResolve(out _apiInterface);
            MVVMHelper.ServiceLocator.TryResolve(out _favouriteList);
        }

        private GroupPropertyViewModel _groupAuspragung;
        private GroupPropertyViewModel _groupBauteilAuspragung;
        private GroupPropertyViewModel _groupVorneAuspragung;
        private GroupPropertyViewModel _groupHintenAuspragung;
        private GroupPropertyViewModel _groupKonstruktion;
        private GroupPropertyViewModel _groupTraverseVoderstuck;
        private GroupPropertyViewModel _groupTraverseHintenstuck;
        private GroupPropertyViewModel _groupVorderkante;
        /// <summary>
        /// Single combo bound to VORDER_SEITEN. FillGroupPropertyVorderkante also passes it into
        /// FillGroupPropertyOptionalVorderkante, so the same instance belongs to both presentations
        /// of the front edge.
        /// </summary>
        private ComboBoxPropertyViewModel _groupNormalVorderkante;
        private GroupPropertyViewModel _groupOptionalVorderkante;
        private GroupPropertyViewModel _groupHinterkante;
        private ComboBoxPropertyViewModel _groupNormalHinterkante;
        private GroupPropertyViewModel _groupOptionalHinterkante;
        /// <summary>
        /// Prepared contents for the Konstruktion group. UpdateKonstruktionLayout copies one of
        /// these two lists into the group depending on Konsttyp, and the four edge alignment combos
        /// are shared objects between both lists.
        /// </summary>
        private ObservableCollection<BasePropertyViewModel> _konstruktionBodenProperties;
        private ObservableCollection<BasePropertyViewModel> _konstruktionTraverseProperties;
        /// <summary>
        /// The front-edge side combo fields are written by FillGroupPropertyOptionalVorderkante and
        /// again by FillGroupPropertyKonstruktion. Whichever ran last owns the instances that
        /// UpdateVorderkanteLayout, OnFocusedItem, the edge control handler and the save resets act
        /// on.
        /// </summary>
        private ComboBoxPropertyViewModel _comboVorderAusrichtungSeiten;
        public ComboBoxPropertyViewModel _comboVorderAusrichtungSeite;
        public ComboBoxPropertyViewModel _comboVorderAusrichtungRechtwinkelig;
        /// <summary>
        /// Back-edge counterparts of the front combo fields, with the same rule: the last builder
        /// to run decides which instances later layout updates and save resets reach.
        /// </summary>
        private ComboBoxPropertyViewModel _comboHinterAusrichtungSeiten;
        public ComboBoxPropertyViewModel _comboHinterAusrichtungSeite;
        public ComboBoxPropertyViewModel _comboHinterAusrichtungRechtwinkelig;
        /// <summary>
        /// Front-edge interactive control currently shown in the bottom pane. OnFocusedItem
        /// replaces it each time a front-edge field gets focus, and detaches the handler of the
        /// previous instance first.
        /// </summary>
        private VorderkanteControlViewModel _icVorderKante;
        private HinterkanteControlViewModel _icHinterKante;

        private GroupPropertyViewModel _groupVerbinder;
        protected ComboBoxPropertyViewModel _konstruktion;
        protected ComboBoxPropertyViewModel _traverse_Vorderstueck_Ausrichtung;
        protected ComboBoxPropertyViewModel _traverse_Hintenstueck_Ausrichtung;
        
        private NumTextBoxPropertyViewModel _massZ;
        private NumTextBoxPropertyViewModel _vorneMassZ;
        private NumTextBoxPropertyViewModel _hintenMassZ;
        /// <summary>
        /// The three connector lists below all begin with the same checkbox instance.
        /// UpdateVerbinderLayout shows exactly one of them, chosen by Konsttyp and OnlyOneCon.
        /// </summary>
        private ObservableCollection<BasePropertyViewModel> _verbinderTraverseProperties;
        private ObservableCollection<BasePropertyViewModel> _verbinderBodenProperties;
        private ObservableCollection<BasePropertyViewModel> _verbinderSituationProperties;
        /// <summary>
        /// Read only by the private UpdateVerbinderLayout overload, which prefers this list over
        /// the Boden and Traverse lists whenever it is non-null.
        /// </summary>
        private ObservableCollection<BasePropertyViewModel> _verbinderSituationUncheckedProperties;

        /// <summary>
        /// Painter for the part picture. LoadData creates it on the first load and reuses it on
        /// later loads; Deinitialize disposes it.
        /// </summary>
        private ImosGenPainterControlViewModel _imosGenPainterControl;
        private SelectedObjItemType _type;

        /// <summary>
        /// Part name last sent to the top painter under the NAME key. LoadData and the Kms setters
        /// update it, and OnFocusedItem sends it again after resetting the painter.
        /// </summary>
        private string _bauteilForIC;
        private FavoriteComboBoxPropertyViewModel _vorneAuspragung;
        private FavoriteComboBoxPropertyViewModel _bauteilAuspragung;
        private FavoriteComboBoxPropertyViewModel _hintenAuspragung;
        private FavoriteComboBoxPropertyViewModel _nutvererbung;
        private FavoriteComboBoxPropertyViewModel _fertigungsinformation;
        private FavoriteComboBoxPropertyViewModel _verbinderLinks;
        private FavoriteComboBoxPropertyViewModel _verbinderRechts;
        private FavoriteComboBoxPropertyViewModel _verbinderLinksVorne;
        private FavoriteComboBoxPropertyViewModel _verbinderLinksHinten;
        private FavoriteComboBoxPropertyViewModel _verbinderRechtsHinten;
        private FavoriteComboBoxPropertyViewModel _verbinderRechtsVorne;
        private FavoriteComboBoxPropertyViewModel _verbinderSituation;
        private FavoriteComboBoxPropertyViewModel _verbinderUnten;
        private FavoriteComboBoxPropertyViewModel _verbinderBoden;
        
        protected Cabin _cabin;
        protected Traverse _traverse;
        /// <summary>
        /// Connector settings for the part. OnlyOneCon selects the single-situation connector
        /// layout, and TechnoConn decides whether saving needs the user's confirmation.
        /// </summary>
        private CPConnprim _cpConnprim;
        /// <summary>
        /// Connector rows by position. Row 0 backs left, front-left and the single situation; row 1
        /// backs right and front-right; rows 2 and 3 back the two rear corners.
        /// </summary>
        private IEnumerable<ICPConnlist> _cpConnlist;
        /// <summary>
        /// Scratch Kms records used only to display thicknesses. Each starts from ReadEmptyFields
        /// in FillGroupPropertyAuspragung and is re-read by updateVorgabemasse from the matching
        /// variant name.
        /// </summary>
        private Kms _normal;
        private Kms _hinten;
        private Kms _vorne;

        private BaseInteracviteControlViewModel _interactiveControl;
        private BaseInteracviteControlViewModel _interactiveControlBottom;

        //helper classes
        private IimosDataList _dataList;
        private IimosAPIInterface _apiInterface;
        private IimosFavoriteList _favouriteList;

        public Folder.FolderTable TypeEinzelteile
        {
            get { return _typeEinzelteile; }
            private set { _typeEinzelteile = value; }
        }

        /// <summary>
        /// Protected access to _traverse, used by the save and delete paths.
        /// </summary>
        protected Traverse Traverse
        {
            get { return _traverse; }
            set { _traverse = value; }
        }

        public ObservableCollection<BasePropertyViewModel> KonstruktionBodenProperties
        {
            get { return _konstruktionBodenProperties; }
            set { _konstruktionBodenProperties = value; }
        }

        public ObservableCollection<BasePropertyViewModel> KonstruktionTraverseProperties
        {
            get { return _konstruktionTraverseProperties; }
            set { _konstruktionTraverseProperties = value; }
        }

        public GroupPropertyViewModel GroupKonstruktion
        {
            get { return _groupKonstruktion; }
            set { _groupKonstruktion = value; }
        }

        public GroupPropertyViewModel GroupTraverseVoderstuck
        {
            get { return _groupTraverseVoderstuck; }
            set { _groupTraverseVoderstuck = value; }
        }

        public GroupPropertyViewModel GroupTraverseHinterstuck
        {
            get { return _groupTraverseHintenstuck; }
            set { _groupTraverseHintenstuck = value; }
        }

        public ObservableCollection<BasePropertyViewModel> VerbinderSituationUncheckedProperties
        {
            get { return _verbinderSituationUncheckedProperties; }
            set { _verbinderSituationUncheckedProperties = value; }
        }

        public GroupPropertyViewModel GroupVerbinder
        {
            get { return _groupVerbinder; }
            set { _groupVerbinder = value; }
        }

        public Cabin Cabin
        {
            get { return _cabin; }
            set { _cabin = value; }
        }

        public ObservableCollection<BasePropertyViewModel> VerbinderSituationProperties
        {
            get { return _verbinderSituationProperties; }
            set { _verbinderSituationProperties = value; }
        }

        public IEnumerable<ICPConnlist> CpConnlist
        {
            get { return _cpConnlist; }
            set { _cpConnlist = value; }
        }

        public CPConnprim CpConnprim
        {
            get { return _cpConnprim; }
            set { _cpConnprim = value; }
        }

        public NumTextBoxPropertyViewModel MassZ
        {
            get { return _massZ; }
            set { _massZ = value; }
        }

        public ObservableCollection<BasePropertyViewModel> VerbinderBodenProperties
        {
            get { return _verbinderBodenProperties; }
            set { _verbinderBodenProperties = value; }
        }

        /// <summary>
        /// Kind of selected object. It picks the connector pictures in GetCpconnImage and decides
        /// which favourite list DeleteData removes the name from.
        /// </summary>
        public SelectedObjItemType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Loads every record for the given part name and prepares both painters. It has to run
        /// before any FillGroupProperty* method, because those bind to _cabin, _traverse,
        /// _cpConnlist and _cpConnprim. The Cabin instance survives between calls, while the
        /// Traverse and connector objects are created anew on each call.
        /// </summary>
        public virtual void LoadData(string Name)
        {
            // A second load reads into the same Cabin object, so properties already bound to it
            // see the new values.
            if (_cabin == null)
            {
                _cabin = new Cabin(_sqlConnect);
            }

            _cabin.Read(Name);

            // A Traverse row is read only for traverse parts; otherwise an empty Traverse is
            // created, so _traverse is set on both paths and the traverse groups and SaveData can
            // bind to it.
            if (_cabin != null && _cabin.Konsttyp == TRAVERSE)
            {
                _traverse = new Traverse(_sqlConnect);
                _traverse.Read(Name);
            }
            else
            {
                _traverse = new Traverse(_sqlConnect);
                _traverse.ReadEmptyFields();
            }

            // The connector collection reads the rows for this name. FillGroupPropertyVerbinder
            // later addresses them by position.
            CPConnlistCollection list = new CPConnlistCollection(_sqlConnect);
            // Connector rows for this part; FillGroupPropertyVerbinder indexes them 0 to 3 and
            // binds to the cabin for rows that are missing.
            _cpConnlist = list.GetimosDataCollection(Name, 3);

            _cpConnprim = new CPConnprim(_sqlConnect);
            _cpConnprim.Read(Name, 3);

            // The bottom pane starts as a plain image control. OnFocusedItem later swaps in edge
            // editors or other images.
            InteractiveControlBottom = new ImageControlViewModel();

            // The painter is built only once, so InteractiveControlTop keeps the same instance
            // across reloads and only its NAME property changes.
            if (_imosGenPainterControl == null)
            {
                _imosGenPainterControl = new ImosGenPainterControlViewModel("PARTDEFINITION");
                InteractiveControlTop = _imosGenPainterControl;
            }

            _imosGenPainterControl.Enabled = false; // nicht interaktiv.

            // Name choice for the painter: a traverse shows its front variant, falls back to the
            // back variant, and stays empty when neither is set; any other part shows the cabin's
            // Kms. For example, an empty Kms_Vorne and a Kms_Hinten of "B" give "B".
            _bauteilForIC = string.Empty;

            if (_cabin.Konsttyp == TRAVERSE)
            {
                if (!string.IsNullOrEmpty(_traverse.Kms_Vorne))
                {
                    _bauteilForIC = _traverse.Kms_Vorne;
                }
                else if (!string.IsNullOrEmpty(_traverse.Kms_Hinten))
                {
                    _bauteilForIC = _traverse.Kms_Hinten;
                }
            }
            else
            {
                _bauteilForIC = _cabin.Kms;
            }

            InteractiveControlTop.Refresh(new InteractiveControlProperty { Key = "NAME", Value = _bauteilForIC });
        }

        /// <summary>
        /// Returns null because this view model works on several records rather than one main item.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        /// <summary>
        /// Left empty; the grid content comes from the FillGroupProperty* methods below.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
           
            
        }

        /// <summary>
        /// Builds the back-edge group. Both variants are created and registered every time, but
        /// only the one that matches Oebhiandrs is added: 0 shows the single 'Seiten' combo, and
        /// any other value shows the optional group with the side and right-angle combos.
        /// </summary>
        public GroupPropertyViewModel FillGroupPropertyHinterkante()
        {
            _groupHinterkante = new GroupPropertyViewModel();
            _groupHinterkante.Label = Translate(9102, "Hinterkante");
            IgnoreDestroyProperties.Add(_groupHinterkante);
            _groupHinterkante.Image =
                ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_HSTUECK);

            // Without a loaded cabin the group is returned with no properties.
            if (_cabin != null)
            {
                ObservableCollection<DataListElement> groesstePlatteKeyValuePair =
                    _dataList.GetList(IMOSDATALIST_TYPE.BODENAUSRICHTUNG);

                _groupNormalHinterkante = FillGroupPropertyNormalHinterkante();
                IgnoreDestroyProperties.Add(_groupNormalHinterkante);
                // The plain combo is passed on, so the optional group holds the very same instance
                // instead of a second binding to HINTERKANTE_SEITEN.
                _groupOptionalHinterkante = FillGroupPropertyOptionalHinterkante(_groupNormalHinterkante);
                IgnoreDestroyProperties.Add(_groupOptionalHinterkante);


                if (_cabin.Oebhiandrs == 0)
                {
                    _groupHinterkante.Properties.Add(_groupNormalHinterkante);
                }
                else
                    _groupHinterkante.Properties.Add(_groupOptionalHinterkante);
            }

            return _groupHinterkante;
        }

        /// <summary>
        /// Returns null when no cabin is loaded; otherwise it returns a combo for
        /// HINTERKANTE_SEITEN filled from the BODENAUSRICHTUNG list.
        /// </summary>
        public ComboBoxPropertyViewModel FillGroupPropertyNormalHinterkante()
        {
            ComboBoxPropertyViewModel combo = null;
            if (_cabin != null)
            {
                var tiefenBezugKeyValueList =
                    _dataList.GetList(IMOSDATALIST_TYPE.BODENAUSRICHTUNG);

                combo = CreateComboBox(10711, "Ausrichtung bei unterschiedlichen Seiten", FIELD_ID.HINTERKANTE_SEITEN,
                    _cabin, tiefenBezugKeyValueList);
            }

            return combo;
        }

        /// <summary>
        /// Builds the expanded back-edge choice from three combos: the sides combo (passed in or
        /// newly made), the alignment side from BODENTIEFENBEZUG and the right-angle reference from
        /// BODENRECHTWINKLIG. It stores them in the _comboHinter* fields and overwrites earlier
        /// instances, so later layout updates act on these combos.
        /// </summary>
        public GroupPropertyViewModel FillGroupPropertyOptionalHinterkante(ComboBoxPropertyViewModel comboHinterAusrichtungSeiten = null)
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(10711, "Ausrichtung bei unterschiedlichen Seiten");
            IgnoreDestroyProperties.Add(group);
            group.Image =
                ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_HINTERSTUECKRECHTWINKLIGLANGLANG);

            if (_cabin != null)
            {
                ObservableCollection<DataListElement> tiefenBezugKeyValueList = _dataList.GetList(IMOSDATALIST_TYPE.BODENTIEFENBEZUG);
                ObservableCollection<DataListElement> boedenRechtwinkligKeyValueList = _dataList.GetList(IMOSDATALIST_TYPE.BODENRECHTWINKLIG);

                // Reusing the caller's combo keeps one HINTERKANTE_SEITEN control. Without one, a
                // fresh combo is built, which needs the cabin this branch has already checked.
                _comboHinterAusrichtungSeiten = comboHinterAusrichtungSeiten != null
                    ? comboHinterAusrichtungSeiten
                    : FillGroupPropertyNormalHinterkante();
                _comboHinterAusrichtungSeite = CreateComboBox(10714, "Ausrichtungsseite", FIELD_ID.HINTERKANTE_AUSRICHTUNGSSEITE, _cabin, tiefenBezugKeyValueList);
                _comboHinterAusrichtungRechtwinkelig = CreateComboBox(10715, "Ausrichtung rechtwinkelig zu", FIELD_ID.HINTERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU, _cabin, boedenRechtwinkligKeyValueList);

                group.Properties.Add(_comboHinterAusrichtungSeiten);
                group.Properties.Add(_comboHinterAusrichtungSeite);
                group.Properties.Add(_comboHinterAusrichtungRechtwinkelig);

                IgnoreDestroyProperties.Add(_comboHinterAusrichtungSeiten);
                IgnoreDestroyProperties.Add(_comboHinterAusrichtungSeite);
                IgnoreDestroyProperties.Add(_comboHinterAusrichtungRechtwinkelig);



            }

            return group;
        }

        /// <summary>
        /// Front-edge mirror of FillGroupPropertyHinterkante, chosen by O_Eb_Senkr instead of
        /// Oebhiandrs: 0 shows the single combo, and any other value shows the optional group.
        /// </summary>
        public GroupPropertyViewModel FillGroupPropertyVorderkante()
        {
            _groupVorderkante = new GroupPropertyViewModel();
            _groupVorderkante.Label = Translate(9012, "Vorderkante");
            IgnoreDestroyProperties.Add(_groupVorderkante);
            _groupVorderkante.Image =
                ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VSTUECK);

            if (_cabin != null)
            {
                ObservableCollection<DataListElement> groesstePlatteKeyValuePair =
                    _dataList.GetList(IMOSDATALIST_TYPE.BODENAUSRICHTUNG);

                _groupNormalVorderkante = FillGroupPropertyNormalVorderkante();
                IgnoreDestroyProperties.Add(_groupNormalVorderkante);
                _groupOptionalVorderkante = FillGroupPropertyOptionalVorderkante(_groupNormalVorderkante);
                IgnoreDestroyProperties.Add(_groupOptionalVorderkante);

                if (_cabin.O_Eb_Senkr == 0)
                {
                    _groupVorderkante.Properties.Add( _groupNormalVorderkante);
                }
                else
                    _groupVorderkante.Properties.Add(_groupOptionalVorderkante);
            }

    

            return _groupVorderkante;
        }

        /// <summary>
        /// Front-edge counterpart of FillGroupPropertyNormalHinterkante, bound to VORDER_SEITEN. It
        /// returns null when no cabin is loaded.
        /// </summary>
        public ComboBoxPropertyViewModel FillGroupPropertyNormalVorderkante()
        {
            ComboBoxPropertyViewModel combo = null;

            if (_cabin != null)

                {
                    ObservableCollection<DataListElement> tiefenBezugKeyValueList =
                        _dataList.GetList(IMOSDATALIST_TYPE.BODENAUSRICHTUNG);
                    combo = CreateComboBox(10711, "Ausrichtung bei unterschiedlichen Seiten",
                        FIELD_ID.VORDER_SEITEN, _cabin, tiefenBezugKeyValueList);

                }

            return combo;
        }

        /// <summary>
        /// Front-edge counterpart of FillGroupPropertyOptionalHinterkante. It fills the
        /// _comboVorder* fields with a side combo (VORDERKANTE_AUSRICHTUNGSSEITE) and a right-angle
        /// combo (VORDERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU).
        /// </summary>
        public GroupPropertyViewModel FillGroupPropertyOptionalVorderkante(ComboBoxPropertyViewModel comboVorderAusrichtungSeiten = null)
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(10711, "Ausrichtung bei unterschiedlichen Seiten");
            group.Image =
                ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                    .STDAT_EMNG_VORDERSTUECKRECHTWINKLIGKURZLANG);

            if (_cabin != null)

                {
                    ObservableCollection<DataListElement> tiefenBezugKeyValueList =
                        _dataList.GetList(IMOSDATALIST_TYPE.BODENTIEFENBEZUG);
                    ObservableCollection<DataListElement> boedenRechtwinkligKeyValueList =
                        _dataList.GetList(IMOSDATALIST_TYPE.BODENRECHTWINKLIG);

                _comboVorderAusrichtungSeiten = comboVorderAusrichtungSeiten != null
                    ? comboVorderAusrichtungSeiten
                    : FillGroupPropertyNormalVorderkante();
                    _comboVorderAusrichtungSeite = CreateComboBox(10714, "Ausrichtungsseite",
                        FIELD_ID.VORDERKANTE_AUSRICHTUNGSSEITE, _cabin, tiefenBezugKeyValueList);
                    _comboVorderAusrichtungRechtwinkelig = CreateComboBox(10715, "Ausrichtung rechtwinkelig zu",
                        FIELD_ID.VORDERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU, _cabin, boedenRechtwinkligKeyValueList);

                    group.Properties.Add( _comboVorderAusrichtungSeiten );
                    group.Properties.Add(_comboVorderAusrichtungSeite);
                    group.Properties.Add(_comboVorderAusrichtungRechtwinkelig);

                    IgnoreDestroyProperties.Add(_comboVorderAusrichtungSeiten);
                    IgnoreDestroyProperties.Add(_comboVorderAusrichtungSeite);
                    IgnoreDestroyProperties.Add(_comboVorderAusrichtungRechtwinkelig);
                }

            return group;
        }

        /// <summary>
        /// Prepares three interchangeable lists for the connector group: left/right for
        /// non-traverse parts, the four corners for traverses, and one situation combo for
        /// OnlyOneCon. UpdateVerbinderLayout then installs one of them. The result is null when no
        /// cabin is loaded or when there are no connector rows.
        /// </summary>
        public virtual GroupPropertyViewModel FillGroupPropertyVerbinder()
        {
            _groupVerbinder = new GroupPropertyViewModel();
            _groupVerbinder.Label = Translate(9016, "Verbinder");
            IgnoreDestroyProperties.Add(_groupVerbinder);
            _groupVerbinder.Image =
                ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_VERBINDER);

            // The list is non-empty here; the else branches that bind to the cabin are taken only
            // when the row for that index is missing.
            if (_cabin != null && _cpConnlist != null && _cpConnlist.Count() > 0)
            {
                int connectionCount = 1;

                // One checkbox object goes into all three lists. Whichever list is shown, toggling
                // it reaches SetCheckBoxValue, which stores OnlyOneCon and rebuilds the group at
                // once.
                CheckBoxPropertyViewModel checkbox = CreateCheckBox(19765, "Dieselbe Verbindungssituation für alle Kanten", FIELD_ID.VERBINDUNGSSITUATION_CHECK, _cpConnprim);
                ObservableCollection<DataListElement> listeSchienensituation = new ObservableCollection<DataListElement>();

                _verbinderBodenProperties = new ObservableCollection<BasePropertyViewModel>();
                _verbinderBodenProperties.Add(checkbox);

                if (_cpConnlist.Count() > 0)
                {
                    // Row 0 also backs the front-left corner and the single situation below, so
                    // these three combos all edit the same ConnectId.
                    _verbinderLinks = CreateFavoriteEditableComboBox(753, "links", FIELD_ID.VERBINDER_LINKS, _cpConnlist.ElementAt(0), FavoriteListType.Verbinder);
                }
                else
                {
                    _verbinderLinks = CreateFavoriteEditableComboBox(753, "links", FIELD_ID.VERBINDER_LINKS, _cabin, FavoriteListType.Verbinder);
                }

                _verbinderBodenProperties.Add(_verbinderLinks);
                IgnoreDestroyProperties.Add(_verbinderLinks);

                if (_cpConnlist.Count() > 1)
                {
                    // Needs at least two connector rows; otherwise the cabin is bound.
                    _verbinderRechts = CreateFavoriteEditableComboBox(754, "rechts", FIELD_ID.VERBINDER_RECHTS, _cpConnlist.ElementAt(1), FavoriteListType.Verbinder);
                }
                else
                {
                    _verbinderRechts = CreateFavoriteEditableComboBox(754, "rechts", FIELD_ID.VERBINDER_RECHTS, _cabin, FavoriteListType.Verbinder);
                }

                _verbinderBodenProperties.Add(_verbinderRechts);
                IgnoreDestroyProperties.Add(_verbinderRechts);


                // The corner list for traverse parts starts with the same checkbox instance as the
                // left/right list.
                _verbinderTraverseProperties = new ObservableCollection<BasePropertyViewModel>();
                _verbinderTraverseProperties.Add(checkbox);

                if (_cpConnlist.Count() > 0)
                {
                    _verbinderLinksVorne = CreateFavoriteEditableComboBox(10718, "links vorn", FIELD_ID.VERBINDER_LINKS_VORN, _cpConnlist.ElementAt(0), FavoriteListType.Verbinder);
                }
                else
                {
                    _verbinderLinksVorne = CreateFavoriteEditableComboBox(10718, "links vorn", FIELD_ID.VERBINDER_LINKS_VORN, _cabin, FavoriteListType.Verbinder);
                }
              
                _verbinderTraverseProperties.Add(_verbinderLinksVorne );
                IgnoreDestroyProperties.Add(_verbinderLinksVorne);

                // Row 1 is shared with the right connector above, so 'rechts' and 'rechts vorn'
                // edit the same ConnectId.
                if (_cpConnlist.Count() > 1)
                {
                    _verbinderRechtsVorne = CreateFavoriteEditableComboBox(10719, "rechts vorn", FIELD_ID.VERBINDER_RECHTS_VORN, _cpConnlist.ElementAt(1), FavoriteListType.Verbinder);
                }
                else
                {
                    _verbinderRechtsVorne = CreateFavoriteEditableComboBox(10719, "rechts vorn", FIELD_ID.VERBINDER_RECHTS_VORN, _cabin, FavoriteListType.Verbinder);
                }
                
                _verbinderTraverseProperties.Add(_verbinderRechtsVorne);
                IgnoreDestroyProperties.Add(_verbinderRechtsVorne);

                if (_cpConnlist.Count() > 2)
                {
                    // The rail layout uses rows 2 and 3 when present; otherwise the cabin is
                    // bound.
                    _verbinderLinksHinten = CreateFavoriteEditableComboBox(10720, "links hinten", FIELD_ID.VERBINDER_LINKS_HINTEN, _cpConnlist.ElementAt(2), FavoriteListType.Verbinder);
                }
                else
                {
                    _verbinderLinksHinten = CreateFavoriteEditableComboBox(10720, "links hinten", FIELD_ID.VERBINDER_LINKS_HINTEN, _cabin, FavoriteListType.Verbinder);
                }
                
                _verbinderTraverseProperties.Add(_verbinderLinksHinten);
                IgnoreDestroyProperties.Add(_verbinderLinksHinten);

                // Row 3 backs only the rear-right corner; with three rows or fewer this combo
                // binds to the cabin instead.
                if (_cpConnlist.Count() > 3)
                {
                    _verbinderRechtsHinten = CreateFavoriteEditableComboBox(10721, "rechts hinten", FIELD_ID.VERBINDER_RECHTS_HINTEN, _cpConnlist.ElementAt(3), FavoriteListType.Verbinder);
                }
                else
                {
                    _verbinderRechtsHinten = CreateFavoriteEditableComboBox(10721, "rechts hinten", FIELD_ID.VERBINDER_RECHTS_HINTEN, _cabin, FavoriteListType.Verbinder);
                }
                
                _verbinderTraverseProperties.Add(_verbinderRechtsHinten);
                IgnoreDestroyProperties.Add(_verbinderRechtsHinten);


                _verbinderSituationProperties = new ObservableCollection<BasePropertyViewModel>();
                _verbinderSituationProperties.Add(checkbox);

                if (_cpConnlist.Count() > 0)
                {
                    // With OnlyOneCon set, only row 0's ConnectId is edited through this combo.
                    _verbinderSituation = CreateFavoriteEditableComboBox(5754, "Verbindungssituation", FIELD_ID.VERBINDUNGSSITUATION, _cpConnlist.ElementAt(0), FavoriteListType.Verbinder);
                }
                else
                {
                    _verbinderSituation = CreateFavoriteEditableComboBox(5754, "Verbindungssituation", FIELD_ID.VERBINDUNGSSITUATION, _cabin, FavoriteListType.Verbinder);
                }
                
                _verbinderSituationProperties.Add(_verbinderSituation);
                IgnoreDestroyProperties.Add(_verbinderSituation);

                // Installs the list that matches the current Konsttyp and OnlyOneCon once the
                // lists are complete.
                UpdateVerbinderLayout();
            }
            else
            {
                // Dropping the group means UpdateVerbinderLayout returns early on every later
                // call.
                _groupVerbinder = null;
            }

            return _groupVerbinder;
        }

        /// <summary>
        /// Prepares the Boden and Traverse lists and the two traverse piece groups, then lets
        /// UpdateKonstruktionLayout install the list for the current Konsttyp. That call also
        /// reloads thicknesses. FillGroupPropertyAuspragung therefore has to run first, so that
        /// _normal, _vorne, _hinten and the MassZ boxes exist when a variant name is set.
        /// </summary>
        public virtual GroupPropertyViewModel FillGroupPropertyKonstruktion()
        {
            _groupKonstruktion = new GroupPropertyViewModel();
            _groupKonstruktion.Label = Translate(1353, "Konstruktion");
            IgnoreDestroyProperties.Add(_groupKonstruktion);
            _groupKonstruktion.Image =
                ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION);

            if (_cabin != null)
            {
                ObservableCollection<DataListElement> konstrArt = _dataList.GetList(IMOSDATALIST_TYPE.KONSTRART_BODEN);

                _konstruktionBodenProperties = new ObservableCollection<BasePropertyViewModel>();

                // _konstruktion is kept so that CabinSetCombo can clear its picture when the
                // construction Type changes.
                _konstruktion = CreateComboBox(1353, "Konstruktion", FIELD_ID.KONSTRUKTION, _cabin, konstrArt);
                _konstruktionBodenProperties.Add(_konstruktion);
                _konstruktionBodenProperties.Add(CreateNumVarTextBox(11592, "Überstand vorne", FIELD_ID.UBERSTAND_VORNE,_cabin, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                _konstruktionBodenProperties.Add(CreateNumVarTextBox(11593, "Überstand hinten", FIELD_ID.UBERSTAND_HINTEN, _cabin, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                _konstruktionBodenProperties.Add(CreateNumVarTextBox(6628, "Überstand links", FIELD_ID.UBERSTAND_LINKS, _cabin, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                _konstruktionBodenProperties.Add(CreateNumVarTextBox(6629, "Überstand rechts", FIELD_ID.UBERSTAND_RECHTS, _cabin, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                _konstruktionBodenProperties.Add(CreateNumVarTextBox(9009, "Höhenversatz", FIELD_ID.HOHENVERSATZ,_cabin, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                // Empty entries separate the blocks inside the list.
                _konstruktionBodenProperties.Add(new EmptyPropertyViewModel());
                // Groove inheritance is offered only in the Boden list; the Traverse list has no
                // Nutvererbung entry.
                _nutvererbung = CreateFavoriteEditableComboBox(5336, "Nutvererbung", FIELD_ID.NUTVERERBUNG,_cabin, FavoriteListType.Deckschicht);
                _konstruktionBodenProperties.Add(_nutvererbung);
                _konstruktionBodenProperties.Add(new EmptyPropertyViewModel());

                ObservableCollection<DataListElement> tiefenBezugKeyValueList = _dataList.GetList(IMOSDATALIST_TYPE.BODENAUSRICHTUNG);
                // This front 'Seiten' combo is a fresh instance, separate from
                // _groupNormalVorderkante, but it binds to the same VORDER_SEITEN field.
                _konstruktionBodenProperties.Add(CreateComboBox(19750, "Ausrichtung Vorderkante", FIELD_ID.VORDER_SEITEN, _cabin, tiefenBezugKeyValueList));
                ObservableCollection<DataListElement> boedenTiefenBezugKeyValueList = _dataList.GetList(IMOSDATALIST_TYPE.BODENTIEFENBEZUG);
                ObservableCollection<DataListElement> boedenRechtwinkligKeyValueList = _dataList.GetList(IMOSDATALIST_TYPE.BODENRECHTWINKLIG);
                // These assignments replace any combos stored by
                // FillGroupPropertyOptionalVorderkante. From here on, UpdateVorderkanteLayout, the
                // edge control handler and the save resets reach these instances.
                _comboVorderAusrichtungSeite = CreateComboBox(19751, "Vorderkante ausrichten an", FIELD_ID.VORDERKANTE_AUSRICHTUNGSSEITE, _cabin, boedenTiefenBezugKeyValueList);
                _comboVorderAusrichtungRechtwinkelig = CreateComboBox(19752, "Vorderkante rechtwinkelig zu", FIELD_ID.VORDERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU, _cabin, boedenRechtwinkligKeyValueList);

                // The side and right-angle choices apply only when O_Eb_Senkr is non-zero. With 0
                // they stay visible but disabled, and UpdateVorderkanteLayout repeats the rule
                // after later changes.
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

                _konstruktionBodenProperties.Add(_comboVorderAusrichtungSeite);
                _konstruktionBodenProperties.Add(_comboVorderAusrichtungRechtwinkelig);
                IgnoreDestroyProperties.Add(_comboVorderAusrichtungSeite);
                IgnoreDestroyProperties.Add(_comboVorderAusrichtungRechtwinkelig);
                _konstruktionBodenProperties.Add(new EmptyPropertyViewModel());
                
                // The same BODENAUSRICHTUNG list serves the 'Seiten' combos of both edges.
                KonstruktionBodenProperties.Add(CreateComboBox(19753, "Ausrichtung Hinterkante", FIELD_ID.HINTERKANTE_SEITEN, _cabin, tiefenBezugKeyValueList));
                ObservableCollection<DataListElement> hinterTiefenBezugKeyValueList = _dataList.GetList(IMOSDATALIST_TYPE.BODENTIEFENBEZUG);
                ObservableCollection<DataListElement> hinterRechtwinkligKeyValueList = _dataList.GetList(IMOSDATALIST_TYPE.BODENRECHTWINKLIG);
                _comboHinterAusrichtungSeite = CreateComboBox(19754, "Hinterkante ausrichten an", FIELD_ID.HINTERKANTE_AUSRICHTUNGSSEITE,
                    _cabin, hinterTiefenBezugKeyValueList);
                _comboHinterAusrichtungRechtwinkelig = CreateComboBox(19755, "Hinterkante rechtwinkelig zu",
                    FIELD_ID.HINTERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU, _cabin, hinterRechtwinkligKeyValueList);

                // The back-edge detail combos follow Oebhiandrs in the same way: disabled for 0,
                // enabled otherwise.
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
                _konstruktionBodenProperties.Add(new EmptyPropertyViewModel());
                // The mirror checkbox stores Mirrorauto as 1 or 0 through SetCheckBoxValue.
                _konstruktionBodenProperties.Add(CreateCheckBox(9116,"Beschichtung spiegeln", FIELD_ID.BESCHICHTUNG_SPIEGELN, _cabin));
                _konstruktionBodenProperties.Add(new EmptyPropertyViewModel());

                // Every entry of the Boden list is registered, so the group can be cleared and
                // refilled with these same objects.
                foreach (var property in _konstruktionBodenProperties)
                {
                    IgnoreDestroyProperties.Add(property);
                }
              
                // The Traverse list reuses the four edge alignment combo instances, so enabling or
                // disabling them affects both lists. Höhenversatz, the 'Seiten' combos and the
                // mirror checkbox here are separate instances bound to the same cabin fields.
                _konstruktionTraverseProperties = new ObservableCollection<BasePropertyViewModel>();
                _konstruktionTraverseProperties.Add(new EmptyPropertyViewModel());
                _konstruktionTraverseProperties.Add(CreateNumVarTextBox(9009, "Höhenversatz", FIELD_ID.HOHENVERSATZ, _cabin, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                _konstruktionTraverseProperties.Add(new EmptyPropertyViewModel());
                _konstruktionTraverseProperties.Add(CreateComboBox(19750, "Ausrichtung Vorderkante", FIELD_ID.VORDER_SEITEN, _cabin, tiefenBezugKeyValueList));
                _konstruktionTraverseProperties.Add(_comboVorderAusrichtungSeite);
                _konstruktionTraverseProperties.Add(_comboVorderAusrichtungRechtwinkelig);
                _konstruktionTraverseProperties.Add(new EmptyPropertyViewModel());
                _konstruktionTraverseProperties.Add(CreateComboBox(19753, "Ausrichtung Hinterkante", FIELD_ID.HINTERKANTE_SEITEN, _cabin, tiefenBezugKeyValueList));
                _konstruktionTraverseProperties.Add(_comboHinterAusrichtungSeite);
                _konstruktionTraverseProperties.Add(_comboHinterAusrichtungRechtwinkelig);
                _konstruktionTraverseProperties.Add(new EmptyPropertyViewModel());
                _konstruktionTraverseProperties.Add(CreateCheckBox(9116, "Beschichtung spiegeln", FIELD_ID.BESCHICHTUNG_SPIEGELN, _cabin));
                _konstruktionTraverseProperties.Add(new EmptyPropertyViewModel());

                foreach (var property in _konstruktionTraverseProperties)
                {
                    IgnoreDestroyProperties.Add(property);
                }

			    // The piece groups are built before UpdateKonstruktionLayout, which puts them at
			    // the top when the matching traverse variant is set.
			    _groupTraverseVoderstuck = FillGroupPropertyTraverseVorderstuck();
			    IgnoreDestroyProperties.Add(_groupTraverseVoderstuck);
			    _groupTraverseHintenstuck = FillGroupPropertyTraverseHintenstuck();
			    IgnoreDestroyProperties.Add(_groupTraverseHintenstuck);

			  

                // Installs the list for the loaded Konsttyp, sets the Vorne/Hinten flags, reloads
                // the thicknesses and raises OnCabinTypeChange.
                UpdateKonstruktionLayout(_cabin, _traverse);
            }

            return _groupKonstruktion;
        }

        /// <summary>
        /// Builds the front traverse piece fields, all bound to _traverse.
        /// _traverse_Vorderstueck_Ausrichtung is kept so that TraverseSetCombo can clear its
        /// picture after Lage changes.
        /// </summary>
        private GroupPropertyViewModel FillGroupPropertyTraverseVorderstuck()
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(9004, "Traverse - Vorderstück");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION);

            // LoadData always assigns _traverse, so an empty group results only when this runs
            // before any load.
            if (_traverse != null)

                {
                    ObservableCollection<DataListElement> ausrichtung = _dataList.GetList(IMOSDATALIST_TYPE.AUSRICHTUNG_TRAVERSE);


                    group.Properties.Add(CreateNumVarTextBox(6628, "Überstand links", FIELD_ID.VORDERSTUCK_UBERSTANDS_L,
                        _traverse, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                    group.Properties.Add(CreateNumVarTextBox(6629, "Überstand rechts", FIELD_ID.VORDERSTUCK_UBERSTANDS_R,
                        _traverse, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                    group.Properties.Add(CreateNumVarTextBox(9007, "Einrückung von der Vorderkante",
                        FIELD_ID.VORDERSTUCK_EINRUCKUNG, _traverse, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                    group.Properties.Add(CreateNumVarTextBox(1357, "Tiefe", FIELD_ID.VORDERSTUCK_TIEFE, _traverse,
                        NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                    // The Ausrichtung combo shows one bit of Lage, the front orientation;
                    // GetTraverseComboBoxValue and TraverseSetCombo translate between the two.
                    _traverse_Vorderstueck_Ausrichtung = CreateComboBox(796, "Ausrichtung", FIELD_ID.VORDERSTUCK_AUSRICHTUNG,
                        _traverse, ausrichtung);
                    group.Properties.Add(_traverse_Vorderstueck_Ausrichtung);
                    group.Properties.Add(new EmptyPropertyViewModel());
                }

            return group;
        }

        /// <summary>
        /// Back-piece counterpart of FillGroupPropertyTraverseVorderstuck, bound to the HINTENSTUCK
        /// fields and to the back orientation bit of Lage.
        /// </summary>
        private GroupPropertyViewModel FillGroupPropertyTraverseHintenstuck()
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(9005, "Traverse - Hinterstück");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION);

            if (_traverse != null)
            {
                ObservableCollection<DataListElement> ausrichtung = _dataList.GetList(IMOSDATALIST_TYPE.AUSRICHTUNG_TRAVERSE);

                
                group.Properties.Add(CreateNumVarTextBox(6628, "Überstand links", FIELD_ID.HINTENSTUCK_UBERSTANDS_L,
                    _traverse, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                group.Properties.Add(CreateNumVarTextBox(6629, "Überstand rechts", FIELD_ID.HINTENSTUCK_UBERSTANDS_R,
                    _traverse, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                group.Properties.Add(CreateNumVarTextBox(9008, "Einrückung von der Hinterkante",
                    FIELD_ID.HINTENSTUCK_EINRUCKUNG, _traverse, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                group.Properties.Add(CreateNumVarTextBox(1357, "Tiefe", FIELD_ID.HINTENSTUCK_TIEFE, _traverse,
                    NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                _traverse_Hintenstueck_Ausrichtung = CreateComboBox(796, "Ausrichtung", FIELD_ID.HINTENSTUCK_AUSRICHTUNG,
                    _traverse, ausrichtung);
                group.Properties.Add(_traverse_Hintenstueck_Ausrichtung);
                group.Properties.Add(new EmptyPropertyViewModel());
            }

            return group;
        }

        /// <summary>
        /// Builds the basic settings group with the fields for both the single part and the
        /// traverse. Visibility hides whichever set does not fit Konsttyp, and
        /// UpdateAuspraungLayout flips the same six flags later. It also creates the three scratch
        /// Kms records that the thickness boxes read.
        /// </summary>
        public virtual GroupPropertyViewModel FillGroupPropertyAuspragung()
        {
            _groupAuspragung = new GroupPropertyViewModel();
            _groupAuspragung.Label = Translate(19713, "Grundeinstellungen");
            IgnoreDestroyProperties.Add(_groupAuspragung);
            _groupAuspragung.Image =
                ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS);

            if (_cabin != null)
            {
                // The Ausführung combo shows 1 for a traverse and 0 otherwise; selecting an entry
                // rewrites Konsttyp and triggers the full relayout in CabinSetCombo.
                ObservableCollection<DataListElement> ausfuehrungListe = _dataList.GetList(IMOSDATALIST_TYPE.BODENAUSFUEHRUNG);
                _groupAuspragung.Properties.Add(CreateComboBox(5237, "Ausführung", FIELD_ID.AUSFUHRUNG_ALS, _cabin,
                    ausfuehrungListe));

                // The single variant binds to the cabin's Kms; the front and back variant combos
                // below bind to _traverse.
                _bauteilAuspragung = CreateFavoriteEditableComboBox(791, "Bauteilausprägung", FIELD_ID.BAUTEILAUSPRAGUNG, _cabin, FavoriteListType.KMS);

                // Starts with empty fields; updateVorgabemasse fills it once a variant name is
                // known.
                _normal = new Kms(_sqlConnect);
                _normal.ReadEmptyFields();

                if (_cabin.Konsttyp == TRAVERSE)
                {
                    _bauteilAuspragung.IsVisible = false;
                }
                else
                {
                    _bauteilAuspragung.IsVisible = true;
                }

                _groupAuspragung.Properties.Add(_bauteilAuspragung );

                // The thickness is display only: the box is disabled, and SetKmsStringValue
                // ignores the Z ids.
                _massZ = CreateNumTextBox(5833, "Bauteildicke", FIELD_ID.VORGABEMASS_Z, _normal, NumBasePropertyViewModel.CONV_TYPE.FLOAT);
                _massZ.Enabled = false;
                if (_cabin.Konsttyp == TRAVERSE)
                {
                    _massZ.IsVisible = false;
                }
                else
                {
                    _massZ.IsVisible = true;
                }

                _groupAuspragung.Properties.Add(_massZ);
                IgnoreDestroyProperties.Add(_massZ);

                // Bound to the traverse record, so its value comes from Kms_Vorne and typed text
                // goes through SetTraverseStringValue.
                _vorneAuspragung = CreateFavoriteEditableComboBox(11590, "Bauteilausprägung vorne", FIELD_ID.BAUTEILAUSPRAGUNG_VORNE, _traverse, FavoriteListType.KMS);

                if (_cabin.Konsttyp == TRAVERSE)
                {
                    _vorneAuspragung.IsVisible = true;
                }
                else
                {
                    _vorneAuspragung.IsVisible = false;
                }

                _groupAuspragung.Properties.Add( _vorneAuspragung );
                IgnoreDestroyProperties.Add(_vorneAuspragung);

                // The front thickness reads its own scratch record, which updateVorgabemasse fills
                // from Kms_Vorne.
                _vorne = new Kms(_sqlConnect);
                _vorne.ReadEmptyFields();

                _vorneMassZ = CreateNumTextBox(5833, "Bauteildicke", FIELD_ID.BAUTEILAUSPRAGUNG_VORNE_VORGABEMASS_Z, _vorne, NumBasePropertyViewModel.CONV_TYPE.FLOAT);
                _vorneMassZ.Enabled = false;

                if (_cabin.Konsttyp == TRAVERSE)
                {
                    _vorneMassZ.IsVisible = true;
                }
                else
                {
                    _vorneMassZ.IsVisible = false;
                }

                _groupAuspragung.Properties.Add(_vorneMassZ);
                IgnoreDestroyProperties.Add(_vorneMassZ);

                // Back variant, bound to Kms_Hinten; a change refreshes the painter and relayouts
                // the Konstruktion group.
                _hintenAuspragung = CreateFavoriteEditableComboBox(11591, "Bauteilausprägung hinten", FIELD_ID.BAUTEILAUSPRAGUNG_HINTEN, _traverse, FavoriteListType.KMS);
                if (_cabin.Konsttyp == TRAVERSE)
                {
                    _hintenAuspragung.IsVisible = true;
                }
                else
                {
                    _hintenAuspragung.IsVisible = false;
                }

                _groupAuspragung.Properties.Add( _hintenAuspragung );

                // The back thickness reads its own scratch record, which updateVorgabemasse fills
                // from Kms_Hinten.
                _hinten = new Kms(_sqlConnect);
                _hinten.ReadEmptyFields();
                _hintenMassZ = CreateNumTextBox(5833, "Bauteildicke", FIELD_ID.BAUTEILAUSPRAGUNG_HINTEN_VORGABEMASS_Z, _hinten, NumBasePropertyViewModel.CONV_TYPE.FLOAT);
                _hintenMassZ.Enabled = false;

                if (_cabin.Konsttyp == TRAVERSE)
                {
                    _hintenMassZ.IsVisible = true;
                }
                else
                {
                    _hintenMassZ.IsVisible = false;
                }

                _groupAuspragung.Properties.Add(_hintenMassZ);
                IgnoreDestroyProperties.Add(_hintenMassZ);

                _groupAuspragung.Properties.Add(new EmptyPropertyViewModel());
                // The description and part info are plain text columns whose limits come from
                // GetCabinStringLength.
                _groupAuspragung.Properties.Add(CreateTextBox(1220, "Beschreibung", FIELD_ID.BESCHREIBUNGSTEXT, _cabin));
                _groupAuspragung.Properties.Add(CreateTextBox(5102, "Bauteilinfo", FIELD_ID.BAUTEILINFO,_cabin));
                // Manufacturing info uses the FERTIGUNS_INFOS favourites; typed text is stored in
                // Cpinfo by SetCabinStringValue.
                _groupAuspragung.Properties.Add(CreateFavoriteEditableComboBox(7190, "Fertigungsinformationen", FIELD_ID.CPINFO, _cabin, FavoriteListType.FERTIGUNS_INFOS));
                _groupAuspragung.Properties.Add(new EmptyPropertyViewModel());
            }

            return _groupAuspragung;
        }

        /// <summary>
        /// Creates a labelled empty group and keeps it in _groupVorneAuspragung.
        /// </summary>
        private GroupPropertyViewModel FillGroupPropertyVorneAuspragung()
        {
            _groupVorneAuspragung = new GroupPropertyViewModel();
            IgnoreDestroyProperties.Add(_groupVorneAuspragung);
            _groupVorneAuspragung.Label = Translate(11590,"Bauteilausprägung vorne");

            return _groupVorneAuspragung;
        }

        /// <summary>
        /// Creates a labelled empty group with the variant picture and keeps it in
        /// _groupHintenAuspragung.
        /// </summary>
        private GroupPropertyViewModel FillGroupPropertyHintenAuspragung()
        {
            _groupHintenAuspragung = new GroupPropertyViewModel();
            IgnoreDestroyProperties.Add(_groupHintenAuspragung);
            _groupHintenAuspragung.Label = Translate(11591,"Bauteilausprägung hinten");
            _groupHintenAuspragung.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_BTA);

            return _groupHintenAuspragung;
        }

        /// <summary>
        /// Creates a labelled empty group with the variant picture and keeps it in
        /// _groupBauteilAuspragung.
        /// </summary>
        private GroupPropertyViewModel FillGroupPropertyBauteilAuspragung()
        {
            _groupBauteilAuspragung = new GroupPropertyViewModel();
            IgnoreDestroyProperties.Add(_groupBauteilAuspragung);
            _groupBauteilAuspragung.Label = Translate(791,"Bauteilausprägung");
            _groupBauteilAuspragung.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_BTA);

            return _groupBauteilAuspragung;
        }

        private ArticleXmlItemGroupPropertyViewModel _articleXmlGroup;

        /// <summary>
        /// Adds an article XML group to the given collection only when the dongle reports the
        /// OPENOFFICENEST feature with login permission. Otherwise it returns null, and SaveData
        /// and SaveAs skip their article XML step.
        /// </summary>
        public ArticleXmlItemGroupPropertyViewModel FillGroupProperty_ArticleXml(ObservableCollection<BasePropertyViewModel> newPropertys, IMOSVARIABLELIST_TYPE type)
        {
            _articleXmlGroup = null;
            if (DongleHelperClass.FeatureIdExistsEx(HardlockFeatureId.OPENOFFICENEST, HardLockCheckFags.LoginErlaubt))
            {
                // The cabin must already be loaded, since its Name keys the group.
                _articleXmlGroup = new ArticleXmlItemGroupPropertyViewModel(type, _cabin.Name);
                newPropertys.Add(_articleXmlGroup);
            }

            return _articleXmlGroup;
        }

        /// <summary>
        /// Dispatches on the runtime record type. The checks are separate ifs, so a record
        /// implementing several of the interfaces ends up with the image from the last match in the
        /// order cabin, traverse, connector row, connector settings.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            ImageSource image = null;
            // An id that is not a FIELD_ID, or a record of any other type, throws
            // NotSupportedException.
            if (fieldType == null || !(fields is ICabin) && !(fields is ITraverse) && !(fields is ICPConnlist) && !(fields is ICPConnprim))
            {
                throw new NotSupportedException();
            }
            else
            {
                if (fields is ICabin)
                {
                    ICabin cabin = (ICabin)fields;
                    image = GetCabinImage(cabin, fieldType.Value);
                }

                if (fields is ITraverse)
                {
                    ITraverse traverse = (ITraverse)fields;
                    image = GetTraverseImage(traverse, fieldType.Value);
                }

                if (fields is ICPConnlist)
                {
                    ICPConnlist cpConn = (ICPConnlist)fields;
                    image = GetCpconnImage(cpConn, fieldType.Value);
                }

                if (fields is ICPConnprim)
                {
                    ICPConnprim cpConn = (ICPConnprim)fields;
                    image = GetCpconnprimImage(cpConn, fieldType.Value);
                }
            }

            return image;
        }

        /// <summary>
        /// Only the 'same situation for all edges' checkbox has a picture; every other id yields
        /// null.
        /// </summary>
        private ImageSource GetCpconnprimImage(ICPConnprim cpConn, FIELD_ID type)
        {
            ImageSource image = null;
            switch (type)
            {
                case FIELD_ID.VERBINDUNGSSITUATION_CHECK:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITU);
                    break;
            }

            return image;
        }

        /// <summary>
        /// Picks the connector picture by field. For left, right and the all-edges situation, the
        /// selected object Type also decides, and a Type not listed leaves null. For example,
        /// VERBINDER_RECHTS with MILLSP gives the MS_U picture, which VERBINDER_UNTEN also uses.
        /// </summary>
        private ImageSource GetCpconnImage(ICPConnlist cpConn, FIELD_ID type)
        {
            ImageSource image = null;
            switch (type)
            {
                case FIELD_ID.VERBINDER_LINKS:
                    switch (Type)
                    {
                        case SelectedObjItemType.BOTTOM:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITU_OB_L);
                            break;
                        case SelectedObjItemType.BOTTOM2:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITU_UN_L);
                            break;
                        case SelectedObjItemType.ELMOTRAV:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITU_EL_MI_L);
                            break;
                        case SelectedObjItemType.MILLSP:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITU_MS_O);
                            break;
                        case SelectedObjItemType.INNERELEMENT:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITU_EL_MI_L);
                            break;
                    }
                    break;
                case FIELD_ID.VERBINDER_RECHTS:
                    switch (Type)
                    {
                        case SelectedObjItemType.BOTTOM:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITU_OB_R);
                            break;
                        case SelectedObjItemType.BOTTOM2:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITU_UN_R);
                            break;
                        case SelectedObjItemType.ELMOTRAV:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITU_EL_MI_R);
                            break;
                        case SelectedObjItemType.MILLSP:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITU_MS_U);
                            break;
                        case SelectedObjItemType.INNERELEMENT:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITU_EL_MI_R);
                            break;
                    }
                    break;
                // The four corner pictures do not depend on Type.
                case FIELD_ID.VERBINDER_LINKS_VORN:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITUTRAVLV);

                    break;
                case FIELD_ID.VERBINDER_LINKS_HINTEN:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITUTRAVLH);
                    break;
                case FIELD_ID.VERBINDER_RECHTS_HINTEN:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITUTRAVRH);
                    break;
                case FIELD_ID.VERBINDER_RECHTS_VORN:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITUTRAVRV);
                    break;
                case FIELD_ID.VERBINDUNGSSITUATION:
                    switch (Type)
                    {
                        case SelectedObjItemType.BOTTOM:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITU_OB_ALLE);
                            break;
                        case SelectedObjItemType.BOTTOM2:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITU_UN_ALLE);
                            break;
                        case SelectedObjItemType.ELMOTRAV:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITU_EL_MI_ALLE);
                            break;
                        case SelectedObjItemType.MILLSP:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITU_MS_ALLE);
                            break;
                        case SelectedObjItemType.INNERELEMENT:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITU_EL_MI_ALLE);
                            break;
                    }
                    break;
                case FIELD_ID.VERBINDER_OBEN:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITU_MS_O);
                    break;
                case FIELD_ID.VERBINDER_UNTEN:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITU_MS_U);
                    break;
            }

            return image;
        }

        /// <summary>
        /// The Ausrichtung pictures depend on Lage, which holds both piece orientations at once.
        /// The front piece is HOR for Lage 0 and 2 and VERT for 1 and 3; the back piece is HOR for
        /// 0 and 3 and VERT for 1 and 2.
        /// </summary>
        private ImageSource GetTraverseImage(ITraverse traverse, FIELD_ID type)
        {
            ImageSource image = null;
            switch (type)
            {
                case FIELD_ID.BAUTEILAUSPRAGUNG:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR);
                    break;
                case FIELD_ID.CPINFO:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRPRODUCTINFO);
                    break;
                case FIELD_ID.BAUTEILAUSPRAGUNG_VORNE:
                     image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR);
                    break;
                case FIELD_ID.BAUTEILAUSPRAGUNG_HINTEN:
                        image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR);
                    break;
                case FIELD_ID.VORDERSTUCK_EINRUCKUNG:
                    image =
                        ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                            .STDAT_EMNG_KONSTR_TRAVERSEV_EINRUECK);
                    break;
                case FIELD_ID.VORDERSTUCK_TIEFE:
                    image =
                        ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                            .STDAT_EMNG_KONSTR_TRAVERSEV_TIEFE);
                    break;
                case FIELD_ID.HINTENSTUCK_EINRUCKUNG:
                    image =
                        ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                            .STDAT_EMNG_KONSTR_TRAVERSEH_EINRUECK);
                    break;
                case FIELD_ID.HINTENSTUCK_TIEFE:
                    image =
                        ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                            .STDAT_EMNG_KONSTR_TRAVERSEH_TIEFE);
                    break;
                case FIELD_ID.HINTENSTUCK_AUSRICHTUNG:
                    // For example, Lage 2 gives the back piece VERT, while the front piece shows
                    // HOR. A Lage outside 0 to 3 leaves null.
                    switch (traverse.Lage)
                    {
                        case 0:
                        case 3:
                            {
                                image =
                                    ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                                        .STDAT_EMNG_KONSTR_TRAVERSEH_AUSRICHTUNGHOR);
                                break;
                            }

                        case 1:
                        case 2:
                            {
                                image =
                                    ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                                        .STDAT_EMNG_KONSTR_TRAVERSEH_AUSRICHTUNGVERT);
                                break;
                            }
                    }
                    break;
                case FIELD_ID.VORDERSTUCK_AUSRICHTUNG:
                    switch (traverse.Lage)
                    {
                        case 0:
                        case 2:
                            {
                                image =
                                    ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                                        .STDAT_EMNG_KONSTR_TRAVERSEV_AUSRICHTUNGHOR);
                                break;
                            }
                        case 1:
                        case 3:
                            {
                                image =
                                    ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                                        .STDAT_EMNG_KONSTR_TRAVERSEV_AUSRICHTUNGVERT);
                                break;
                            }
                    }
                    break;
                case FIELD_ID.VORDERSTUCK_UBERSTANDS_L:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_UBERSTANDL);
                    break;
                case FIELD_ID.VORDERSTUCK_UBERSTANDS_R:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_UBERSTANDR);
                    break;
                case FIELD_ID.HINTENSTUCK_UBERSTANDS_L:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_UBERSTANDL);
                    break;
                case FIELD_ID.HINTENSTUCK_UBERSTANDS_R:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_UBERSTANDR);
                    break;
                // Ausführung on a traverse record has no picture.
                case FIELD_ID.AUSFUHRUNG_ALS:
                    break;
            }
            return image;
        }

        /// <summary>
        /// Maps cabin fields to help pictures. AUSFUHRUNG_ALS and KONSTRUKTION depend on the loaded
        /// cabin's Konsttyp and Type, and the edge fields depend on the edge state.
        /// </summary>
        private ImageSource GetCabinImage(ICabin cabin, FIELD_ID type)
        {
            ImageSource image = null;
            switch (type)
            {
                case FIELD_ID.BAUTEILAUSPRAGUNG:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR);
                    break;
                case FIELD_ID.CPINFO:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRPRODUCTINFO);
                    break;
                case FIELD_ID.VORGABEMASS_X:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_VORGX);
                    break;
                case FIELD_ID.VORGABEMASS_Y:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_VORGY);
                    break;
                case FIELD_ID.VORGABEMASS_Z:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_VORGZ);
                    break;
                case FIELD_ID.BESCHREIBUNGSTEXT:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_BESCHREIBUNGSTEXT);
                    break;
                case FIELD_ID.BAUTEILAUSPRAGUNG_HINTEN_VORGABEMASS_X:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_VORGX);
                    break;
                case FIELD_ID.BAUTEILAUSPRAGUNG_HINTEN_VORGABEMASS_Y:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_VORGY);
                    break;
                case FIELD_ID.BAUTEILAUSPRAGUNG_HINTEN_VORGABEMASS_Z:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_VORGZ);
                    break;
                case FIELD_ID.BAUTEILAUSPRAGUNG_VORNE_VORGABEMASS_X:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_VORGX);
                    break;
                case FIELD_ID.BAUTEILAUSPRAGUNG_VORNE_VORGABEMASS_Y:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_VORGY);
                    break;
                case FIELD_ID.BAUTEILAUSPRAGUNG_VORNE_VORGABEMASS_Z:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_VORGZ);
                    break;
                case FIELD_ID.BAUTEILINFO:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_BTINFO);
                    break;
                case FIELD_ID.UBERSTAND_LINKS:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_UBERSTANDL);
                    break;
                case FIELD_ID.UBERSTAND_RECHTS:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_UBERSTANDR);
                    break;
                case FIELD_ID.UBERSTAND_VORNE:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_UBERSTANDV);
                    break;
                case FIELD_ID.UBERSTAND_HINTEN:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_UBERSTANDH);
                    break;
                case FIELD_ID.DREHUNG_UM_X_ACHSE:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_DREHUNGX);
                    break;
                case FIELD_ID.DREHUNG_UM_Y_ACHSE:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_DREHUNGY);
                    break;
                case FIELD_ID.NUTVERERBUNG:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_NUTVAKTIV);
                    break;
                case FIELD_ID.FERTIGUNGSINF:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_INFO);
                    break;
                case FIELD_ID.AUSFUHRUNG_ALS:
                    // 8 is the value of TRAVERSE.
                    if (_cabin.Konsttyp == 8)
                    {
                        image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_AUSFTRAVERSE);
                    }
                    else
                    { 
                        image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_AUSFBODEN);
                    }
                    break;
                case FIELD_ID.KONSTRUKTION:
                    // Construction Types 1 to 3 each have a picture; any other Type returns null.
                    switch (_cabin.Type)
                    {
                        case 1:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_KONSTRARTEINSCHL);
                            break;
                        case 2:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_KONSTRARTDURCHG);
                            break;
                        case 3:
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_KONSTRARTGEHRUNG);
                            break;
                        
                    }
                    break;
                case FIELD_ID.BESCHICHTUNG_SPIEGELN:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_BESCHSPIEGELN);
                    break;
                case FIELD_ID.HOHENVERSATZ:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_HVERSATZOB);
                    break;
                // All three front-edge fields share one picture for the whole edge state.
                // O_Eb_Senkr 0 gives the both-sides picture; otherwise Vorechtwti chooses KURZ or
                // LANG and Vorechtwbe chooses WINKELHALBIERENDE, KURZ or LANG. For example,
                // Vorechtwti 1 with Vorechtwbe 2 gives RECHTWINKLIGLANGLANG.
                case FIELD_ID.VORDER_SEITEN:
                case FIELD_ID.VORDERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU:
                case FIELD_ID.VORDERKANTE_AUSRICHTUNGSSEITE:

                    if (_cabin.O_Eb_Senkr == 0)
                    {
                        image =
                            ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                                .STDAT_EMNG_VORDERSTUECKANBEIDENSEITEN);
                    }
                    else
                    {
                        switch (cabin.Vorechtwti)
                        {
                            case 0:
                                switch (cabin.Vorechtwbe)
                                {
                                    case 0:
                                        image =
                                            ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                                                .STDAT_EMNG_VORDERSTUECKRECHTWINKLIGKURZWINKELHALBIERENDE);
                                        break;
                                    case 1:
                                        image =
                                            ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                                                .STDAT_EMNG_VORDERSTUECKRECHTWINKLIGKURZKURZ);
                                        break;
                                    case 2:
                                        image =
                                            ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                                                .STDAT_EMNG_VORDERSTUECKRECHTWINKLIGKURZLANG);
                                        break;
                                }
                                break;
                            case 1:
                                switch (cabin.Vorechtwbe)
                                {
                                    case 0:
                                        image =
                                            ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                                                .STDAT_EMNG_VORDERSTUECKRECHTWINKLIGLANGWINKELHALBIERENDE);
                                        break;
                                    case 1:
                                        image =
                                            ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                                                .STDAT_EMNG_VORDERSTUECKRECHTWINKLIGLANGKURZ);
                                        break;
                                    case 2:
                                        image =
                                            ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                                                .STDAT_EMNG_VORDERSTUECKRECHTWINKLIGLANGLANG);
                                        break;
                                }
                                break;
                        }
                    }
                    break;
                // The back edge nests the other way round: Hirechtwbe (0 to 2) on the outside,
                // Hirechtwti (0 or 1) inside. For example, Hirechtwbe 2 with Hirechtwti 0 gives
                // RECHTWINKLIGKURZLANG, and values outside those ranges give null.
                case FIELD_ID.HINTERKANTE_SEITEN:
                case FIELD_ID.HINTERKANTE_AUSRICHTUNGSSEITE:
                case FIELD_ID.HINTERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU:

                    if (_cabin.Oebhiandrs == 0)
                    {
                        image =
                            ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                                .STDAT_EMNG_HINTERSTUECKANBEIDENSEITEN);
                    }
                    else
                    {
                        switch (cabin.Hirechtwbe)
                        {
                            case 0:
                                switch (cabin.Hirechtwti)
                                {
                                    case 0:
                                        image =
                                            ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                                                .STDAT_EMNG_HINTERSTUECKRECHTWINKLIGKURZWINKELHALBIERENDE);
                                        break;
                                    case 1:
                                        image =
                                            ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                                                .STDAT_EMNG_HINTERSTUECKRECHTWINKLIGLANGWINKELHALBIERENDE);
                                        break;
                                }
                                break;
                            case 1:
                                switch (cabin.Hirechtwti)
                                {
                                    case 0:
                                        image =
                                            ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                                                .STDAT_EMNG_HINTERSTUECKRECHTWINKLIGKURZKURZ);
                                        break;
                                    case 1:
                                        image =
                                            ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                                                .STDAT_EMNG_HINTERSTUECKRECHTWINKLIGLANGKURZ);
                                        break;
                                }
                                break;
                            case 2:
                                switch (cabin.Hirechtwti)
                                {
                                    case 0:
                                        image =
                                            ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                                                .STDAT_EMNG_HINTERSTUECKRECHTWINKLIGKURZLANG);
                                        break;
                                    case 1:
                                        image =
                                            ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                                                .STDAT_EMNG_HINTERSTUECKRECHTWINKLIGLANGLANG);
                                        break;
                                }
                                break;
                        }
                    }
                    break;
                case FIELD_ID.LOCHREIHE:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_LREIHESPLITTEN);
                    break;
            }

            return image;
        }

        /// <summary>
        /// Only two checkboxes exist. The mirror flag is true only when Mirrorauto is exactly 1.
        /// The connector checkbox reads OnlyOneCon from _cpConnprim and stays false while that
        /// field is null.
        /// </summary>
        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            // Any record other than a cabin or connector settings throws NotSupportedException.
            if(fieldType == null || !(fields is ICabin) && !(fields is ICPConnprim))
            {
                throw new NotSupportedException();
            }
            else
            {
                bool value = false;
                if (fields is ICabin)
                {
                    ICabin cabin = (ICabin)fields;
                    switch(fieldType.Value)
                    {
                        case FIELD_ID.BESCHICHTUNG_SPIEGELN:
                            value = cabin.Mirrorauto == 1;
                            break;
                    }
                }
                if (fields is ICPConnprim)
                {
                    ICPConnprim cpConn = (ICPConnprim)fields;
                    switch (fieldType.Value)
                    {
                        case FIELD_ID.VERBINDUNGSSITUATION_CHECK:
                            if(_cpConnprim != null)
                            {
                                value = _cpConnprim.OnlyOneCon;
                            }
                            break;
                    }
                }

                return value;
            }
        }

        /// <summary>
        /// Routes text fields to the cabin, traverse or Kms reader by record type. Connector rows
        /// are not accepted here and throw NotSupportedException, so connector fields are read
        /// through GetComboBoxValue.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            if (fieldType == null || !(fields is ICabin) && !(fields is ITraverse) && !(fields is IKms))
            {
                throw new NotSupportedException();
            }
            else
            {
                string value = string.Empty;
                if (fields is ICabin)
                {
                    ICabin cabin = (ICabin)fields;
                    value = GetCabinStringValue(cabin, fieldType.Value);
                }
                if (fields is ITraverse)
                {
                    ITraverse traverse = (ITraverse)fields;
                    value = GetTraverseStringValue(traverse, fieldType.Value);
                }
                if (fields is IKms)
                {
                    IKms kms = (IKms)fields;
                    value = GetKmsStringValue(kms, fieldType.Value);
                }

                return value;
            }
        }

        /// <summary>
        /// Asks the API for preset dimensions of the variant by name; the returned bit mask says
        /// which of the three came from the API. Bit 0x01 selects X, 0x02 Y and 0x04 Z; for a clear
        /// bit, X and Y fall back to Sampdim_X/Y and Z to Thk. For example, mask 5 gives API values
        /// for X and Z and Sampdim_Y for Y.
        /// </summary>
        private string GetKmsStringValue(IKms kms, FIELD_ID type)
        {
            string value = string.Empty;
            double abstandSchneidenX = 0;
            double abstandSchneidenY = 0;
            double abstandSchneidenZ = 0;
            uint vorgewerte = 0;
            // Without an API the mask stays 0, so only the record's own columns are shown.
            if(_apiInterface != null)
            {
                vorgewerte = _apiInterface.HoleKmsVorgabemasse(kms.Name, ref abstandSchneidenX, ref abstandSchneidenY, ref abstandSchneidenZ);
            }

            switch(type)
            {
                case FIELD_ID.VORGABEMASS_X:
                case FIELD_ID.BAUTEILAUSPRAGUNG_VORNE_VORGABEMASS_X:
                case FIELD_ID.BAUTEILAUSPRAGUNG_HINTEN_VORGABEMASS_X:
                    {
                        if ((vorgewerte & 0x01) == 0x01)
                        {
                            value = DataFieldConverter.ConvertToString(abstandSchneidenX);
                        }
                        else
                        {
                            value = DataFieldConverter.ConvertToString(kms.Sampdim_X);
                        }
                        break;
                    }
                case FIELD_ID.VORGABEMASS_Y:
                case FIELD_ID.BAUTEILAUSPRAGUNG_VORNE_VORGABEMASS_Y:
                case FIELD_ID.BAUTEILAUSPRAGUNG_HINTEN_VORGABEMASS_Y:
                    {
                        if ((vorgewerte & 0x02) == 0x02)
                        {
                            value = DataFieldConverter.ConvertToString(abstandSchneidenY);
                        }
                        else
                        {
                            value = DataFieldConverter.ConvertToString(kms.Sampdim_Y);
                        }
                        break;
                    }
                case FIELD_ID.VORGABEMASS_Z:
                case FIELD_ID.BAUTEILAUSPRAGUNG_VORNE_VORGABEMASS_Z:
                case FIELD_ID.BAUTEILAUSPRAGUNG_HINTEN_VORGABEMASS_Z:
                    {
                        // value is still empty at this point, so a clear Z bit always falls back
                        // to Thk, formatted with ToString instead of DataFieldConverter.
                        if ((vorgewerte & 0x04) == 0x04)
                        {
                            value = DataFieldConverter.ConvertToString(abstandSchneidenZ);
                        }
                        else if(string.IsNullOrEmpty(value))
                        {
                            value = kms.Thk.ToString();
                        }
                        break;
                    }
            }

            return value;
        }

        /// <summary>
        /// Indentations and depths are rebuilt from their number and string columns through
        /// DataFieldConverter. Overhangs are plain text, reformatted to two decimals in invariant
        /// culture when they parse. For example, "7.5" becomes "7.50", empty becomes "0.00", and
        /// text that does not parse, such as a variable name, is returned unchanged.
        /// </summary>
        private string GetTraverseStringValue(ITraverse traverse, FIELD_ID type)
        {
            string value = string.Empty;
            double doubleval = 0.0;
            switch (type)
            {
                case FIELD_ID.VORDERSTUCK_EINRUCKUNG:
                    value = DataFieldConverter.ConvertToString(traverse.CondisFron, traverse.SCondFron);
                    break;
                case FIELD_ID.VORDERSTUCK_TIEFE:
                    value = DataFieldConverter.ConvertToString(traverse.Tiefe_Vorn, traverse.STief_Vorn);
                    break;
                case FIELD_ID.VORDERSTUCK_UBERSTANDS_L:
                    if (TryParseInvariantCulture(traverse.Ueberst_Lv, out doubleval))
                    {
                        value = doubleval.ToString("F2", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        value = string.IsNullOrEmpty(traverse.Ueberst_Lv) ? "0.00" : traverse.Ueberst_Lv;
                    }
                    break;
                case FIELD_ID.VORDERSTUCK_UBERSTANDS_R:
                    if (TryParseInvariantCulture(traverse.Ueberst_Rv, out doubleval))
                    {
                        value = doubleval.ToString("F2", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        value = string.IsNullOrEmpty(traverse.Ueberst_Rv) ? "0.00" : traverse.Ueberst_Rv;
                    }
                    break;
                case FIELD_ID.HINTENSTUCK_EINRUCKUNG:
                    value = DataFieldConverter.ConvertToString(traverse.CondisBack, traverse.SCondBack);
                    break;
                case FIELD_ID.HINTENSTUCK_TIEFE:
                    value = DataFieldConverter.ConvertToString(traverse.Tiefe_Hint, traverse.STief_Hint);
                    break;
                case FIELD_ID.HINTENSTUCK_UBERSTANDS_L:
                    if (TryParseInvariantCulture(traverse.Ueberst_Lh, out doubleval))
                    {
                        value = doubleval.ToString("F2", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        value = string.IsNullOrEmpty(traverse.Ueberst_Lh) ? "0.00" : traverse.Ueberst_Lh;
                    }
                    break;
                case FIELD_ID.HINTENSTUCK_UBERSTANDS_R:
                    if (TryParseInvariantCulture(traverse.Ueberst_Rh, out doubleval))
                    {
                        value = doubleval.ToString("F2", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        value = string.IsNullOrEmpty(traverse.Ueberst_Rh) ? "0.00" : traverse.Ueberst_Rh;
                    }
                    break;
            }
            return value;
        }

        /// <summary>
        /// Cabin overhangs follow the same parse-and-format rule as the traverse ones, but return
        /// the raw text, even when empty, if parsing fails. The angles use
        /// ConvertToStringWithAllDigits, the other numeric fields use ConvertToString, and
        /// VORGABEMASS_Y and Z give an empty string for a cabin.
        /// </summary>
        private string GetCabinStringValue(ICabin cabin, FIELD_ID type)
        {
            string value = string.Empty;
            float floatValue = 0;
            switch (type)
            {
                case FIELD_ID.BESCHREIBUNGSTEXT:
                    value = cabin.Cpinfotext;
                    break;
                case FIELD_ID.BAUTEILINFO:
                    value = cabin.Bt_Info;
                    break;
                case FIELD_ID.VORGABEMASS_X:
                    value = cabin.Ueberst_R;
                    break;
                case FIELD_ID.UBERSTAND_RECHTS:

                    if (TryParseInvariantCulture(cabin.Ueberst_R, out floatValue))
                    {
                        value = floatValue.ToString("F2", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        value = cabin.Ueberst_R;
                    }

                    break;
                case FIELD_ID.UBERSTAND_LINKS:
                    if (TryParseInvariantCulture(cabin.Ueberst_L, out floatValue))
                    {
                        value = floatValue.ToString("F2", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        value = cabin.Ueberst_L;
                    }
                    break;
                case FIELD_ID.UBERSTAND_VORNE:

                    if (TryParseInvariantCulture(cabin.Ueberst_V, out floatValue))
                    {
                        value = floatValue.ToString("F2", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        value = cabin.Ueberst_V;
                    }
                    break;
                case FIELD_ID.UBERSTAND_HINTEN:

                    if (TryParseInvariantCulture(cabin.Ueberst_H, out floatValue))
                    {
                        value = floatValue.ToString("F2", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        value = cabin.Ueberst_H;
                    }
                    break;
                // Height offset and hole row distance each pair a float column with a string
                // column, joined back into one display text.
                case FIELD_ID.HOHENVERSATZ:
                    value = DataFieldConverter.ConvertToString(cabin.Hoehe, cabin.Shoehe);
                    break;
                case FIELD_ID.LOCHREIHE:
                    value = DataFieldConverter.ConvertToString(cabin.Minabsloch, cabin.Sminabloch);
                    break;
                // The angles keep all digits instead of the shorter form the other numeric fields
                // use.
                case FIELD_ID.DREHUNG_UM_X_ACHSE:
                    value = DataFieldConverter.ConvertToStringWithAllDigits(cabin.X_Winkel, cabin.Sx_Winkel);
                    break;
                case FIELD_ID.DREHUNG_UM_Y_ACHSE:
                    value = DataFieldConverter.ConvertToStringWithAllDigits(cabin.Y_Winkel, cabin.Sy_Winkel);
                    break;
                case FIELD_ID.VORGABEMASS_Y:
                case FIELD_ID.VORGABEMASS_Z:

                    break;
            }
            return value;
        }

        /// <summary>
        /// Unlike the other getters, a null record returns null here instead of throwing. A
        /// non-null record of any other type still throws NotSupportedException.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            object value = null;
            if(fields != null)
            {
                if (fieldType == null || !(fields is ICabin) && !(fields is ITraverse) && !(fields is ICPConnlist))
                {
                    throw new NotSupportedException();
                }
                else
                {
                    if (fields is ICabin)
                    {
                        ICabin cabin = (ICabin)fields;
                        value = GetCabinComboBoxValue(cabin, fieldType.Value);
                    }

                    if (fields is ITraverse)
                    {
                        ITraverse traverse = (ITraverse)fields;
                        value = GetTraverseComboBoxValue(traverse, fieldType.Value);
                    }

                    if (fields is ICPConnlist)
                    {
                        ICPConnlist cpConn = (ICPConnlist)fields;
                        value = GetCpConnComboBoxValue(cpConn, fieldType.Value);
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Every connector field shows the row's ConnectId, so combos bound to the same row always
        /// show the same value.
        /// </summary>
        private object GetCpConnComboBoxValue(ICPConnlist cpConn, FIELD_ID type)
        {
            object value = null;
            switch (type)
            {
                case FIELD_ID.VERBINDER_LINKS:
                case FIELD_ID.VERBINDER_RECHTS:
                case FIELD_ID.VERBINDER_LINKS_VORN:
                case FIELD_ID.VERBINDER_RECHTS_VORN:
                case FIELD_ID.VERBINDER_LINKS_HINTEN:
                case FIELD_ID.VERBINDER_RECHTS_HINTEN:
                case FIELD_ID.VERBINDUNGSSITUATION:
                case FIELD_ID.VERBINDER_UNTEN:
                case FIELD_ID.VERBINDER_OBEN:
                    value = cpConn.ConnectId;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Enumerated columns come back as int so they match list indices. AUSFUHRUNG_ALS reduces
        /// Konsttyp to 1 for TRAVERSE and 0 for every other type, the reverse of what CabinSetCombo
        /// writes.
        /// </summary>
        private object GetCabinComboBoxValue(ICabin cabin, FIELD_ID type)
        {
            object value = null;
            switch (type)
            {
                case FIELD_ID.BAUTEILAUSPRAGUNG:
                    value = cabin.Kms;
                    break;
                case FIELD_ID.CPINFO:
                    value = cabin.Cpinfo;
                    break;
                case FIELD_ID.AUSFUHRUNG_ALS:
                    value = (cabin.Konsttyp == TRAVERSE) ? 1 : 0;
                    break;
                case FIELD_ID.HINTERKANTE_SEITEN:
                    value = (int) cabin.Oebhiandrs;
                    break;
                case FIELD_ID.VORDER_SEITEN:
                    value = (int)cabin.O_Eb_Senkr;
                    break;
                case FIELD_ID.VORDERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU:
                    value = (int)cabin.Vorechtwbe;
                    break;
                case FIELD_ID.VORDERKANTE_AUSRICHTUNGSSEITE:
                    value = (int)cabin.Vorechtwti;
                    break;
                case FIELD_ID.HINTERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU:
                   value = (int) cabin.Hirechtwbe;
                    break;
                case FIELD_ID.HINTERKANTE_AUSRICHTUNGSSEITE:
                    value = (int)cabin.Hirechtwti; 
                    break;
                // Type is the construction kind 1 to 3 that GetCabinImage also uses to pick its
                // picture.
                case FIELD_ID.KONSTRUKTION:
                   value = cabin.Type;
                    break;
                case FIELD_ID.NUTVERERBUNG:
                    value = cabin.Nut_Erb;
                    break;
                case FIELD_ID.FERTIGUNGSINF:
                    value = cabin.Cpinfo;
                    break;
                case FIELD_ID.VERBINDUNGSSITUATION_CHECK:
                
                    break;
                case FIELD_ID.HINTERKANTE_AUSRICHTUNG_rechtwinkelig_zu:
                    break;
            }

            return value;
        }

        /// <summary>
        /// The orientation combos reduce Lage to one bit per piece. Front: 0 for Lage 0 or 2, 1 for
        /// 1 or 3. Back: 0 for 0 or 3, 1 for 1 or 2. For example, Lage 3 shows front 1 and back 0;
        /// any other Lage leaves null.
        /// </summary>
        private object GetTraverseComboBoxValue(ITraverse traverse, FIELD_ID type)
        {
            object value = null;
            switch (type)
            {
                case FIELD_ID.BAUTEILAUSPRAGUNG_HINTEN:
                    if (traverse != null)
                    {
                        value = traverse.Kms_Hinten;
                    }
                    break;
                case FIELD_ID.BAUTEILAUSPRAGUNG_VORNE:
                    if (traverse != null)
                    {
                        value = traverse.Kms_Vorne;
                    }
                    break;
                case FIELD_ID.VORDERSTUCK_AUSRICHTUNG:
                    switch (traverse.Lage)
                    {
                        case 0:
                        case 2:
                            {
                                value = 0;
                                break;
                            }
                        case 1:
                        case 3:
                            {
                                value = 1;
                                break;
                            }
                        default:
                            break;
                    }
                    break;
                case FIELD_ID.HINTENSTUCK_AUSRICHTUNG:
                    switch (traverse.Lage)
                    {
                        case 1:
                        case 2:
                            {
                                value = 1;
                                break;
                            }
                        case 0:
                        case 3:
                            {
                                value = 0;
                                break;
                            }
                    }
                    break;
            }
            return value;
        }

        /// <summary>
        /// Rebuilds the connector group from the prepared lists; the checkbox (OnlyOneCon) picks
        /// the single-situation list over the per-edge one. Does nothing when
        /// FillGroupPropertyVerbinder left the group null.
        /// </summary>
        public void UpdateVerbinderLayout()
        {
            if (_groupVerbinder == null)
            {
                return;
            }

            // Traverse parts get the corner list and all other types the left/right list; either
            // is replaced by the single-situation list while OnlyOneCon is set. For example,
            // Konsttyp 1 with OnlyOneCon false shows the checkbox, 'links' and 'rechts'.
            if (_cabin.Konsttyp == TRAVERSE) //Konsttyp auf traverse. -> traversen layout
            {
                // The group is cleared and the prepared instances are added again. Their values
                // stay bound to the same records, so switching lists loses no edits.
                _groupVerbinder.DestroyProperties();
                // _cpConnprim comes from LoadData, which therefore has to precede any call here.
                if (!_cpConnprim.OnlyOneCon)
                {
                    foreach (var property in _verbinderTraverseProperties)
                    {
                        _groupVerbinder.Properties.Add(property);
                    }
                }
                else
                {
                    foreach (var property in _verbinderSituationProperties)
                    {
                        _groupVerbinder.Properties.Add(property);
                    }
                }
            }
            else
            {
                _groupVerbinder.DestroyProperties();
                if (!_cpConnprim.OnlyOneCon)
                {
                    foreach (var property in _verbinderBodenProperties)
                    {
                        _groupVerbinder.Properties.Add(property);
                    }
                }
                else
                {
                    foreach (var property in _verbinderSituationProperties)
                    {
                        _groupVerbinder.Properties.Add(property);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same visibility split as FillGroupPropertyAuspragung after Konsttyp changes.
        /// All six properties must exist, so FillGroupPropertyAuspragung has to have run.
        /// </summary>
        private void UpdateAuspraungLayout()
        {
            if (_cabin.Konsttyp == TRAVERSE)
            {
                _bauteilAuspragung.IsVisible = false;
                _massZ.IsVisible = false;
                _vorneAuspragung.IsVisible = true;
                _vorneMassZ.IsVisible = true;
                _hintenAuspragung.IsVisible = true;
                _hintenMassZ.IsVisible = true;
            }
            else
            {
                _bauteilAuspragung.IsVisible = true;
                _massZ.IsVisible = true;
                _vorneAuspragung.IsVisible = false;
                _vorneMassZ.IsVisible = false;
                _hintenAuspragung.IsVisible = false;
                _hintenMassZ.IsVisible = false;
            }
        }

        /// <summary>
        /// Installs the list for the current construction type. For a traverse it then puts the
        /// piece groups on top and records which pieces exist. Afterwards the thicknesses are
        /// reloaded and OnCabinTypeChange is raised with the new Konsttyp.
        /// </summary>
        public void UpdateKonstruktionLayout(ICabin cabin, ITraverse traverse)
        {
            if (cabin.Konsttyp == TRAVERSE) //Konsttyp auf traverse. -> traversen layout
            {
                _groupKonstruktion.DestroyProperties();
                foreach (var property in _konstruktionTraverseProperties)
                {
                    _groupKonstruktion.Properties.Add(property);
                }
                if(traverse != null)
                {
                    // The back group is inserted first and the front group then at index 0, so
                    // with both variants set the order is front piece, back piece, then the
                    // Traverse list.
                    if (!string.IsNullOrEmpty(traverse.Kms_Hinten))
                    {
                        _groupKonstruktion.Properties.Insert(0, _groupTraverseHintenstuck);
                        // Vorne and Hinten become 1 or 0 depending on whether the piece has a
                        // variant, and they are stored with the traverse row on save.
                        traverse.Hinten = 1;
                    }
                    else
                    {
                        traverse.Hinten = 0;
                    }

                    if (!string.IsNullOrEmpty(_traverse.Kms_Vorne))
                    {                 
                        _groupKonstruktion.Properties.Insert(0, _groupTraverseVoderstuck);
                        traverse.Vorne = 1;
                    }
                    else
                    {
                        _traverse.Vorne = 0;
                    }
                }
            }
            else
            {
                _groupKonstruktion.DestroyProperties();
                foreach (var property in _konstruktionBodenProperties)
                {
                    _groupKonstruktion.Properties.Add(property);
                }
            }

            // Thicknesses are reloaded here, so every path that changes Konsttyp or a variant name
            // also refreshes the thickness boxes.
            updateVorgabemasse();

            if (OnCabinTypeChange != null)
            {
                OnCabinTypeChange(cabin.Konsttyp, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Re-reads the scratch Kms records from the selected variant names, resolving '$'
        /// variables first, so the disabled thickness boxes show the chosen variant. An empty name
        /// leaves both the previous record and its box as they were.
        /// </summary>
        private void updateVorgabemasse()
        {
            if (_cabin.Konsttyp == TRAVERSE)
            {
                if (_traverse != null)
                {
                    if (!string.IsNullOrEmpty(_traverse.Kms_Hinten))
                    {
                        _hinten.Read(getNameFromVariable(_traverse.Kms_Hinten));
                        // After the read the box text is cleared and IsChanged is reset, so the
                        // box carries no pending change from its previous value.
                        _hintenMassZ.Value = "";
                        _hintenMassZ.IsChanged = false;
                    }

                    if (!string.IsNullOrEmpty(_traverse.Kms_Vorne))
                    {
                        _vorne.Read(getNameFromVariable(_traverse.Kms_Vorne));
                        _vorneMassZ.Value = "";
                        _vorneMassZ.IsChanged = false;
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(_cabin.Kms))
                {
                    _normal.Read(getNameFromVariable(_cabin.Kms));
                    _massZ.Value = "";
                    _massZ.IsChanged = false;
                }
            }
        }

        /// <summary>
        /// Resolves a name that starts with '$' to the variable's value; a name without '$' is
        /// returned as it is. The API lookup is tried first, and a database Imos record read by the
        /// bare name is the fallback. The name must not be empty, because name[0] is read without a
        /// check; the callers test IsNullOrEmpty first.
        /// </summary>
        private string getNameFromVariable(string name)
        {
            string tmp = name;
            if (name[0] == '$')
            {
                // TrimStart removes every leading '$', so "$$V" and "$V" both look up "V".
                string varName = name.TrimStart(new char[] { '$' });
                if (_apiInterface == null || !_apiInterface.GetVariableValueVari(varName, out tmp))
                {
                    Imos variable = new Imos(_sqlConnect);
                    // Only a positive result from Read replaces tmp with the stored Wert.
                    if (variable.Read(5, varName, 0) > 0)
                    {
                        tmp = variable.Wert;
                    }
                }
            }
            return tmp;
        }

        /// <summary>
        /// Returns the size of the backing string column, which becomes the input limit, or -1 for
        /// ids without a mapped column. Unsupported record types throw NotSupportedException.
        /// </summary>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            if (fieldType == null || !(fields is ICabin) && !(fields is ITraverse) && !(fields is ICPConnlist))
            {
                throw new NotSupportedException();
            }
            else
            {
                int value = -1;
                if (fields is ICabin)
                {
                    ICabin cabin = (ICabin)fields;
                    value = GetCabinStringLength(cabin, fieldType.Value);
                }
                if (fields is ITraverse)
                {
                    ITraverse traverse = (ITraverse)fields;
                    value = GetTraverseStringLength(traverse, fieldType.Value);
                }

                if (fields is ICPConnlist)
                {
                    ICPConnlist cpconn = (ICPConnlist)fields;
                    value = GetCPConnlistStringLength(cpconn, fieldType.Value);
                }

                return value;
            }
        }

        private int GetCPConnlistStringLength(ICPConnlist cpConn, FIELD_ID type)
        {
            int value = -1;
            switch(type)
            {
                case FIELD_ID.VERBINDER_LINKS:
                case FIELD_ID.VERBINDER_RECHTS: 
                case FIELD_ID.VERBINDER_LINKS_VORN: 
                case FIELD_ID.VERBINDER_RECHTS_VORN:
                case FIELD_ID.VERBINDER_LINKS_HINTEN: 
                case FIELD_ID.VERBINDER_RECHTS_HINTEN: 
                case FIELD_ID.VERBINDUNGSSITUATION: 
                case FIELD_ID.VERBINDER_UNTEN: 
                case FIELD_ID.VERBINDER_OBEN:

                    // All connector fields share the size of the CONNECTID column.
                    value = cpConn.GetFieldInfo("CONNECTID").ColumnSize;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Each traverse text field reports the size of its string column; the numeric pieces
        /// report their S* text twin, which SetTraverseStringValue also writes.
        /// </summary>
        private int GetTraverseStringLength(ITraverse traverse, FIELD_ID type)
        {
            int value = -1;
            switch (type)
            {
                case FIELD_ID.VORDERSTUCK_EINRUCKUNG:
                    value = traverse.GetFieldInfo("SCONDFRON").ColumnSize;
                    break; 
                case FIELD_ID.HINTENSTUCK_EINRUCKUNG:
                    value = traverse.GetFieldInfo("SCONDBACK").ColumnSize;
                    break;
                case FIELD_ID.VORDERSTUCK_TIEFE:
                    value = traverse.GetFieldInfo("STIEF_VORN").ColumnSize;
                    break;
                case FIELD_ID.VORDERSTUCK_UBERSTANDS_L:
                    value = traverse.GetFieldInfo("Ueberst_Lv").ColumnSize;
                    break;
                case FIELD_ID.VORDERSTUCK_UBERSTANDS_R:
                    value = traverse.GetFieldInfo("Ueberst_Rv").ColumnSize;
                    break;
                case FIELD_ID.HINTENSTUCK_TIEFE:
                    value = traverse.GetFieldInfo("STIEF_HINT").ColumnSize;
                    break;
                case FIELD_ID.HINTENSTUCK_UBERSTANDS_L:
                    value = traverse.GetFieldInfo("Ueberst_Lh").ColumnSize;
                    break;
                case FIELD_ID.HINTENSTUCK_UBERSTANDS_R:
                    value = traverse.GetFieldInfo("Ueberst_Rh").ColumnSize;
                    break;
                case FIELD_ID.BAUTEILAUSPRAGUNG_VORNE:
                    value = traverse.GetFieldInfo("Kms_Vorne").ColumnSize;
                    break;
                case FIELD_ID.BAUTEILAUSPRAGUNG_HINTEN:
                    value = traverse.GetFieldInfo("Kms_Hinten").ColumnSize;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Cabin text limits work the same way. The edge and check ids have no length and return
        /// -1.
        /// </summary>
        private int GetCabinStringLength(ICabin cabin, FIELD_ID type)
        {
            int value = -1;
            switch (type)
            {
                case FIELD_ID.BESCHREIBUNGSTEXT:
                    value = cabin.GetFieldInfo("Cpinfotext").ColumnSize;
                    break;
                case FIELD_ID.BAUTEILINFO:
                    value = cabin.GetFieldInfo("Bt_Info").ColumnSize;
                    break;
                case FIELD_ID.UBERSTAND_RECHTS:
                    value = cabin.GetFieldInfo("Ueberst_R").ColumnSize;
                    break;
                case FIELD_ID.UBERSTAND_LINKS:
                    value = cabin.GetFieldInfo("Ueberst_L").ColumnSize;
                    break;
                case FIELD_ID.UBERSTAND_VORNE:
                    value = cabin.GetFieldInfo("Ueberst_V").ColumnSize;
                    break;
                case FIELD_ID.UBERSTAND_HINTEN:
                    value = cabin.GetFieldInfo("Ueberst_H").ColumnSize;
                    break;
                case FIELD_ID.HOHENVERSATZ:
                    // Numeric fields with a string twin report the twin's size (Shoehe,
                    // Sminabloch, Sx_Winkel, Sy_Winkel), because SetCabinStringValue stores the
                    // typed text there.
                    value = cabin.GetFieldInfo("Shoehe").ColumnSize;
                    break;
                case FIELD_ID.LOCHREIHE:
                    value = cabin.GetFieldInfo("Sminabloch").ColumnSize;
                    break;
                case FIELD_ID.DREHUNG_UM_X_ACHSE:
                    value = cabin.GetFieldInfo("Sx_Winkel").ColumnSize;
                    break;
                case FIELD_ID.DREHUNG_UM_Y_ACHSE:
                    value = cabin.GetFieldInfo("Sy_Winkel").ColumnSize;
                    break;
                case FIELD_ID.BAUTEILAUSPRAGUNG:
                    value = cabin.GetFieldInfo("Kms").ColumnSize;
                    break;
                case FIELD_ID.CPINFO:
                    value = cabin.GetFieldInfo("Cpinfo").ColumnSize;
                    break;
                case FIELD_ID.NUTVERERBUNG:
                    value = cabin.GetFieldInfo("Nut_Erb").ColumnSize;
                    break;
                case FIELD_ID.VERBINDUNGSSITUATION_CHECK:
                case FIELD_ID.FERTIGUNGSINF:
                case FIELD_ID.HINTERKANTE_SEITEN:
                case FIELD_ID.VORDER_SEITEN:

                    break;
            }
            return value;
        }

        /// <summary>
        /// Writes the mirror flag as 1 or 0. Toggling the connector checkbox stores OnlyOneCon and
        /// swaps the connector list at once through UpdateVerbinderLayout.
        /// </summary>
        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            if (fieldType == null || !(fields is ICabin) && !(fields is ICPConnprim))
            {
                throw new NotSupportedException();
            }
            else
            {
                if(fields is ICabin)
                {
                    ICabin cabin = (ICabin)fields;
                    switch(fieldType.Value)
                    {
                        case FIELD_ID.BESCHICHTUNG_SPIEGELN:
                           cabin.Mirrorauto = newValue ? 1 : 0;
                            break;
                    }
                }

                if(fields is ICPConnprim)
                {
                    ICPConnprim cpconn = (ICPConnprim)fields;
                    switch(fieldType.Value)
                    {
                        case FIELD_ID.VERBINDUNGSSITUATION_CHECK:
                            cpconn.OnlyOneCon = newValue;
                            UpdateVerbinderLayout();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Ignores a null record or a null selection without any error; otherwise it dispatches
        /// like GetComboBoxValue.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            if (fields != null && newValue != null)
            {
                if (fieldType == null || (!(fields is ICabin) && !(fields is ITraverse) && !(fields is ICPConnlist)))
                {
                    throw new NotSupportedException();
                }
                else
                {
                    if (fields is ICabin)
                    {
                        ICabin cabin = (ICabin)fields;
                        CabinSetCombo(cabin, fieldType.Value, newValue);
                    }

                    if (fields is ICPConnlist)
                    {
                        ICPConnlist cpConn = fields as ICPConnlist;
                        CpconnprimSetCombo(cpConn, fieldType.Value, newValue);
                    }

                    if (fields is ITraverse)
                    {
                        ITraverse traverse = fields as ITraverse;
                        TraverseSetCombo(traverse, fieldType.Value, newValue);
                    }
                }
            }
        }

        /// <summary>
        /// The selected key becomes ConnectId, and EnableConn follows it: an empty key clears the
        /// connection and disables it, any other key enables it. For example, choosing an entry
        /// whose key is "" sets EnableConn to false.
        /// </summary>
        private void CpconnprimSetCombo(ICPConnlist cpConn, FIELD_ID type, DataListElement newValue)
        {
            switch (type)
            {
                case FIELD_ID.VERBINDER_LINKS:
                case FIELD_ID.VERBINDER_RECHTS:
                case FIELD_ID.VERBINDER_LINKS_VORN:
                case FIELD_ID.VERBINDER_RECHTS_VORN:
                case FIELD_ID.VERBINDER_LINKS_HINTEN:
                case FIELD_ID.VERBINDER_RECHTS_HINTEN:
                case FIELD_ID.VERBINDUNGSSITUATION:
                case FIELD_ID.VERBINDER_UNTEN:
                case FIELD_ID.VERBINDER_OBEN:
                    cpConn.ConnectId = newValue.Key;
                    cpConn.EnableConn = !(string.IsNullOrEmpty(cpConn.ConnectId));
                    break;
            }
        }

        private void CabinSetCombo(ICabin cabin, FIELD_ID type, DataListElement newValue)
        {
            switch (type)
            {
                // The variant and manufacturing info combos are editable; their text arrives
                // through SetCabinStringValue, so a list selection stores nothing here.
                case FIELD_ID.BAUTEILAUSPRAGUNG:
                    break;
                case FIELD_ID.CPINFO:
                    break;
                // Index 1 turns the part into a traverse and clears groove inheritance, including
                // the Nutvererbung box. Any other index restores a type from the folder: Boden 1,
                // Durchgehend 2, Gehrung 3, the Traverse folder 4, Sockel 5. Another folder type
                // leaves Konsttyp unchanged.
                case FIELD_ID.AUSFUHRUNG_ALS:
                    if (newValue.Index == 1)
                    {
                        cabin.Konsttyp = TRAVERSE;
                        cabin.Do_Nut_Erb = false;
                        cabin.Nut_Erb = string.Empty;
                        _nutvererbung.Value = string.Empty;
                    }
                    else
                    {
                        switch (TypeEinzelteile)
                        {
                            case Folder.FolderTable.Standards_EinzelteilBoden:
                                cabin.Konsttyp = 1;
                                break;
                            case Folder.FolderTable.Standards_EinzelteilDurchgehend:
                                cabin.Konsttyp = 2;
                                break;
                            case Folder.FolderTable.Standards_EinzelteilGehrung:
                                cabin.Konsttyp = 3;
                                break;
                            // The Traverse folder maps to 4 here, which is a different value from
                            // TRAVERSE (8).
                            case Folder.FolderTable.Standards_EinzelteilTraverse:
                                cabin.Konsttyp = 4;
                                break;
                            case Folder.FolderTable.Standards_EinzelteilSockel:
                                cabin.Konsttyp = 5;
                                break;
                        }
                    }

                    // The full relayout reads the Konsttyp just written. RefreshImage2 then clears
                    // the focused picture so it is fetched again.
                    UpdateLayout(cabin);
                    RefreshImage2();
                    break;
                // The index is stored and the back-edge detail combos are then enabled or
                // disabled: index 0 disables them.
                case FIELD_ID.HINTERKANTE_SEITEN:
                    cabin.Oebhiandrs = newValue.Index;
                    UpdateHinterkanteLayout();
                    break;
                // Same as above for the front edge, driven by O_Eb_Senkr.
                case FIELD_ID.VORDER_SEITEN:
                    cabin.O_Eb_Senkr = newValue.Index;
                    UpdateVorderkanteLayout();
                    break;
                case FIELD_ID.VORDERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU:
                    cabin.Vorechtwbe = newValue.Index;
                    break;
                case FIELD_ID.VORDERKANTE_AUSRICHTUNGSSEITE:
                    cabin.Vorechtwti = newValue.Index;
                    break;
                case FIELD_ID.HINTERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU:
                    cabin.Hirechtwbe = newValue.Index;
                    break;
                case FIELD_ID.HINTERKANTE_AUSRICHTUNGSSEITE:
                    cabin.Hirechtwti = newValue.Index;
                    break;
                // The Konstruktion picture depends on Type, so the combo's image is reset after
                // the change.
                case FIELD_ID.KONSTRUKTION:
                    cabin.Type = newValue.Index;
                    if(_konstruktion != null)
                    {
                        _konstruktion.Image = null;
                    }
                    break;
                case FIELD_ID.NUTVERERBUNG:
                    break;
                // Manufacturing info selected from the list stores the entry's Key in Cpinfo.
                case FIELD_ID.FERTIGUNGSINF:
                    cabin.Cpinfo = newValue.Key;
                    break;
                case FIELD_ID.VERBINDUNGSSITUATION_CHECK:

                    break;
                case FIELD_ID.HINTERKANTE_AUSRICHTUNG_rechtwinkelig_zu:
                    break;
            }
        }

        /// <summary>
        /// Changes one piece's orientation while keeping the other's, by moving Lage between its
        /// four states. Front to 0: Lage 1 becomes 2 and 3 becomes 0. Front to 1: 0 becomes 3 and 2
        /// becomes 1. Back to 0: 1 becomes 3 and 2 becomes 0. Back to 1: 0 becomes 2 and 3 becomes
        /// 1. A Lage that already matches is left alone.
        /// </summary>
        private void TraverseSetCombo(ITraverse traverse, FIELD_ID type, DataListElement newValue)
        {      
            switch (type)
            {
                case FIELD_ID.VORDERSTUCK_AUSRICHTUNG:
                    switch (newValue.Index)
                    {
                        case 0:
                            {
                                switch (traverse.Lage)
                                {
                                    case 1:
                                        traverse.Lage = 2;
                                        break;
                                    case 3:
                                        traverse.Lage = 0;
                                        break;
                                }
                            break;
                            }
                        case 1:
                            {
                                switch (traverse.Lage)
                                {
                                    case 0:
                                        traverse.Lage = 3;
                                        break;
                                    case 2:
                                        traverse.Lage = 1;
                                        break;
                                }
                            break;
                            }
                    }
                    // The Ausrichtung picture depends on Lage, so it is cleared after the change.
                    if (_traverse_Vorderstueck_Ausrichtung != null)
                    {
                        _traverse_Vorderstueck_Ausrichtung.Image = null;
                    }
                    break;
                case FIELD_ID.HINTENSTUCK_AUSRICHTUNG:
                    switch (newValue.Index)
                    {
                        case 0:
                            {
                                switch (((ITraverse)traverse).Lage)
                                {
                                    case 1:
                                        traverse.Lage = 3;
                                        break;
                                    case 2:
                                        traverse.Lage = 0;
                                        break;
                                }
                            break;
                            }
                        case 1:
                            {
                                switch (((ITraverse)traverse).Lage)
                                {
                                    case 0:
                                        traverse.Lage = 2;
                                        break;
                                    case 3:
                                       traverse.Lage = 1;
                                        break;
                                }
                            break;
                            }
                    }
                    if (_traverse_Hintenstueck_Ausrichtung != null)
                    {
                        _traverse_Hintenstueck_Ausrichtung.Image = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Enables the front side and right-angle combos only while O_Eb_Senkr is non-zero, and
        /// marks both as changed in either case. The null checks cover the case where no front-edge
        /// builder has run.
        /// </summary>
        private void UpdateVorderkanteLayout()
        {
            if (_cabin.O_Eb_Senkr == 0)
            {
                if (_comboVorderAusrichtungSeite != null)
                {
                    _comboVorderAusrichtungSeite.Enabled = false;
                    _comboVorderAusrichtungSeite.DataChanged = true;
                }
                if (_comboVorderAusrichtungRechtwinkelig != null)
                {
                    _comboVorderAusrichtungRechtwinkelig.Enabled = false;
                    _comboVorderAusrichtungRechtwinkelig.DataChanged = true;
                }
            }
            else
            {
                if (_comboVorderAusrichtungSeite != null)
                {
                    _comboVorderAusrichtungSeite.Enabled = true;
                    _comboVorderAusrichtungSeite.DataChanged = true;
                }
                if (_comboVorderAusrichtungRechtwinkelig != null)
                {
                    _comboVorderAusrichtungRechtwinkelig.Enabled = true;
                    _comboVorderAusrichtungRechtwinkelig.DataChanged = true;
                }
            }
        }

        /// <summary>
        /// Back-edge version of UpdateVorderkanteLayout, driven by Oebhiandrs.
        /// </summary>
        private void UpdateHinterkanteLayout()
        {
            if (_cabin.Oebhiandrs == 0)
            {
                if (_comboHinterAusrichtungSeite != null)
                {
                    _comboHinterAusrichtungSeite.Enabled = false;
                    _comboHinterAusrichtungSeite.DataChanged = true;
                }
                if (_comboHinterAusrichtungRechtwinkelig != null)
                {
                    _comboHinterAusrichtungRechtwinkelig.Enabled = false;
                    _comboHinterAusrichtungRechtwinkelig.DataChanged = true;
                }
            }
            else
            {
                if (_comboHinterAusrichtungSeite != null)
                {
                    _comboHinterAusrichtungSeite.Enabled = true;
                    _comboHinterAusrichtungSeite.DataChanged = true;
                }
                if (_comboHinterAusrichtungRechtwinkelig != null)
                {
                    _comboHinterAusrichtungRechtwinkelig.Enabled = true;
                    _comboHinterAusrichtungRechtwinkelig.DataChanged = true;
                }
            }
        }

        /// <summary>
        /// With previous true, the group is rebuilt from the unchecked list when one is set.
        /// Otherwise it uses the left/right list when Konsttyp is BODEN (1) and the corner list for
        /// every other type. With previous false, the single-situation list is shown only while
        /// Do_Nut_Erb is set; otherwise the group stays as it is.
        /// </summary>
        private void UpdateVerbinderLayout(bool previous, ICabin cabin)
        {
            if (previous)
            {
                _groupVerbinder.DestroyProperties();
                if (_verbinderSituationUncheckedProperties == null)
                {
                    if (cabin.Konsttyp == BODEN)
                    {
                        foreach (var property in _verbinderBodenProperties)
                        {
                            _groupVerbinder.Properties.Add(property);
                        }
                    }
                    else
                    {
                        foreach (var property in _verbinderTraverseProperties)
                        {
                            _groupVerbinder.Properties.Add(property);
                        }
                    }
                }
                else
                {
                    foreach (var property in _verbinderSituationUncheckedProperties)
                    {
                        _groupVerbinder.Properties.Add(property);
                    }
                }
            }
            else
            {
                if (_cabin.Do_Nut_Erb)
                {
                    _groupVerbinder.DestroyProperties();

                    foreach (var property in _verbinderSituationProperties)
                    {
                        _groupVerbinder.Properties.Add(property);
                    }
                }
            }
        }

        /// <summary>
        /// Runs after Konsttyp changes. It sets the visibilities first, then the Konstruktion list
        /// (which also reloads thicknesses and raises OnCabinTypeChange), then the connector list.
        /// </summary>
        private void UpdateLayout(ICabin cabin)
        {
            UpdateAuspraungLayout();
            UpdateKonstruktionLayout(cabin, _traverse);
            UpdateVerbinderLayout();
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            // Connector rows are accepted here as well as cabin, traverse and Kms records; any
            // other type throws NotSupportedException.
            if (fieldType == null || !(fields is ICabin) && !(fields is ITraverse) && !(fields is IKms) && !(fields is ICPConnlist))
            {
                throw new NotSupportedException();
            }
            else
            {
                float floatvalue = 0.0f;
                string stringvalue = string.Empty;

                if (fields is ICPConnlist)
                {
                    ICPConnlist cpconn = (ICPConnlist)fields;
                    SetCPConnlistStringValue(cpconn, fieldType.Value, newValue);
                }
                if (fields is ICabin)
                {
                    ICabin cabin = (ICabin)fields;
                    SetCabinStringValue(cabin, fieldType.Value, newValue);
                }
                if (fields is ITraverse)
                {
                    ITraverse traverse = (ITraverse)fields;
                    SetTraverseStringValue(traverse, fieldType.Value, newValue);
                }
                if (fields is IKms)
                {
                    IKms kms = (IKms)fields;
                    SetKmsStringValue(kms, fieldType.Value, newValue);
                }
            }
        }

        /// <summary>
        /// Typed text is stored like a list selection: ConnectId takes the text, and EnableConn is
        /// true exactly when the text is non-empty.
        /// </summary>
        private void SetCPConnlistStringValue(ICPConnlist cpConn, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.VERBINDER_LINKS:
                case FIELD_ID.VERBINDER_RECHTS:
                case FIELD_ID.VERBINDER_LINKS_VORN:
                case FIELD_ID.VERBINDER_RECHTS_VORN:
                case FIELD_ID.VERBINDER_LINKS_HINTEN:
                case FIELD_ID.VERBINDER_RECHTS_HINTEN:
                case FIELD_ID.VERBINDUNGSSITUATION:
                case FIELD_ID.VERBINDER_UNTEN:
                case FIELD_ID.VERBINDER_OBEN:
                    cpConn.ConnectId = newValue;
                    cpConn.EnableConn = !(string.IsNullOrEmpty(cpConn.ConnectId));
                    break;
            }
        }

        /// <summary>
        /// X and Y are parsed into the float columns Sampdim_X and Sampdim_Y. The Z thickness is
        /// not stored from the grid, which matches its disabled boxes.
        /// </summary>
        private void SetKmsStringValue(IKms kms, FIELD_ID type, string newValue)
        {
            switch(type)
            {
                case FIELD_ID.VORGABEMASS_X:
                case FIELD_ID.BAUTEILAUSPRAGUNG_VORNE_VORGABEMASS_X:
                case FIELD_ID.BAUTEILAUSPRAGUNG_HINTEN_VORGABEMASS_X:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => kms.Sampdim_X = f);
                    break;
                case FIELD_ID.VORGABEMASS_Y:
                case FIELD_ID.BAUTEILAUSPRAGUNG_VORNE_VORGABEMASS_Y:
                case FIELD_ID.BAUTEILAUSPRAGUNG_HINTEN_VORGABEMASS_Y:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => kms.Sampdim_Y = f);
                    break;
                case FIELD_ID.VORGABEMASS_Z:
                case FIELD_ID.BAUTEILAUSPRAGUNG_VORNE_VORGABEMASS_Z:
                case FIELD_ID.BAUTEILAUSPRAGUNG_HINTEN_VORGABEMASS_Z:
                    break;
            }
        }

        /// <summary>
        /// Indentations and depths are split by DataFieldConverter into a float column and a string
        /// column; overhangs are stored as the typed text. Changing a variant name refreshes the
        /// painter and relayouts the Konstruktion group, which adds or removes the matching piece
        /// group and updates the Vorne/Hinten flags.
        /// </summary>
        private void SetTraverseStringValue(ITraverse traverse, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.VORDERSTUCK_EINRUCKUNG:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => traverse.CondisFron = f, s => traverse.SCondFron = s);
                    break;
                case FIELD_ID.VORDERSTUCK_TIEFE:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => traverse.Tiefe_Vorn = f, s => traverse.STief_Vorn = s);
                    break;
                case FIELD_ID.VORDERSTUCK_UBERSTANDS_L:
                    _traverse.Ueberst_Lv = newValue;
                    break;
                case FIELD_ID.VORDERSTUCK_UBERSTANDS_R:
                    _traverse.Ueberst_Rv = newValue;
                    break;
                case FIELD_ID.HINTENSTUCK_EINRUCKUNG:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => traverse.CondisBack = f, s => traverse.SCondBack = s);
                    break;
                case FIELD_ID.HINTENSTUCK_TIEFE:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => traverse.Tiefe_Hint = f, s => traverse.STief_Hint = s);
                    break;
                case FIELD_ID.HINTENSTUCK_UBERSTANDS_L:
                    _traverse.Ueberst_Lh = newValue;
                    break;
                case FIELD_ID.HINTENSTUCK_UBERSTANDS_R:
                    _traverse.Ueberst_Rh = newValue;
                    break;
                case FIELD_ID.BAUTEILAUSPRAGUNG_VORNE:
                    traverse.Kms_Vorne = newValue;
                    _bauteilForIC = traverse.Kms_Vorne;
                    InteractiveControlTop.Refresh(new InteractiveControlProperty
                    {
                        Key = "NAME",
                        Value = _bauteilForIC
                    });
                    // The relayout also reloads the thickness boxes, so the new variant's
                    // thickness appears straight away.
                    UpdateKonstruktionLayout(_cabin, traverse);
                    break;
                case FIELD_ID.BAUTEILAUSPRAGUNG_HINTEN:
                    traverse.Kms_Hinten = newValue;
                    _bauteilForIC = traverse.Kms_Hinten;
                    InteractiveControlTop.Refresh(new InteractiveControlProperty
                    {
                        Key = "NAME",
                        Value = _bauteilForIC
                    });
                    UpdateKonstruktionLayout(_cabin, traverse);
                    break;
            }
        }

        /// <summary>
        /// Stores typed cabin values. Overhangs and descriptions are kept as text, and numeric
        /// fields are split into a float column and a string column.
        /// </summary>
        private void SetCabinStringValue(ICabin cabin, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.BESCHREIBUNGSTEXT:
                    cabin.Cpinfotext = newValue;
                    break;
                case FIELD_ID.BAUTEILINFO:
                    cabin.Bt_Info = newValue;
                    break;
                case FIELD_ID.UBERSTAND_RECHTS:
                    cabin.Ueberst_R = newValue;
                    break;
                case FIELD_ID.UBERSTAND_LINKS:
                    cabin.Ueberst_L = newValue;
                    break;
                case FIELD_ID.UBERSTAND_VORNE:
                    cabin.Ueberst_V = newValue;
                    break;
                case FIELD_ID.UBERSTAND_HINTEN:
                    cabin.Ueberst_H = newValue;
                    break;
                case FIELD_ID.HOHENVERSATZ:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => cabin.Hoehe = f, s => cabin.Shoehe = s);
                    break;
                case FIELD_ID.LOCHREIHE:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => cabin.Minabsloch = f, s => cabin.Sminabloch = s);
                    break;
                case FIELD_ID.DREHUNG_UM_X_ACHSE:
                    // When the API recognises the text as a plain number, a value beyond ±90 is
                    // dropped without storing anything. Text the API does not treat as a plain
                    // number, or any text when there is no API, is stored. For example, "95" is
                    // ignored and "-45" is stored.
                    if(_apiInterface != null)
                    {
                        double value;
                        if (_apiInterface.IsSimpleDouble(newValue, out value) == true)
                        {
                            if(Math.Abs(value) > 90.0)
                            {
                                break;
                            }
                        }
                    }
                    DataFieldConverter.ConvertFloatFromString(newValue, f => cabin.X_Winkel = f, s => cabin.Sx_Winkel = s);
                    break;
                // The Y angle follows the same ±90 rule as the X angle.
                case FIELD_ID.DREHUNG_UM_Y_ACHSE:
                    if (_apiInterface != null)
                    {
                        double value;
                        if (_apiInterface.IsSimpleDouble(newValue, out value) == true)
                        {
                            if (Math.Abs(value) > 90.0)
                            {
                                break;
                            }
                        }
                    }

                    DataFieldConverter.ConvertFloatFromString(newValue, f => cabin.Y_Winkel = f, s => cabin.Sy_Winkel = s);
                    break;
                // Besides the painter, this reloads the single thickness box from the new variant,
                // resolving a leading '$'.
                case FIELD_ID.BAUTEILAUSPRAGUNG:
                    cabin.Kms = newValue;
                    _bauteilForIC = cabin.Kms;
                    InteractiveControlTop.Refresh(new InteractiveControlProperty
                    {
                        Key = "NAME",
                        Value = _bauteilForIC
                    });
                    updateVorgabemasse();
                    break;
                case FIELD_ID.CPINFO:
                    cabin.Cpinfo = newValue;
                    break;
                // Do_Nut_Erb records whether inheritance is active: an empty value switches it
                // off. A traverse part always has it off, and its Nut_Erb is emptied again. For
                // example, entering "N1" on Konsttyp 8 stores an empty Nut_Erb.
                case FIELD_ID.NUTVERERBUNG:
                    cabin.Nut_Erb = newValue;
                    if (string.IsNullOrEmpty(newValue))
                    {
                        cabin.Do_Nut_Erb = false;
                    }
                    else
                    {
                        if (cabin.Konsttyp == TRAVERSE)
                        {
                            cabin.Do_Nut_Erb = false;
                            cabin.Nut_Erb = string.Empty;
                        }
                        else
                        {
                            cabin.Do_Nut_Erb = true;
                        }
                    }
                    break;
                case FIELD_ID.VERBINDUNGSSITUATION_CHECK:
                case FIELD_ID.FERTIGUNGSINF:
                case FIELD_ID.HINTERKANTE_SEITEN:
                case FIELD_ID.VORDER_SEITEN:

                    break;
            }
        }

        /// <summary>
        /// Opens the navigation view for the favourite combo's list type by sending a
        /// NavigateItemMessage. The message carries the combo as callback handler and the selected
        /// item's name, which is empty when nothing is selected. Nothing is sent when the list type
        /// has no HistoryTranslation mapping or when there is no message broker.
        /// </summary>
        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            var fcombo = sender as FavoriteComboBoxPropertyViewModel;
            var type = HistoryTranslation.GetRight(fcombo.FavoriteType);
            if (fcombo != null && type != null && _messageBroker != null)
            {
                string folderItemName = string.Empty;
                if(fcombo.SelectedItem != null)
                {
                    folderItemName = fcombo.SelectedItem.Name;
                }
                NavigateItemMessage navigationMessage = new NavigateItemMessage()
                {
                    HistoryTreeCallbackHandler = fcombo,
                    CurrentType = type.Value,
                    FieldId = fcombo.FieldId,
                    FolderItem = folderItemName
                };

                navigationMessage.NewOne = true;
                _messageBroker.TryReceive<INavigateItemMessage>(navigationMessage);
            }
        }

        /// <summary>
        /// Reports write protection for system records (Sys); without a cabin the status is NONE.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags status = ContentBaseItemViewModel.StatusFlags.NONE;
            if (Cabin != null)
            {
                if (Cabin.Sys)
                {
                    status |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
                }
            }

            return status;
        }

        /// <summary>
        /// Writes the cabin, connector settings, connector rows, traverse row and article XML in
        /// one pass. If the connector settings have TechnoConn false, the user has to confirm
        /// first; answering No returns false and writes nothing. Nothing is written when
        /// _cpConnprim is null. The edge combos' DataChanged flags are reset in every case.
        /// </summary>
        public bool SaveData()
        {
            bool result = true;
            if (Cabin != null)
            {
                if (_cpConnprim != null)
                {
                    if(!_cpConnprim.TechnoConn)
                    {
                        result = false;
                        string text = Translate(19701, "Dieses Element enthält Verbinder, die nicht mehr unterstützt werden. Durch den Speichervorgang werden diese Verbinder entfernt. Wollen Sie das Element dennoch speichern?");
                        MessageBoxHelper helper = new MessageBoxHelper(Translate(6512, "Speichern"), text, System.Windows.MessageBoxImage.Question);
                        // Confirming sets TechnoConn to true before the writes, so the connector
                        // settings are saved with it set.
                        if (helper.ShowYesNoBox() == System.Windows.MessageBoxResult.Yes)
                        {
                            _cpConnprim.TechnoConn = true;
                            result = true;
                        }
                    }

                    if (result)
                    {
                        Cabin.Update();
                        CpConnprim.Update();
                        // Each loaded connector row is updated in place under its current name.
                        foreach (var connlist in CpConnlist)
                        {
                            connlist.Update();
                        }

                        // The traverse row takes the cabin's name. For a traverse part it is
                        // replaced by a delete followed by an insert; for any other type it is
                        // only deleted, so switching away from traverse removes the stored
                        // traverse data.
                        if (Traverse != null)
                        {
                            Traverse.Name = Cabin.Name;
                            if (Cabin.Konsttyp == TRAVERSE)
                            {
                                Traverse.Delete();
                                Traverse.Insert();
                            }
                            else
                            {
                                Traverse.Delete();
                            }
                        }

                        // The article XML group exists only when the dongle feature was present in
                        // FillGroupProperty_ArticleXml.
                        if (_articleXmlGroup != null)
                        {
                            _articleXmlGroup.SaveData();
                        }
                    }
                }

                // Clearing DataChanged on the edge combos and the 'Seiten' combos marks the saved
                // state as current.
                if (_comboVorderAusrichtungSeite != null)
                {
                    _comboVorderAusrichtungSeite.DataChanged = false;
                }

                if (_comboVorderAusrichtungRechtwinkelig != null)
                {
                    _comboVorderAusrichtungRechtwinkelig.DataChanged = false;
                }

                if (_groupNormalVorderkante != null)
                {
                    _groupNormalVorderkante.DataChanged = false;
                }

                if (_comboHinterAusrichtungSeite != null)
                {
                    _comboHinterAusrichtungSeite.DataChanged = false;
                }

                if (_comboHinterAusrichtungRechtwinkelig != null)
                {
                    _comboHinterAusrichtungRechtwinkelig.DataChanged = false;
                }

                if (_groupNormalHinterkante != null)
                {
                    _groupNormalHinterkante.DataChanged = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Copies every record under the new name by inserting; nothing is copied when the user
        /// declined the connector prompt.
        /// </summary>
        public bool SaveAs(string newname)
        {
            bool result = true;
            if (Cabin != null)
            {
                if (_cpConnprim != null)
                {
                    if (!_cpConnprim.TechnoConn)
                    {
                        result = false;
                        string text = Translate(19701, "Dieses Element enthält Verbinder, die nicht mehr unterstützt werden. Durch den Speichervorgang werden diese Verbinder entfernt. Wollen Sie das Element dennoch speichern?");
                        MessageBoxHelper helper = new MessageBoxHelper(Translate(6512, "Speichern"), text, System.Windows.MessageBoxImage.Question);
                        if (helper.ShowYesNoBox() == System.Windows.MessageBoxResult.Yes)
                        {
                            _cpConnprim.TechnoConn = true;
                            result = true;
                        }
                    }

                    if (result)
                    {
                        // The name is changed on the loaded records themselves, so after SaveAs
                        // they refer to the new name and a later SaveData updates the copy.
                        Cabin.Name = newname;
                        Cabin.Insert();
                        CpConnprim.Name = newname;
                        CpConnprim.Insert();
                        // Connector rows are inserted as new rows under the new name, one for each
                        // loaded row.
                        foreach (var connlist in CpConnlist)
                        {
                            connlist.Name = newname;
                            connlist.Insert();
                        }

                        if (_articleXmlGroup != null)
                        {
                            _articleXmlGroup.SaveAs(newname);
                        }
                    }
                }
            }

            // The traverse row is inserted only for a traverse part. Unlike SaveData, no delete
            // comes first, since rows under the new name are new.
            if (result && Traverse != null)
            {
                if (Cabin.Konsttyp == TRAVERSE)
                {
                    Traverse.Name = newname;
                    Traverse.Insert();
                }
            }
            // Same DataChanged resets as in SaveData.
            if (_comboVorderAusrichtungSeite != null)
            {
                _comboVorderAusrichtungSeite.DataChanged = false;
            }

            if (_comboVorderAusrichtungRechtwinkelig != null)
            {
                _comboVorderAusrichtungRechtwinkelig.DataChanged = false;
            }

            if (_groupNormalVorderkante != null)
            {
                _groupNormalVorderkante.DataChanged = false;
            }

            if (_comboHinterAusrichtungSeite != null)
            {
                _comboHinterAusrichtungSeite.DataChanged = false;
            }

            if (_comboHinterAusrichtungRechtwinkelig != null)
            {
                _comboHinterAusrichtungRechtwinkelig.DataChanged = false;
            }

            if (_groupNormalHinterkante != null)
            {
                _groupNormalHinterkante.DataChanged = false;
            }

            return result;
        }

        /// <summary>
        /// Removes the connector settings, connector rows, traverse row and favourite entry only
        /// when deleting the cabin row reports at least one row, and returns true in that case. The
        /// favourite list is chosen by Type; an unlisted Type removes no favourite.
        /// </summary>
        public bool DeleteData(string itemName)
        {
            bool result = false;
            if (Cabin != null)
            {
                if (Cabin.Delete(_sqlConnect, itemName) > 0)
                {
                    CPConnprim.Delete(_sqlConnect, itemName);
                    CPConnlistCollection.Delete(_sqlConnect, itemName);
                    Traverse.Delete(_sqlConnect, itemName);

                    switch (Type)
                    {
                        case SelectedObjItemType.INNERELEMENT:
                            _favouriteList.RemoveFavourite(FavoriteListType.DUESVERBINDERELEMENT, itemName);
                            break;
                        case SelectedObjItemType.BOTTOM2:
                            _favouriteList.RemoveFavourite(FavoriteListType.ELENDUNTEN, itemName);
                            break;
                        case SelectedObjItemType.BOTTOM:
                            _favouriteList.RemoveFavourite(FavoriteListType.ELENDOBEN, itemName);
                            break;
                        case SelectedObjItemType.MILLSP:
                            _favouriteList.RemoveFavourite(FavoriteListType.MSELEMENT, itemName);
                            break;
                        case SelectedObjItemType.ELMOTRAV:
                            _favouriteList.RemoveFavourite(FavoriteListType.ELMNTRAVERSE, itemName);
                            break;
                    }
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// der mittlere imagepainter GUI
        /// </summary>
        public BaseInteracviteControlViewModel InteractiveControlTop
        {
            get { return _interactiveControl; }
            set
            {
                _interactiveControl = value;
                OnPropertyChanged(() => InteractiveControlTop);
            }
        }

        /// <summary>
        /// Die grafische Darstellung der eigenschaft unten.
        /// </summary>
        public BaseInteracviteControlViewModel InteractiveControlBottom
        {
            get { return _interactiveControlBottom; }
            set { SetProperty(ref _interactiveControlBottom, value, () => InteractiveControlBottom); }
        }

        /// <summary>
        /// Shows help for the focused property: an interactive front- or back-edge editor for the
        /// edge alignment controls, otherwise a static copy of the focused item's image. A new edge
        /// control is built on each focus, starting from getVorderType or getHinterType, and its
        /// change event is wired to the matching handler. The top painter is then reset and given
        /// the current part name.
        /// </summary>
        protected override void OnFocusedItem(object selected)
        {
            // The focused item is also kept in _focusedElement so that RefreshImage2 can clear its
            // image.
            PropertyItemFocusedMessage msg = selected as PropertyItemFocusedMessage;
            var sender = msg.FocusedItem;
            _focusedElement = sender;
            var image = sender.Image;

            if (InteractiveControlBottom != null)
            {
                // Only the front combos stored in the _comboVorder* fields and the single front
                // combo open the edge editor. The separate 'Ausrichtung Vorderkante' combo in the
                // Konstruktion lists shows its static image instead.
                if(msg.FocusedItem == _comboVorderAusrichtungSeite || msg.FocusedItem == _comboVorderAusrichtungSeiten || msg.FocusedItem == _comboVorderAusrichtungRechtwinkelig || msg.FocusedItem == _groupNormalVorderkante)
                {
                    if (_icVorderKante != null)
                    {
                        // The previous control is detached so that it no longer writes into the
                        // cabin once it has been replaced.
                        _icVorderKante.OnControlPropertyChanged -= _icVorderKante_OnControlPropertyChanged;
                    }

                    _icVorderKante = new VorderkanteControlViewModel(getVorderType());
                    _icVorderKante.OnControlPropertyChanged += _icVorderKante_OnControlPropertyChanged;

                    InteractiveControlBottom = _icVorderKante;
                }
                else if(msg.FocusedItem == _comboHinterAusrichtungSeite || msg.FocusedItem == _comboHinterAusrichtungSeiten || msg.FocusedItem == _comboHinterAusrichtungRechtwinkelig || msg.FocusedItem == _groupNormalHinterkante)
                {
                    if (_icVorderKante != null)
                    {
                        _icVorderKante.OnControlPropertyChanged -= _icVorderKante_OnControlPropertyChanged;
                    }

                    _icHinterKante = new HinterkanteControlViewModel(getHinterType());
                    _icHinterKante.OnControlPropertyChanged += _icHinterKante_OnControlPropertyChanged;
                    InteractiveControlBottom = _icHinterKante;
                }
                else
                {
                    if(_icVorderKante != null)
                    {
                        _icVorderKante.OnControlPropertyChanged -= _icVorderKante_OnControlPropertyChanged;
                    }

                    // Any other field gets a fresh image control showing the picture that GetImage
                    // produced for that property.
                    InteractiveControlBottom = new ImageControlViewModel();
                    InteractiveControlBottom.Refresh(new InteractiveControlProperty {Key = "IMAGE", Value = image});
                }
            }

            if (InteractiveControlTop != null)
            {
                // The top painter is reset and given the part name again, so every focus change
                // leaves it showing the current variant.
                InteractiveControlTop.ResetProperties();

                InteractiveControlTop.Refresh(new InteractiveControlProperty
                {
                    Key = "NAME",
                    Value = _bauteilForIC
                });
            }
        }

        /// <summary>
        /// Clears the focused property's image before the base refresh, so that GetImage produces
        /// it again for the changed state.
        /// </summary>
        protected override void RefreshImage2()
        {
            if(_focusedElement != null)
            {
                _focusedElement.Image = null;
            }
            base.RefreshImage2();
        }

        /// <summary>
        /// Encodes the back-edge state as 0 to 6 for the edge control: 0 when Oebhiandrs is 0,
        /// otherwise 1 + 2·Hirechtwbe + Hirechtwti. For example, Hirechtwbe 1 with Hirechtwti 0
        /// gives 3, and values outside 0 to 2 and 0 to 1 give 0.
        /// </summary>
        private int getHinterType()
        {
            int type = 0;
            if (_cabin.Oebhiandrs == 0)
            {
                type = 0;
            }
            else
            {
                switch (_cabin.Hirechtwbe)
                {
                    case 0:
                        switch (_cabin.Hirechtwti)
                        {
                            case 0:
                                type = 1;
                                break;
                            case 1:
                                type = 2;
                                break;
                        }
                        break;
                    case 1:
                        switch (_cabin.Hirechtwti)
                        {
                            case 0:
                                type = 3;
                                break;
                            case 1:
                                type = 4;
                                break;
                        }
                        break;
                    case 2:
                        switch (_cabin.Hirechtwti)
                        {
                            case 0:
                                type = 5;
                                break;
                            case 1:
                                type = 6;
                                break;
                        }
                        break;
                }
            }
            return type;
        }

        /// <summary>
        /// Decodes the control's state 0 to 6 back into Oebhiandrs, Hirechtwbe and Hirechtwti, the
        /// reverse of getHinterType, and collapses or expands the optional group for 0 and 1. For
        /// example, state 6 stores 1, 2 and 1. A value outside 0 to 6 leaves the cabin unchanged,
        /// but the combos are still resynchronised.
        /// </summary>
        void _icHinterKante_OnControlPropertyChanged(params InteractiveControlProperty[] list)
        {
            // The first property's Value is unboxed straight to int, so the control must send an
            // int there.
            switch ((int)list[0].Value)
            {
                case 0:
                    _cabin.Oebhiandrs = 0;
                    _cabin.Hirechtwbe = 0;
                    _cabin.Hirechtwti = 0;

                    if (_groupOptionalHinterkante != null)
                    {
                        _groupOptionalHinterkante.IsExpanded = false;
                    }

                    break;
                case 1:
                   
                    if (_groupOptionalHinterkante != null)
                    {
                        _groupOptionalHinterkante.IsExpanded = true;
                    }

                    _cabin.Oebhiandrs = 1;
                    _cabin.Hirechtwbe = 0;
                    _cabin.Hirechtwti = 0;
                    break;
                case 2:
                    _cabin.Oebhiandrs = 1;
                    _cabin.Hirechtwbe = 0;
                    _cabin.Hirechtwti = 1;
                    break;
                case 3:
                    _cabin.Oebhiandrs = 1;
                    _cabin.Hirechtwbe = 1;
                    _cabin.Hirechtwti = 0;
                    break;
                case 4:
                    _cabin.Oebhiandrs = 1;
                    _cabin.Hirechtwbe = 1;
                    _cabin.Hirechtwti = 1;
                    break;
                case 5:
                    _cabin.Oebhiandrs = 1;
                    _cabin.Hirechtwbe = 2;
                    _cabin.Hirechtwti = 0;
                    break;
                case 6:
                    _cabin.Oebhiandrs = 1;
                    _cabin.Hirechtwbe = 2;
                    _cabin.Hirechtwti = 1;
                    break;
            }

            // Each combo is then set to the item at the stored index, so each item list needs an
            // entry at that index: for example two entries for Oebhiandrs 1 and three for
            // Hirechtwbe 2.
            if (_groupNormalHinterkante != null)
            {
                _groupNormalHinterkante.SelectedItem = _groupNormalHinterkante.Items[_cabin.Oebhiandrs];
            }

            if (_comboHinterAusrichtungSeiten != null)
            {
                _comboHinterAusrichtungSeiten.SelectedItem =
                    _comboHinterAusrichtungSeiten.Items[_cabin.Oebhiandrs];
            }

            if (_comboHinterAusrichtungSeite != null)
            {
                _comboHinterAusrichtungSeite.SelectedItem = _comboHinterAusrichtungSeite.Items[(int)_cabin.Hirechtwti];
            }

            if (_comboHinterAusrichtungRechtwinkelig != null)
            {
                _comboHinterAusrichtungRechtwinkelig.SelectedItem =
                    _comboHinterAusrichtungRechtwinkelig.Items[(int) _cabin.Hirechtwbe];
            }
        }

        /// <summary>
        /// Front-edge version of getHinterType: 0 when O_Eb_Senkr is 0, otherwise 1 + 2·Vorechtwbe
        /// + Vorechtwti. For example, Vorechtwbe 2 with Vorechtwti 1 gives 6.
        /// </summary>
        private int getVorderType()
        {
            int type = 0;
            if (_cabin.O_Eb_Senkr == 0)
            {
                type = 0;
            }
            else
            {
                switch (_cabin.Vorechtwbe)
                {
                    case 0:
                        switch (_cabin.Vorechtwti)
                        {
                            case 0:
                                type = 1;
                                break;
                            case 1:
                                type = 2;
                                break;
                        }
                        break;
                    case 1:
                        switch (_cabin.Vorechtwti)
                        {
                            case 0:
                                type = 3;
                                break;
                            case 1:
                                type = 4;
                                break;
                        }
                        break;
                    case 2:
                        switch (_cabin.Vorechtwti)
                        {
                            case 0:
                                type = 5;
                                break;
                            case 1:
                                type = 6;
                                break;
                        }
                        break;
                }
            }

            return type;
        }

        /// <summary>
        /// Reverse of getVorderType for the front edge, with the same index requirement when the
        /// combos are resynchronised. State 0 also marks the single front combo as changed and
        /// state 1 clears that mark; states 2 to 6 leave it as it is.
        /// </summary>
        void _icVorderKante_OnControlPropertyChanged(params InteractiveControlProperty[] list)
        {
            switch ((int)list[0].Value)
            {
                case 0:
                    _cabin.O_Eb_Senkr = 0;
                    _cabin.Vorechtwbe = 0;
                    _cabin.Vorechtwti = 0;

                    if (_groupNormalVorderkante != null)
                    {
                        _groupNormalVorderkante.DataChanged = true;
                    }

                    if (_groupOptionalVorderkante != null)
                    {
                        _groupOptionalVorderkante.IsExpanded = false;
                    }

                    break;
                case 1:
                    if (_groupNormalVorderkante != null)
                    {
                        _groupNormalVorderkante.DataChanged = false;
                    }

                    if (_groupOptionalVorderkante != null)
                    {
                        _groupOptionalVorderkante.IsExpanded = true;
                    }

                    _cabin.O_Eb_Senkr = 1;
                    _cabin.Vorechtwbe = 0;
                    _cabin.Vorechtwti = 0;
                    break;
                case 2:
                    _cabin.O_Eb_Senkr = 1;
                    _cabin.Vorechtwbe = 0;
                    _cabin.Vorechtwti = 1;
                    break;
                case 3:
                    _cabin.O_Eb_Senkr = 1;
                    _cabin.Vorechtwbe = 1;
                    _cabin.Vorechtwti = 0;
                    break;
                case 4:
                    _cabin.O_Eb_Senkr = 1;
                    _cabin.Vorechtwbe = 1;
                    _cabin.Vorechtwti = 1;
                    break;
                case 5:
                    _cabin.O_Eb_Senkr = 1;
                    _cabin.Vorechtwbe = 2;
                    _cabin.Vorechtwti = 0;
                    break;
                case 6:
                    _cabin.O_Eb_Senkr = 1;
                    _cabin.Vorechtwbe = 2;
                    _cabin.Vorechtwti = 1;
                    break;
            }

            // The front combos are set to the item at each stored index, like the back-edge
            // handler does.
            if (_groupNormalVorderkante != null)
            {
                _groupNormalVorderkante.SelectedItem =
                    _groupNormalVorderkante.Items[_cabin.O_Eb_Senkr];
            }

            if (_comboVorderAusrichtungSeiten != null)
            {
                _comboVorderAusrichtungSeiten.SelectedItem =
                    _comboVorderAusrichtungSeiten.Items[_cabin.O_Eb_Senkr];
            }

            if (_comboVorderAusrichtungSeite != null)
            {
                _comboVorderAusrichtungSeite.SelectedItem = _comboVorderAusrichtungSeite.Items[(int)_cabin.Vorechtwti];
            }

            if (_comboVorderAusrichtungRechtwinkelig != null)
            {
                _comboVorderAusrichtungRechtwinkelig.SelectedItem =
                    _comboVorderAusrichtungRechtwinkelig.Items[(int) _cabin.Vorechtwbe];
            }
                
        }

        /// <summary>
        /// Disposes the painter and calls DestroyIgnoreProperties for the properties registered
        /// throughout this class, before the base teardown.
        /// </summary>
        protected override void Deinitialize()
        {
            if (_imosGenPainterControl != null)
            {
                _imosGenPainterControl.Dispose();
            }

            DestroyIgnoreProperties();

            base.Deinitialize();
        }
    }
}
