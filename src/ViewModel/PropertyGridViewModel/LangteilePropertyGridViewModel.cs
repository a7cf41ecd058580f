/*
 * Edits one long-part record (ILng) in a property grid. The Fill methods build groups of rows, and
 * each row reads and writes its value through the Get and Set overrides, which pick the record
 * field by a FIELD_ID value. Two interactive panels stay in step with the record. The top panel is
 * rebuilt whenever Lng is set. The bottom panel is swapped in OnFocusedItem according to which row
 * list holds the focused row. Side-strip presence is kept as bit flags in Bauart, which mask and
 * UpdateBauart keep in line with the side part names. Initialize resolves services and collects
 * modify-stack keys from XML\MODIFY folders, and Type must be set before Lng because the Lng
 * setter reads it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using imos.Base;
using imos.Data;
using imos.Data.Model.Langteile;
using imos.MVVMHelper;
using imos.Types;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.ViewModel;
using System.Windows.Media;
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;
using WPFFramework.HelperClassen;
using imos.Data.Model.Bauteile;
using ElementManagerControl.ViewModel.InteractiveControls;
using ElementManagerControl.HelperClassen;
using WPFFramework.Services;
using EnumShare;
using ElementManagerControl.Services.Message;
using System.Windows.Threading;
using System.IO;
using Newtonsoft.Json.Linq;
using System.Windows.Media.Imaging;





namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Subclasses supply GetSubDirForType, which picks the XML\MODIFY subfolder scanned in
    /// InitializeModifyStackDict. The expected order of use is: Initialize from the base class,
    /// then Type, then Lng, then the Fill methods. The Fill methods add rows to lists that only the
    /// Lng setter creates, and they read _lng directly for several rows.
    /// </summary>
    public abstract class LangteilePropertyGridViewModel : BasePropertyGridViewModel
    {
        #region FieldIDs

        /// <summary>
        /// Bit flags for the four sides inside Lng.Bauart, combined by addition. For example,
        /// Bauart 13 is 1 + 4 + 8: front, back and left are set and right is clear. These ints
        /// differ from the FIELD_ID members of the same names (FIELD_ID.VORNE is 0), so inside this
        /// class a bare VORNE means the flag and not the row id.
        /// </summary>
        private static int VORNE = 1;
        private static int RECHTS = 2;
        private static int HINTEN = 4;
        private static int LINKS = 8;

        #region data field ids

        /// <summary>
        /// Row identifiers passed as the generic type argument to every Get and Set override. Each
        /// override converts it with "as FIELD_ID?" and throws NotSupportedException for any other
        /// type. Some rows also store the member name as their FieldId string, which the navigation
        /// message in comboBoxPropertyViewModel_OnButtonClick carries.
        /// </summary>
        public enum FIELD_ID
        {
            VORNE = 0,
            HINTEN = 1,
            LINKS = 2,
            RECHTS = 3,
            UBERMASSE_VORNE = 4,
            UBERMASSE_HINTEN = 5,
            UBERMASSE_LINKS = 6,
            UBERMASSE_RECHTS = 7,
            UBERMASSE_TIEFENDIFFERENZ = 8,
            UBERMASSE_HOHENVERSATZ = 9,
            KONTURVERLAUF_VORNE_KONTURVERFOLGUNG = 10,
            KONTURVERLAUF_VORNE_ECKUBERGANG = 11,
            KONTURVERLAUF_VORNE_ECKUBERGANG_RADIUS = 12,
            KONTURVERLAUF_VORNE_ECKUBERGANG_RADIUS2 = 13,
            KONTURVERLAUF_HINTEN_KONTURVERFOLGUNG = 14,
            KONTURVERLAUF_HINTEN_ECKUBERGANG = 15,
            KONTURVERLAUF_HINTEN_ECKUBERGANG_RADIUS = 16,
            MINIMALLANGE = 17,
            MAXIMALLANGE = 18,
            ARTIKELFUGE = 19,
            BAUTEILAUSPRAGUNG = 20,
            BAUTEILAUSPRAGUNG_UBERNEHMEN = 21,
            HOHE = 22,
            KIPPEN = 23,
            EINRUCKUNG_PLATTE = 24,
            STRANGPROFIL = 25,
            VERLAUF = 26,
            STUTZEN_BAUTEILAUSPRAGUNG = 27,
            STUTZEN_ARTIKELFUGE = 28,
            FREI_STUTZENLEISTEN = 29,
            LINEARE_TEILUNG = 30,
            BODENFREIHEIT = 31,
            FERTIGUNGSINF = 32,
            AUSFUHRUNG = 33,
            KONTURVERLAUF_HINTEN_ECKUBERGANG_RADIUS2 = 34,
            ARTCALC1 = 35,	
            ARTCALC2 = 36,	
            ARTCALC3 = 37,
            CPINFO = 38,
            TEXT = 39,
            PICTURE = 40,


        };

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Combo for FIELD_ID.FREI_STUTZENLEISTEN. SetComboBoxValue clears its Image after a change
        /// because GetImage picks that picture from Stz_Frei, so the old picture would no longer
        /// match.
        /// </summary>
        private ElementManagerControl.ViewModel.PropertyGridViewModelElements.ComboBoxPropertyViewModel _freiStutzenleisten = null;

        #region InteractiveControlBottom

        /// <summary>
        /// Holds the lower panel. This is an ImageControlViewModel after Lng is set, and
        /// OnFocusedItem replaces it with the corner, contour or Verlauf control when such a row
        /// gets focus.
        /// </summary>
        private BaseInteracviteControlViewModel _interactiveControlBottom = null;

        /// <summary>
        /// Interactive control for properties in property grid
        /// </summary>
        public BaseInteracviteControlViewModel InteractiveControlBottom
        {
            get { return _interactiveControlBottom; }
            // This setter notifies without comparing values, so OnFocusedItem assigning null and
            // then a new control raises two change notifications.
            set
            {
                _interactiveControlBottom = value;
                OnPropertyChanged(() => InteractiveControlBottom);
            }
        }

        #endregion

        #region InteractiveControlTop

        private BaseInteracviteControlViewModel _interactiveControlTop = null;

        /// <summary>
        /// Interactive control for properties in property grid
        /// </summary>
        public BaseInteracviteControlViewModel InteractiveControlTop
        {
            get { return _interactiveControlTop; }
            set { SetProperty<BaseInteracviteControlViewModel>(ref _interactiveControlTop, value, () => InteractiveControlTop); }
        }

        #endregion

        /// <summary>
        /// An edit made only inside one of the panels must still count as a change. The base flag
        /// is therefore ORed with the DataChanged of each panel that exists, and a null panel adds
        /// nothing.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool retval = base.GetDataChanged();

            if (_interactiveControlTop != null)
            {
                retval |= _interactiveControlTop.DataChanged;
            }

            if (_interactiveControlBottom != null)
            {
                retval |= _interactiveControlBottom.DataChanged;
            }

            return retval;
        }

        /// <summary>
        /// Clears all three flags that GetDataChanged combines. Clearing only this.DataChanged
        /// would let a panel that was edited earlier keep the combined result true.
        /// </summary>
        public void ResetChangedState()
        {
            this.DataChanged = false;

            if (_interactiveControlTop != null)
            {
                _interactiveControlTop.DataChanged = false;
            }

            if (_interactiveControlBottom != null)
            {
                _interactiveControlBottom.DataChanged = false;
            }
        }

        #region DisableIC

        /// <summary>
        /// Kept here for readers of DisableIC. The setter copies the value into the leiste control
        /// that exists at the time of assignment.
        /// </summary>
        private bool _disableIC = false;

        /// <summary>
        /// DisableIC
        /// </summary>
        public bool DisableIC
        {

            get { return _disableIC; }
            set 
            { 
                _disableIC = value;
                if (_leisteControl !=null)
                    _leisteControl.DisableIC = _disableIC;
            }
        }

        #endregion


        #region ModifyStackDictionary

        /// <summary>
        /// Backing field that the getter fills lazily from ServiceLocator. The setter also replaces
        /// the registration there, so other consumers resolving IModifyStackDictionary see the same
        /// instance.
        /// </summary>
        private IModifyStackDictionary _modifyStackDictionary = null;
        /// <summary>
        /// Property ModifyStackDictionary hält die Dictionary mit den Modify-Stack-Einträgen
        /// </summary>
        public IModifyStackDictionary ModifyStackDictionary
        {
            get
            {
                // Only a null field triggers the lookup. If nothing is registered, TryResolve
                // leaves the field null and the getter returns null.
                if (_modifyStackDictionary == null)
                {
                    // Try to find Modify-Stack-Dictionary
                    ServiceLocator.TryResolve(out _modifyStackDictionary);
                }
                return _modifyStackDictionary;
            }
            set
            {
                _modifyStackDictionary = value;
                // Removing before adding keeps only one registration. Assigning null (as
                // DestroyModifyStackDict does) therefore just unregisters the dictionary.
                ServiceLocator.Remove<IModifyStackDictionary>();
                if (_modifyStackDictionary != null)
                {
                    ServiceLocator.Add<IModifyStackDictionary>(_modifyStackDictionary);
                }
            }
        }
        #endregion

        #region Eckübergang

        /// <summary>
        /// Set by FillPropertyKonturverlaufVorne and FillPropertyKonturverlaufHinten. The
        /// corner-panel handler expands one of these two groups and collapses the other to follow
        /// the side being edited.
        /// </summary>
        private PropertyGridViewModelElements.GroupPropertyViewModel _groupKonturverlaufVorne = null;
        private PropertyGridViewModelElements.GroupPropertyViewModel _groupKonturverlaufHinten = null;

        /// <summary>
        /// Set by FillPropertyGridGrundeinstellungen. leisteControl_OnControlPropertyChanged
        /// expands this group on every event from the top panel.
        /// </summary>
        PropertyGridViewModelElements.GroupPropertyViewModel _groupLeisten = null;

        PropertyGridViewModelElements.GroupPropertyViewModel _groupStutzen = null;

        /// <summary>
        /// Resolved in Initialize. The Fill methods take their data list as a parameter instead.
        /// </summary>
        private IimosDataList _dataList = null;

        #endregion

        /// <summary>
        /// Resolved from ServiceLocator in Initialize and left null if nothing is registered.
        /// InitializeModifyStackDict, CalculationPrinciplesEnabled and the art-calc button path
        /// check it for null before use.
        /// </summary>
        protected IimosAPIInterface _imosInterface = null;

        #region Radius - Hinten - Vorne

        /// <summary>
        /// Each radius field is overwritten by whichever Fill method builds its row last:
        /// FillPropertyGridKonstruktion or one of the FillPropertyEckübergang methods.
        /// SetComboBoxValue toggles the visibility of the "2" rows through these fields.
        /// </summary>
        private PropertyGridViewModelElements.NumVarTextBoxPropertyViewModel _hintenRadius;
        private PropertyGridViewModelElements.NumVarTextBoxPropertyViewModel _hintenRadius2;

        private PropertyGridViewModelElements.NumVarTextBoxPropertyViewModel _vorneRadius;
        private PropertyGridViewModelElements.NumVarTextBoxPropertyViewModel _vorneRadius2;



        /// <summary>
        /// Set to true when the top panel changes Bauart. While it is true, SetStringValue stores
        /// side part names without calling UpdateBauart, so the Bauart chosen in the panel is not
        /// recomputed from the names. SetComboBoxValue and Initialize set it back to false.
        /// </summary>
        private bool _fromLeisteIC = false;


        /// <summary>
        /// The current corner and Verlauf panels. They are kept in fields so that OnFocusedItem can
        /// detach their handlers when another row takes focus.
        /// </summary>
        private ElementManagerControl.ViewModel.InteractiveControls.EckeLangeteileControlViewModel _eckeControl = null;
        private ElementManagerControl.ViewModel.InteractiveControls.VerlaufLangeteileControlViewModel _verlaufControl = null;
        /// <summary>
        /// Rows whose focus brings up the corner panel. The corner handler also reads entries by
        /// position: index 0 is the front Eckübergang combo and index 5 is the back one, when
        /// FillPropertyKonturverlaufVorne runs before FillPropertyKonturverlaufHinten on fresh
        /// lists.
        /// </summary>
        private IList<BasePropertyViewModel> _eckeList = null;
        /// <summary>
        /// Rows whose focus brings up the contour panel: the Übermaß offsets and the
        /// Konturverfolgung combos. Both lists are created anew in the Lng setter and disposed
        /// entry by entry in DestroyProperties.
        /// </summary>
        private IList<BasePropertyViewModel> _konturList = null;

        /// <summary>
        /// Top panel, created in the Lng setter for each new record. Its handler is detached and
        /// the panel disposed before it is replaced or before the grid is emptied.
        /// </summary>
        private ElementManagerControl.ViewModel.InteractiveControls.LeisteLangteileControlViewModel _leisteControl = null;

    

        #endregion


        #region UI-Controls

        /// <summary>
        /// OnFocusedItem compares the focused row with this reference to open the Verlauf panel.
        /// The Verlauf handler sets its SelectedItem by item index.
        /// </summary>
        private ElementManagerControl.ViewModel.PropertyGridViewModelElements.ComboBoxPropertyViewModel _verlaufCombo = null;
        private FavoriteEditableComboBoxPropertyViewModel _lineareTeilung = null;

        private NumVarTextBoxPropertyViewModel _einruckungPlatte = null;

        /// <summary>
        /// Ausführung combo of the Stützen group. updateCheckStutzen shows it only while Fugen_Stz
        /// is 1.
        /// </summary>
        private PropertyGridViewModelElements.ComboBoxPropertyViewModel _stuetzCombo = null;

        private PropertyGridViewModelElements.ComboBoxPropertyViewModel _cbKonturverfolgungVorne = null;

        private PropertyGridViewModelElements.ComboBoxPropertyViewModel _cbKonturverfolgungHinten = null;

        private PropertyGridViewModelElements.ComboBoxPropertyViewModel _cbEckuebergangvorne = null;

        private ElementManagerControl.ViewModel.PropertyGridViewModelElements.ComboBoxPropertyViewModel _cbEckueberganghinten = null;

        #endregion

        /// <summary>
        /// Drawing-name row. SetStringValue clears its Image after a new picture name is stored.
        /// </summary>
        private ElementManagerControl.ViewModel.PropertyGridViewModelElements.TextBoxWithOpenFiledialogPropertyViewModel zeichnungsname = null;

        private IimosFavoriteList _favouriteList = null;

        ILng _lng;
        private FavoriteEditableComboBoxPropertyViewModel _groupFertigungsinformation;
        private SelectedObjItemType _type;

        public IimosFavoriteList FavouriteList
        {
            get { return _favouriteList; }
            set { _favouriteList = value; }
        }

        /// <summary>
        /// Both paths come from the IMOSPATH_SYS setting in Initialize and stay empty if that
        /// setting is missing. ShowImage uses _imossyspath for the "&lt;SYS&gt;" prefix and
        /// _articlepicpath for bare file names.
        /// </summary>
        protected string _imossyspath = string.Empty;
        protected string _articlepicpath = string.Empty;

        /// <summary>
        /// Property Lng hält das bearbeitete Langteil
        /// </summary>
        public ILng Lng
        {
            get { return _lng; }
            set
            {
                // Assigning null only stores null. The lists and the panels of the previous record
                // stay as they were.
                _lng = value;

                if (_lng != null)
                {
                    // Fresh lists per record, so that OnFocusedItem matches only rows built for
                    // this record by the Fill methods that follow.
                    _eckeList = new List<BasePropertyViewModel>();

                    _konturList = new List<BasePropertyViewModel>();

                    #region Platte Leiste control

                    // The old top panel is detached and disposed before it is replaced, so its
                    // events can no longer write into the new record.
                    if (_leisteControl != null)
                    {
                        _leisteControl.OnControlPropertyChanged -= leisteControl_OnControlPropertyChanged;
                        _leisteControl.Dispose();
                    }

                    // Type is read here, so it must already hold the record's kind. A Sockel
                    // record gets a panel built with true.
                    _leisteControl = new LeisteLangteileControlViewModel(Type == SelectedObjItemType.LANGTEIL_SOCKEL);
                    _leisteControl.OnControlPropertyChanged += leisteControl_OnControlPropertyChanged;

                    InteractiveControlTop = _leisteControl;
                    // Loads the seven values from leisteControlParameters, which reads _lng. This
                    // is why the refresh can only follow the _lng assignment.
                    InteractiveControlTop.Refresh(leisteControlParameters());

                    // The bottom panel starts as an image panel. OnFocusedItem swaps it later.
                    InteractiveControlBottom = new ImageControlViewModel();

                    #endregion
                }
            }
        }

        /// <summary>
        /// Detaches and disposes the top panel before the base empties the grid, then clears both
        /// the field and the property. The extra notification tells bindings that the top panel is
        /// gone.
        /// </summary>
        public override void EmptyPropertyGrid()
        {
            if (_leisteControl != null)
            {
                _leisteControl.OnControlPropertyChanged -= leisteControl_OnControlPropertyChanged;
                _leisteControl.Dispose();
                InteractiveControlTop = _leisteControl = null;
                this.OnPropertyChanged(() => InteractiveControlTop);
            }

            base.EmptyPropertyGrid();
        }

        #region Properties LangteilGeneral

        /// <summary>
        /// Fertigungsinformation
        /// </summary>
        public FavoriteEditableComboBoxPropertyViewModel GroupFertigungsinformation
        {
            get { return _groupFertigungsinformation; }
            set { _groupFertigungsinformation = value; }
        }

        /// <summary>
        /// Typ des Langteils
        /// </summary>
        public SelectedObjItemType Type
        {
            // Must be set before Lng, because the Lng setter builds the top panel from it.
            // FillPropertyGridBauteil and GetImage also choose pictures by it.
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Platte Stutzen Bauteilauspragung 
        /// </summary>
        public FavoriteComboBoxPropertyViewModel StuzenBauteilauspragung
        {
            get { return _stuzenBauteilauspragung; }
            set { _stuzenBauteilauspragung = value; }
        }

        /// <summary>
        /// Bauteil-Ausprägung  Leisten Links 
        /// </summary>
        public FavoriteComboBoxPropertyViewModel LinksBauteilAuspragung
        {
            get { return _linksBauteilAuspragung; }
            set { _linksBauteilAuspragung = value; }
        }


        /// <summary>
        /// Bauteil-Ausprägung  Leisten Rechts 
        /// </summary>
        public FavoriteComboBoxPropertyViewModel RechtsBauteilAuspragung
        {
            get { return _rechtsBauteilAuspragung; }
            set { _rechtsBauteilAuspragung = value; }
        }

        /// <summary>
        /// Bauteil-Ausprägung  Leisten Vorne 
        /// </summary>
        public FavoriteComboBoxPropertyViewModel VorneBauteilAuspragung
        {
            get { return _vorneBauteilAuspragung; }
            set { _vorneBauteilAuspragung = value; }
        }

        /// <summary>
        /// Bauteil-Ausprägung  Leisten Hinten 
        /// </summary>
        public FavoriteComboBoxPropertyViewModel HintenBauteilAuspragung
        {
            get { return _hintenBauteilAuspragung; }
            set { _hintenBauteilAuspragung = value; }
        }

        /// <summary>
        /// Bauteil-Ausprägung  Leisten Strang 
        /// </summary>
        public FavoriteComboBoxPropertyViewModel StrangProfil
        {
            get { return _strangProfil; }
            set { _strangProfil = value; }
        }

        /// <summary>
        /// Lineare Teilung der Stützleisten
        /// </summary>
        public FavoriteEditableComboBoxPropertyViewModel LineareTeilung
        {
            get { return _lineareTeilung; }
            set { _lineareTeilung = value; }
        }

        /// <summary>
        /// Platte 
        /// </summary>
        public FavoriteComboBoxPropertyViewModel Bauteil
        {
            get { return _bauteil; }
            set { _bauteil = value; }
        }

        #endregion



        #region Groups property

        private PropertyGridViewModelElements.GroupPropertyViewModel _groupPropertyViewModelKonstruktion;
        private PropertyGridViewModelElements.GroupPropertyViewModel _groupPropertyViewModelEckeRadius;

        #endregion

        #region Bauteile

        private FavoriteComboBoxPropertyViewModel _vorneBauteilAuspragung;
        private FavoriteComboBoxPropertyViewModel _hintenBauteilAuspragung;
        private FavoriteComboBoxPropertyViewModel _linksBauteilAuspragung;
        private FavoriteComboBoxPropertyViewModel _stuzenBauteilauspragung;
        private FavoriteComboBoxPropertyViewModel _strangProfil;
        private FavoriteComboBoxPropertyViewModel _bauteil;
        private FavoriteComboBoxPropertyViewModel _rechtsBauteilAuspragung;
        #endregion

        /// <summary>
        /// Cache for GetStuetzenCheckBox, together with the data object it was built for.
        /// </summary>
        PropertyGridViewModelElements.CheckBoxPropertyViewModel _stuetzenCheckBox = null;
        private IimosData _stuetzenCheckBoxData = null;

        #endregion



        /// <summary>
        /// Method GetSubDirForType liefert das Unterverzeichnis für den Typ
        /// </summary>
        /// <returns></returns>
        protected abstract string GetSubDirForType();



        /// <summary>
        /// Constructor
        /// </summary>
        public LangteilePropertyGridViewModel()
            : base()
        {
        }

        /// <summary>
        /// The base initialization runs first, then the services are resolved. Each TryResolve
        /// leaves its field null when the service is not registered.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            ServiceLocator.TryResolve(out _imosInterface);
            ServiceLocator.TryResolve(out _dataList);
            ServiceLocator.TryResolve(out _favouriteList);

            
            IApplicationSettings setting = null;
            if (ServiceLocator.TryResolve(out setting))
            {
                var pathobj = setting.GetSetting("IMOSPATH_SYS");
                if (pathobj != null)
                {
                    // The setting value is used as it stands. For example, "D:\sys\" gives
                    // _articlepicpath "D:\sys\Info\Principles\". A value without a trailing
                    // backslash would join directly onto "Info".
                    _imossyspath = pathobj.ToString();
                    _articlepicpath = pathobj.ToString();
                    _articlepicpath += "Info\\Principles\\";
                }
            }

            _fromLeisteIC = false;
            // Must come after _imosInterface is resolved, because the modify-stack scan asks that
            // interface for the SYS and project paths.
            InitializeModifyStackDict();
        }

        protected override void Deinitialize()
        {
            // Unregisters the dictionary from ServiceLocator before the base tears down.
            DestroyModifyStackDict();

            base.Deinitialize();
        }

        /// <summary>
        /// Disposes every row held in the two focus lists and nulls its slot, so a second call
        /// skips them. The lists keep their length, with null entries, until the next Lng
        /// assignment creates new ones.
        /// </summary>
        protected override void DestroyProperties()
        {
            if (_eckeList != null)
            {
                for (int i = 0; i < _eckeList.Count; i++)
                {
                    if (_eckeList[i] != null)
                    {
                        _eckeList[i].Dispose();
                        _eckeList[i] = null;
                    }
                }
            }

            if (_konturList != null)
            {
                for (int i = 0; i < _konturList.Count; i++)
                {
                    if (_konturList[i] != null)
                    {
                        _konturList[i].Dispose();
                        _konturList[i] = null;
                    }
                }
            }

            base.DestroyProperties();
        }

        #region Modify-Stack

        /// <summary>
        /// Method setup modify dict
        /// </summary>
        private void InitializeModifyStackDict()
        {
            // Registers a new, empty dictionary through the property setter, so it is also
            // available from ServiceLocator before any keys are added.
            this.ModifyStackDictionary = new ModifyStackDictionary();

            // Everything below depends on _imosInterface. The null check is passed to
            // imosLogging.CheckBool together with an error message.
            if (imosLogging.CheckBool(_imosInterface != null, CoderE.IMOS_NATIVE_WRAPPER,
                SeverityE.ERROR, "LangteilePropertyGridViewModel.InitializeModifyStackDict(): _imosInterface == null"))
            {
                // Parse SYS
                string p;
                // The subclass subfolder is used for both the SYS and the project folder.
                string subPath = this.GetSubDirForType();
                // A negative return means the SYS setting is unavailable. In that case the SYS
                // folder is skipped and p keeps no usable value.
                if (_imosInterface.GetImosEnvSetting("SYS", out p) >= 0)
                {

                    // For example, p "D:\sys" and subPath "X" give "D:\sys\XML\MODIFY\X". Every
                    // file in that folder, whatever its extension, adds its bare name as a key
                    // with the value "1".
                    string dirPath = System.IO.Path.Combine(p, "XML\\MODIFY", subPath);
                    if (Directory.Exists(dirPath))
                    {
                        string[] fileNames =
                            Directory.GetFiles(dirPath, "*");

                        foreach (string fileName in fileNames)
                        {
                            this.ModifyStackDictionary.Add(Path.GetFileNameWithoutExtension(fileName), "1");
                        }
                    }
                }

                // Parse PROJECT
                string projectId;
                // A second pass adds the files of the current project's XML\MODIFY folder after
                // the SYS ones. This needs both a document order number and a resolvable project
                // directory.
                if (_imosInterface.GetGlobalDocAuftragsnummer(out projectId))
                {
                    // p is passed by ref and still holds the SYS result at this point. The project
                    // directory call must set it before the folder is combined.
                    if (_imosInterface.GetPathToProjectDir(ref p, projectId))
                    {
                        string dirPath = System.IO.Path.Combine(p, "XML\\MODIFY", subPath);
                        if (Directory.Exists(dirPath))
                        {
                            string[] fileNames =
                                Directory.GetFiles(dirPath, "*");

                            foreach (string fileName in fileNames)
                            {
                                this.ModifyStackDictionary.Add(Path.GetFileNameWithoutExtension(fileName), "1");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method destroy modify dict
        /// </summary>
        private void DestroyModifyStackDict()
        {
            this.ModifyStackDictionary = null;
        }

        #endregion

        /// <summary>
        /// Method FillPropertyGrid fills the property grid with data that is
        /// displayed.
        /// </summary>
        /// <param name="name"></param>
        public override void FillPropertyGrid(string name)
        {
        }

        /// <summary>
        /// Method GetMainDataBaseItem() returns a reference to the main
        /// database item for this view model
        /// </summary>
        /// <returns></returns>
        public override ImosDataBase GetMainDataBaseItem()
        {
            // No single database item backs this view model.
            return null;
        }

        /// <summary>
        /// Method GetStatus determines the status of the LangteileModel
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // Only the write-protect flag is derived here. A record with Sys set is reported as
            // DATA_WRITE_PROTECTED, and a null record gives NONE.
            ContentBaseItemViewModel.StatusFlags status = ContentBaseItemViewModel.StatusFlags.NONE;

            if ((_lng != null) && (_lng.Sys))
            {
                status |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }

            return status;
        }

        /// <summary>
        /// Method loads data from database
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public virtual ILng LoadData(string Name)
        {
            // Returns null here. Subclasses override it to load a record by name.
            return null;
        }

        /// <summary>
        /// Resolves a drawing name to a file and loads it. A leading "&lt;SYS&gt;" becomes the
        /// system path, and double backslashes are collapsed; a leading pair, as in a network path,
        /// is kept. A name with no backslash is looked up under Info\Principles, so "a.png" becomes
        /// _articlepicpath + "a.png". The result is null for an empty name, a missing file or a load
        /// error; errors are only logged.
        /// </summary>
        public BitmapImage ShowImage(string pic)
        {
            BitmapImage img = null;

            try
            {
                if (!string.IsNullOrWhiteSpace(pic))
                {
                    // Replacement happens only when the name starts with the marker. For example,
                    // "<SYS>Info\x.png" with _imossyspath "D:\sys\" becomes "D:\sys\Info\x.png".
                    if (pic.StartsWith("<SYS>"))
                    {
                        pic = pic.Replace("<SYS>", _imossyspath);
                    }
                    // The leading pair must be detected before every double backslash is
                    // collapsed, because collapsing would also shorten it. It is restored
                    // afterwards.
                    bool isNetworkPath = pic.StartsWith("\\\\");
                    pic = pic.Replace("\\\\", "\\");
                    if (isNetworkPath)
                    {
                        pic = "\\" + pic;
                    }
                    string fpath = string.Empty;
                    if (pic.Contains("\\"))
                    {
                        fpath = pic;
                    }
                    else
                    {
                        fpath = _articlepicpath + pic;
                    }

                    // A missing file leaves img null, and the bottom panel keeps its previous
                    // picture.
                    if (File.Exists(fpath))
                    {
                        img = new BitmapImage();
                        img.BeginInit();
                        // OnLoad reads the whole file during EndInit, so no file handle stays open
                        // afterwards.
                        img.CacheOption = BitmapCacheOption.OnLoad;
                        img.CreateOptions = BitmapCreateOptions.DelayCreation;
                        img.UriSource = new Uri(fpath);
                        img.EndInit();

                        // The picture is pushed into the bottom panel only while that panel is an
                        // image panel. The returned image also serves GetImage for the PICTURE
                        // row.
                        if (_interactiveControlBottom is ImageControlViewModel)
                        {
                            (_interactiveControlBottom as ImageControlViewModel).Image = img;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.IMOSELEMENT_MANAGER, SeverityE.ERROR, "LabellingPropertyGridViewModel-> ShowImage Error:" + ex.ToString());
            }

            return img;
        }

        /// <summary>
        /// Chooses the bottom panel from the focused row. Corner rows are tested first, then
        /// contour rows, then the Verlauf combo. Any other row shows its own image, but only when a
        /// bottom panel exists. The cast assumes the argument is a PropertyItemFocusedMessage.
        /// </summary>
        protected override void OnFocusedItem(object selected)
        {
            WPFFramework.Services.Message.PropertyItemFocusedMessage msg = selected as WPFFramework.Services.Message.PropertyItemFocusedMessage;
            ImageSource src = msg.FocusedItem.Image;

            // Focusing any corner row, including the groups themselves, builds a new corner panel,
            // attaches its handler and loads it with eckeControlParameters. It also detaches the
            // Verlauf handler so a hidden Verlauf panel cannot move the Verlauf combo.
            if (_eckeList != null && _eckeList.IndexOf(msg.FocusedItem) >= 0)
            {
                InteractiveControlBottom = null;
                _eckeControl = new EckeLangeteileControlViewModel();

                _eckeControl.OnControlPropertyChanged += _eckeControl_OnControlPropertyChanged;

                InteractiveControlBottom = _eckeControl;
                InteractiveControlBottom.Refresh(eckeControlParameters());

                if (_verlaufControl != null)
                {
                    _verlaufControl.OnControlPropertyChanged -= _verlaufControl_OnControlPropertyChanged;
                }
            }

            else if (_konturList != null && _konturList.IndexOf(msg.FocusedItem) >= 0)
            {
                InteractiveControlBottom = null;
                InteractiveControlBottom = new KonturLangteileControlViewModel();
                InteractiveControlBottom.Refresh(konturControlParameters());

                if (_eckeControl != null)
                {
                    _eckeControl.OnControlPropertyChanged -= _eckeControl_OnControlPropertyChanged;
                }

                if (_verlaufControl != null)
                {
                    _verlaufControl.OnControlPropertyChanged -= _verlaufControl_OnControlPropertyChanged;
                }
            }
            else if (_verlaufCombo == msg.FocusedItem)
            {
                InteractiveControlBottom = null;
                _verlaufControl = new VerlaufLangeteileControlViewModel(_lng.Pk_Verlauf);

                _verlaufControl.OnControlPropertyChanged += _verlaufControl_OnControlPropertyChanged;

                InteractiveControlBottom = _verlaufControl;
                InteractiveControlBottom.Refresh(new InteractiveControlProperty()
                {
                    Key = "VERLAUF",
                    Value = _lng.Pk_Verlauf
                });


                if (_eckeControl != null)
                {
                    _eckeControl.OnControlPropertyChanged -= _eckeControl_OnControlPropertyChanged;
                }
            }
            else if (InteractiveControlBottom != null)
            {
                InteractiveControlBottom = new ImageControlViewModel();
                InteractiveControlBottom.Refresh(new InteractiveControlProperty() { Key = "IMAGE", Value = src });

                if (_eckeControl != null)
                {
                    _eckeControl.OnControlPropertyChanged -= _eckeControl_OnControlPropertyChanged;
                }

                if (_verlaufControl != null)
                {
                    _verlaufControl.OnControlPropertyChanged -= _verlaufControl_OnControlPropertyChanged;
                }
            }

            // The top panel is refreshed on every focus change, so edits made through grid rows
            // (side names, Kms_Stz) show up there.
            if (InteractiveControlTop != null && InteractiveControlTop is LeisteLangteileControlViewModel)
            {
                InteractiveControlTop.Refresh(leisteControlParameters());
            }
        }


        /// <summary>
        /// Maps the panel's choice back to the grid. The value is used as an item index, so a value
        /// of 2 selects Items[2], the third entry. This assumes the combo lists Verlauf values in
        /// index order.
        /// </summary>
        void _verlaufControl_OnControlPropertyChanged(params InteractiveControlProperty[] list)
        {
            if (list[0].Key == "VERLAUF")
            {
                _verlaufCombo.SelectedItem = _verlaufCombo.Items[Convert.ToInt32(list[0].Value)];
            }

        }


        /// <summary>
        /// Writes the panel's corner choice into the matching Eckübergang combo, read by position
        /// as laid out in eckeControlParameters (WINKEL_V at 0, WINKEL_H at 3). The value is
        /// 1-based, so a WINKEL_H of 2 selects Items[1] of _eckeList[5]. The edited side's group is
        /// expanded and the other collapsed.
        /// </summary>
        private void _eckeControl_OnControlPropertyChanged(params InteractiveControlProperty[] list)
        {
            // Hinten "else" Vorne "if"
            if (_eckeControl.Hinten == true)
            {
                if (list[3].Key == "WINKEL_H") // index 3
                {

                    ComboBoxPropertyViewModel combo = (ComboBoxPropertyViewModel)_eckeList[5];
                    combo.SelectedItem = combo.Items[Convert.ToInt32(list[3].Value) - 1];

                    _groupKonturverlaufVorne.IsExpanded = false;
                    _groupKonturverlaufHinten.IsExpanded = true;

                }
            }
            else
            {
                if (list[0].Key == "WINKEL_V")
                {
                    ComboBoxPropertyViewModel combo = (ComboBoxPropertyViewModel)_eckeList[0];
                    combo.SelectedItem = combo.Items[Convert.ToInt32(list[0].Value) - 1];

                    _groupKonturverlaufVorne.IsExpanded = true;
                    _groupKonturverlaufHinten.IsExpanded = false;
                }
            }
        }


        /// <summary>
        /// Applies the top panel's values to the record in list order. The local fromIc becomes
        /// true only when BAUART or STUTZEN actually changed earlier in the same list. SIDE entries
        /// act only after that, so a SIDE entry placed before BAUART is ignored.
        /// </summary>
        void leisteControl_OnControlPropertyChanged(params InteractiveControlProperty[] list)
        {
            bool fromIc = false;
            _groupLeisten.IsExpanded = true;


            foreach (InteractiveControlProperty prop in list)
            {
                switch (prop.Key)
                {
                    // The Uberg values are stored as ints without further checks. A value that
                    // Convert.ToInt32 cannot convert throws here.
                    case "UBERG_HILI":
                        {
                            _lng.Uberg_Hili = Convert.ToInt32(prop.Value);
                            break;
                        }
                    case "UBERG_VOLI":
                        {
                            _lng.Uberg_Voli = Convert.ToInt32(prop.Value);
                            break;
                        }
                    case "UBERG_HIRE":
                        {
                            _lng.Uberg_Hire = Convert.ToInt32(prop.Value);
                            break;
                        }
                    case "UBERG_VORE":
                        {
                            _lng.Uberg_Vore = Convert.ToInt32(prop.Value);
                            break;
                        }
                    case "UBERG_KONT":
                        {
                            _lng.Uberg_Kont = Convert.ToInt32(prop.Value);
                            break;
                        }
                    case "BAUART":

                        // Only a real change counts. For example, Bauart 15 replaced by 13 clears
                        // RECHTS and sets both fromIc and _fromLeisteIC, so later side-name writes
                        // do not rebuild Bauart.
                        int oldBauart = _lng.Bauart;
                        _lng.Bauart = Convert.ToInt32(prop.Value);
                        if (oldBauart != _lng.Bauart)
                        {
                            fromIc = true;

                            #region Update masks for CheckBox's

                            _fromLeisteIC = true;

                            #endregion
                        }


                        break;
                    case "STUTZEN":
                        {
                            // Only Sockel records react. The old state is 0 when Kms_Stz is empty
                            // and 1 otherwise. A change to 1 selects "STANDARD" in the Stützen
                            // part combo, and a change to 0 selects the empty name.
                            if (Type == SelectedObjItemType.LANGTEIL_SOCKEL)
                            {

                                int stzenLngOld = (String.IsNullOrEmpty(_lng.Kms_Stz) ? 0 : 1);
                                int stzenLng = Convert.ToInt32(prop.Value);

                                if (stzenLng != stzenLngOld)
                                {
                                    fromIc = true;
                                    if (stzenLng == 1)
                                    {
                                        _stuzenBauteilauspragung.SelectItemByName("STANDARD");
                                    }
                                    else
                                    {
                                        _stuzenBauteilauspragung.SelectItemByName("");
                                    }
                                }
                            }
                            break;
                        }
                    case "SIDE":
                        {
                            if (fromIc)
                            {

                                // The value names one side, and its bit is tested in the Bauart
                                // already updated above. With Bauart 13, "VORNE", "HINTEN" and
                                // "LINKS" select "STANDARD", while "RECHTS" selects the empty
                                // name.
                                String val = prop.Value.ToString();

                                switch (val)
                                {
                                    case "VORNE":
                                        {
                                            if (mask(VORNE))
                                            {

                                                _vorneBauteilAuspragung.SelectItemByName("STANDARD");

                                            }
                                            else
                                            {
                                                _vorneBauteilAuspragung.SelectItemByName("");
                                            }
                                            break;
                                        }
                                    case "HINTEN":
                                        {
                                            if (mask(HINTEN))
                                            {

                                                _hintenBauteilAuspragung.SelectItemByName("STANDARD");

                                            }
                                            else
                                            {
                                                _hintenBauteilAuspragung.SelectItemByName("");
                                            }
                                            break;
                                        }
                                    case "LINKS":
                                        {
                                            if (mask(LINKS))
                                            {

                                                _linksBauteilAuspragung.SelectItemByName("STANDARD");

                                            }
                                            else
                                            {
                                                _linksBauteilAuspragung.SelectItemByName("");
                                            }
                                            break;
                                        }
                                    case "RECHTS":
                                        {
                                            if (mask(RECHTS))
                                            {

                                                _rechtsBauteilAuspragung.SelectItemByName("STANDARD");

                                            }
                                            else
                                            {
                                                _rechtsBauteilAuspragung.SelectItemByName("");
                                            }
                                            break;
                                        }
                                }
                                break;
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Builds the seven values the top panel shows, always in the same order. The handler
        /// matches them by key, not position. STUTZEN is 1 when Kms_Stz holds a name and 0 when it
        /// is empty.
        /// </summary>
        private InteractiveControlProperty[] leisteControlParameters()
        {
            InteractiveControlProperty[] parameters = new InteractiveControlProperty[7];
            for (int i = 0; i < parameters.Length; i++) parameters[i] = new InteractiveControlProperty();

            parameters[0].Key = "UBERG_VOLI";
            parameters[0].Value = _lng.Uberg_Voli;

            parameters[1].Key = "UBERG_HILI";
            parameters[1].Value = _lng.Uberg_Hili;

            parameters[2].Key = "UBERG_HIRE";
            parameters[2].Value = _lng.Uberg_Hire;

            parameters[3].Key = "UBERG_VORE";
            parameters[3].Value = _lng.Uberg_Vore;

            parameters[4].Key = "UBERG_KONT";
            parameters[4].Value = _lng.Uberg_Kont;

            parameters[5].Key = "BAUART";
            parameters[5].Value = _lng.Bauart;

            parameters[6].Key = "STUTZEN";
            parameters[6].Value = (String.IsNullOrEmpty(_lng.Kms_Stz) ? 0 : 1);

            return parameters;
        }

        /// <summary>
        /// The order matters: the corner handler reads WINKEL_V at index 0 and WINKEL_H at index 3
        /// by position.
        /// </summary>
        private InteractiveControlProperty[] eckeControlParameters()
        {
            InteractiveControlProperty[] parameters = new InteractiveControlProperty[6];
            for (int i = 0; i < parameters.Length; i++) parameters[i] = new InteractiveControlProperty();

            parameters[0].Key = "WINKEL_V";
            parameters[0].Value = _lng.Winkel_V;

            parameters[1].Key = "DIA_UBST_V";
            parameters[1].Value = _lng.Dia_Ubst_V;

            parameters[2].Key = "DIA_UBS_VY";
            parameters[2].Value = _lng.Dia_Ubs_Vy;

            parameters[3].Key = "WINKEL_H";
            parameters[3].Value = _lng.Winkel_H;

            parameters[4].Key = "DIA_UBST_H";
            parameters[4].Value = _lng.Dia_Ubst_H;

            parameters[5].Key = "DIA_UBS_HY";
            parameters[5].Value = _lng.Dia_Ubs_Hy;

            return parameters;
        }

        private InteractiveControlProperty[] konturControlParameters()
        {
            InteractiveControlProperty[] parameters = new InteractiveControlProperty[7];
            for (int i = 0; i < parameters.Length; i++) parameters[i] = new InteractiveControlProperty();

            // Each offset comes from its formula string when one is set and from the stored number
            // otherwise, and is then negated. For example, an empty SEinr_Vo with Einruck_Vo -5
            // gives 5. The return value of GetFormulaValue is not checked.
            parameters[0].Key = "EINRUCK_VO";
            if (!String.IsNullOrEmpty(_lng.SEinr_Vo))
            {
                double o;
                _imosInterface.GetFormulaValue(out o, _lng.SEinr_Vo);
                parameters[0].Value = -o;
            }
            else
            {
                parameters[0].Value = -_lng.Einruck_Vo;
            }

            parameters[1].Key = "EINRUCK_HI";
            if (!String.IsNullOrEmpty(_lng.SEinr_Hi))
            {
                double o;
                _imosInterface.GetFormulaValue(out o, _lng.SEinr_Hi);
                parameters[1].Value = -o;
            }

            else
            {
                parameters[1].Value = -_lng.Einruck_Hi;
            }

            parameters[2].Key = "EINRUCK_LI";
            if (!String.IsNullOrEmpty(_lng.SEinr_Li))
            {
                double o;
                _imosInterface.GetFormulaValue(out o, _lng.SEinr_Li);
                parameters[2].Value = -o;
            }

            else
            {
                parameters[2].Value = -_lng.Einruck_Li;
            }

            parameters[3].Key = "EINRUCK_RE";
            if (!String.IsNullOrEmpty(_lng.SEinr_Re))
            {
                double o;
                _imosInterface.GetFormulaValue(out o, _lng.SEinr_Re);
                parameters[3].Value = -o;
            }

            else
            {
                parameters[3].Value = -_lng.Einruck_Re;
            }

            parameters[4].Key = "EINR_ECK";
            if (!String.IsNullOrEmpty(_lng.SEinr_Eck))
            {
                double o;
                _imosInterface.GetFormulaValue(out o, _lng.SEinr_Eck);
                parameters[4].Value = -o;

            }

            else
            {
                parameters[4].Value = -_lng.Einr_Eck;
            }

            // The two contour modes are passed unchanged.
            parameters[5].Key = "HINT_GLATT";
            parameters[5].Value = _lng.Hint_Glatt;

            parameters[6].Key = "VORN_GLATT";
            parameters[6].Value = _lng.Vorn_Glatt;

            return parameters;
        }

        #region Funktionen


        /// <summary>
        /// Method FillPropertyGrid for property "Grundeinstellungen"
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public virtual PropertyGridViewModelElements.GroupPropertyViewModel FillPropertyGridGrundeinstellungen(IimosData field)
        {
            // Stored in _groupLeisten so that events from the top panel can expand it. A null
            // field yields an empty group.
            _groupLeisten = new PropertyGridViewModelElements.GroupPropertyViewModel();
            _groupLeisten.Label = this.Translate(19713, "Grundeinstellungen");
            _groupLeisten.Image =
                ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS);

            if (field != null)
            {
                _bauteil = CreateFavoriteEditableComboBox(19798, "Bauteilausprägung Platte", FIELD_ID.BAUTEILAUSPRAGUNG, field, FavoriteListType.PART);
                // The FieldId string travels in the navigation message sent when the combo's
                // button is clicked.
                _bauteil.FieldId = FIELD_ID.BAUTEILAUSPRAGUNG.ToString();
                _groupLeisten.Properties.Add(_bauteil);
                _groupLeisten.Properties.Add(CreateCheckBox(9278, "Einstellungen aus Bauteilausprägung übernehmen", FIELD_ID.BAUTEILAUSPRAGUNG_UBERNEHMEN, field));

                // These rows bind to _lng rather than to field, so Lng must already be set.
                _groupFertigungsinformation = CreateFavoriteEditableComboBox(7190, "Fertigungsinformation", FIELD_ID.CPINFO, _lng, FavoriteListType.FERTIGUNGS_INFORMATIONEN);
                _groupFertigungsinformation.FieldId = FIELD_ID.CPINFO.ToString();
                _groupLeisten.Properties.Add(_groupFertigungsinformation);
                _groupLeisten.Properties.Add(CreateCommentTextBox(1220, "Beschreibung", FIELD_ID.TEXT, _lng));
                zeichnungsname = CreateTextBoxWithOpenFiledialog(5737, "Zeichnung", FIELD_ID.PICTURE, _lng);
                // Matches how pictures are resolved: SetStringValue keeps only the file name, and
                // ShowImage looks a bare name up under Info\Principles.
                zeichnungsname.InitialDir = "<SYS>\\Info\\Principles\\";
                _groupLeisten.Properties.Add(zeichnungsname);
                _groupLeisten.Properties.Add(new EmptyPropertyViewModel());
            }

            return _groupLeisten;
        }


        /// <summary>
        /// Method FillPropertyGridKonstruktion
        /// </summary>
        /// <param name="field"></param>
        /// <param name="dataList"></param>
        /// <returns></returns>
        public virtual PropertyGridViewModelElements.GroupPropertyViewModel FillPropertyGridKonstruktion(IimosData field, IimosDataList dataList)
        {
            // Builds the combined construction group: lengths, offsets, contour modes, corner
            // transitions, side parts, strip settings and the extruded profile. Offsets and
            // Konturverfolgung combos join _konturList. The corner combos and radius rows built
            // here join no list, so focusing them shows their image rather than the corner panel.
            PropertyGridViewModelElements.GroupPropertyViewModel property = new PropertyGridViewModelElements.GroupPropertyViewModel();
            property.Label = this.Translate(9288, "Konstruktion");
            property.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION);

            if (field != null)
            {
                property.Properties.Add(this.CreateNumVarTextBox(9280, "Minimallänge", FIELD_ID.MINIMALLANGE, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH));

                property.Properties.Add(this.CreateNumVarTextBox(9281, "Maximallänge", FIELD_ID.MAXIMALLANGE, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH));

                property.Properties.Add(new EmptyPropertyViewModel());


                var overVor = this.CreateNumVarTextBox(19793, "Übermaß vorne", FIELD_ID.UBERMASSE_VORNE, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH);

                property.Properties.Add(overVor);


                var overHin = this.CreateNumVarTextBox(19794, "Übermaß hinten", FIELD_ID.UBERMASSE_HINTEN, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH);

                property.Properties.Add(overHin);


                var overLinks = this.CreateNumVarTextBox(19795, "Übermaß links", FIELD_ID.UBERMASSE_LINKS, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH);

                property.Properties.Add(overLinks);


                var overRechts = this.CreateNumVarTextBox(19796, "Übermaß rechts", FIELD_ID.UBERMASSE_RECHTS, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH);

                property.Properties.Add(overRechts);

                var overTiefenversatz = this.CreateNumVarTextBox(19797, "Übermaß seitlich bei Tiefenversatz", FIELD_ID.UBERMASSE_TIEFENDIFFERENZ, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH);

                property.Properties.Add(overTiefenversatz);

                property.Properties.Add(this.CreateNumVarTextBox(9009, "Höhenversatz", FIELD_ID.UBERMASSE_HOHENVERSATZ, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH));

                property.Properties.Add(new EmptyPropertyViewModel());

                // The Höhenversatz row stays out of _konturList, so focusing it shows its image.
                if (_konturList != null)
                {
                    _konturList.Add(overVor);
                    _konturList.Add(overHin);
                    _konturList.Add(overLinks);
                    _konturList.Add(overRechts);
                    _konturList.Add(overTiefenversatz);
                }

                property.Properties.Add(this.CreateCheckBox(9282, "Trennen in Artikelfuge", FIELD_ID.ARTIKELFUGE, field));
                property.Properties.Add(new EmptyPropertyViewModel());


                // Konturverlauf vorne /////////////////////////////////////////////////////////////////
                // Konturverfolgung + Eckenübergang
                ObservableCollection<DataListElement> kvVorneList = dataList.GetList(IMOSDATALIST_TYPE.VORNGLATT_LANGTEIL);

                _cbKonturverfolgungVorne = CreateComboBox(19803, "Konturverfolgung vorne", FIELD_ID.KONTURVERLAUF_VORNE_KONTURVERFOLGUNG, field, kvVorneList);
                property.Properties.Add(_cbKonturverfolgungVorne);
                if (_konturList != null)
                {
                    _konturList.Add(_cbKonturverfolgungVorne);
                }

                ObservableCollection<DataListElement> eckeVorneList = dataList.GetList(IMOSDATALIST_TYPE.WINKELUEBERGANGVORN_LANGTEIL);

                _cbEckuebergangvorne = CreateComboBox(19804, "Eckübergang vorne", FIELD_ID.KONTURVERLAUF_VORNE_ECKUBERGANG, field, eckeVorneList);
                property.Properties.Add(_cbEckuebergangvorne);

                _vorneRadius = CreateNumVarTextBox(19805, "Fase / Radius vorne", FIELD_ID.KONTURVERLAUF_VORNE_ECKUBERGANG_RADIUS, field, NumBasePropertyViewModel.CONV_TYPE.LENGTH);
                property.Properties.Add(_vorneRadius);

                _vorneRadius2 = CreateNumVarTextBox(19806, "Fase 2 vorne", FIELD_ID.KONTURVERLAUF_VORNE_ECKUBERGANG_RADIUS2, field, NumBasePropertyViewModel.CONV_TYPE.LENGTH);
                property.Properties.Add(_vorneRadius2);

                // Requires field to be an ILng; any other IimosData throws InvalidCastException
                // here.
                ILng l = (ILng)field;
                // Fase 2 is shown only while Winkel_V is 2. SetComboBoxValue applies the same rule
                // when the corner choice changes.
                if (l.Winkel_V != 2)
                    _vorneRadius2.IsVisible = false;

                property.Properties.Add(new EmptyPropertyViewModel());




                // Konturverlauf hinten /////////////////////////////////////////////////////////////////
                // Konturverfolgung + Eckenübergang
                ObservableCollection<DataListElement> kvHintenList = dataList.GetList(IMOSDATALIST_TYPE.HINTENGLATT_LANGTEIL);

                _cbKonturverfolgungHinten = CreateComboBox(19807, "Konturverfolgung hinten", FIELD_ID.KONTURVERLAUF_HINTEN_KONTURVERFOLGUNG, field, kvHintenList);
                property.Properties.Add(_cbKonturverfolgungHinten);
                if (_konturList != null)
                {
                    _konturList.Add(_cbKonturverfolgungHinten);
                }

                ObservableCollection<DataListElement> eckeHintenList = dataList.GetList(IMOSDATALIST_TYPE.WINKELUEBERGANGHINTEN_LANGTEIL);

                _cbEckueberganghinten = CreateComboBox(19808, "Eckübergang hinten", FIELD_ID.KONTURVERLAUF_HINTEN_ECKUBERGANG, field, eckeHintenList);
                property.Properties.Add(_cbEckueberganghinten);

                _hintenRadius = CreateNumVarTextBox(19809, "Fase / Radius hinten", FIELD_ID.KONTURVERLAUF_HINTEN_ECKUBERGANG_RADIUS, field, NumBasePropertyViewModel.CONV_TYPE.LENGTH);
                property.Properties.Add(_hintenRadius);

                _hintenRadius2 = CreateNumVarTextBox(19810, "Fase 2 hinten", FIELD_ID.KONTURVERLAUF_HINTEN_ECKUBERGANG_RADIUS2, field, NumBasePropertyViewModel.CONV_TYPE.LENGTH);
                property.Properties.Add(_hintenRadius2);

                if (l.Winkel_H != 2)
                    _hintenRadius2.IsVisible = false;

                property.Properties.Add(new EmptyPropertyViewModel());

                _vorneBauteilAuspragung = CreateFavoriteEditableComboBox(19799, "Leiste vorne", FIELD_ID.VORNE, field, FavoriteListType.PART);
                property.Properties.Add(_vorneBauteilAuspragung);

                _hintenBauteilAuspragung = CreateFavoriteEditableComboBox(19800, "Leiste hinten", FIELD_ID.HINTEN, field, FavoriteListType.PART);
                property.Properties.Add(_hintenBauteilAuspragung);

                _linksBauteilAuspragung = CreateFavoriteEditableComboBox(19801, "Leiste links", FIELD_ID.LINKS, field, FavoriteListType.PART);
                property.Properties.Add(_linksBauteilAuspragung);

                _rechtsBauteilAuspragung = CreateFavoriteEditableComboBox(19802, "Leiste rechts", FIELD_ID.RECHTS, field, FavoriteListType.PART);
                property.Properties.Add(_rechtsBauteilAuspragung);

                property.Properties.Add(new EmptyPropertyViewModel());

                property.Properties.Add(this.CreateNumVarTextBox(19811, "Höhe der Leiste", FIELD_ID.HOHE, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH));

                _einruckungPlatte = CreateNumVarTextBox(19812, "Horizontale Einrückung der Leiste", FIELD_ID.EINRUCKUNG_PLATTE, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH);
                property.Properties.Add(_einruckungPlatte);

                property.Properties.Add(this.CreateCheckBox(19813, "Leiste kippen", FIELD_ID.KIPPEN, field));

                // Must follow the creation of _einruckungPlatte, because updateEinruckungPlatte
                // sets its visibility.
                updateEinruckungPlatte();

                property.Properties.Add(new EmptyPropertyViewModel());

                new ExtruparCollection(_sqlConnect).GetNameList();
                ObservableCollection<DataListElement> PkPrinzip = dataList.GetList(IMOSDATALIST_TYPE.KRANZPROFILVERLAUF_LANGTEIL);

                _strangProfil = CreateFavoriteEditableComboBox(11604, "Strangprofil", FIELD_ID.STRANGPROFIL, field, FavoriteListType.PROFIL_STRANG);
                property.Properties.Add(_strangProfil);
                // Stored so that OnFocusedItem opens the Verlauf panel when this combo gets focus.
                _verlaufCombo = CreateComboBox(19814, "Verlauf des Strangprofils", FIELD_ID.VERLAUF, field, PkPrinzip);
                property.Properties.Add(_verlaufCombo);
                property.Properties.Add(new EmptyPropertyViewModel());

            }

            return property;
        }

        /// <summary>
        /// Method FillPropertyGridÜbermaße
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public virtual PropertyGridViewModelElements.GroupPropertyViewModel FillPropertyGridÜbermaße(IimosData field)
        {
            // Offsets group used instead of the offsets part of FillPropertyGridKonstruktion. The
            // five offset rows join _konturList, but Höhenversatz does not.
            PropertyGridViewModelElements.GroupPropertyViewModel property = new PropertyGridViewModelElements.GroupPropertyViewModel();
            property.Label = this.Translate(5499, "Übermaße");
            property.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

            if (field != null)
            {
                var Vorne = this.CreateNumVarTextBox(9262, "Vorne", FIELD_ID.UBERMASSE_VORNE, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH);
                var Hinten = this.CreateNumVarTextBox(9264, "Hinten", FIELD_ID.UBERMASSE_HINTEN, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH);
                var Links = this.CreateNumVarTextBox(9265, "Links", FIELD_ID.UBERMASSE_LINKS, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH);
                var Rechts = this.CreateNumVarTextBox(9263, "Rechts", FIELD_ID.UBERMASSE_RECHTS, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH);
                var Tiefenverstz = this.CreateNumVarTextBox(9308, "Seitlich bei Tiefendifferenz", FIELD_ID.UBERMASSE_TIEFENDIFFERENZ, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH);

                property.Properties.Add(Vorne);
                property.Properties.Add(Hinten);
                property.Properties.Add(Links);
                property.Properties.Add(Rechts);
                property.Properties.Add(Tiefenverstz);

                property.Properties.Add(this.CreateNumVarTextBox(9009, "Höhenversatz", FIELD_ID.UBERMASSE_HOHENVERSATZ, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH));

                if (_konturList != null)
                {
                    _konturList.Add(Vorne);
                    _konturList.Add(Hinten);
                    _konturList.Add(Links);
                    _konturList.Add(Rechts);
                    _konturList.Add(Tiefenverstz);
                }
            }

            return property;
        }

        /// <summary>
        /// Method FillPropertyKonturverlaufVorne
        /// </summary>
        /// <param name="field"></param>
        /// <param name="dataList"></param>
        /// <returns></returns>
        public virtual PropertyGridViewModelElements.GroupPropertyViewModel FillPropertyKonturverlaufVorne(IimosData field, IimosDataList dataList)
        {
            // Stored for the corner handler's expand and collapse. Inside, the nested corner group
            // adds its four entries to _eckeList before this group adds itself, which puts the
            // group at index 4 after them.
            _groupKonturverlaufVorne = new PropertyGridViewModelElements.GroupPropertyViewModel();
            _groupKonturverlaufVorne.Label = this.Translate(11602, "Konturverlauf vorne");
            _groupKonturverlaufVorne.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

            if (field != null)
            {
                // Konturverfolgung + Eckenübergang
                ObservableCollection<DataListElement> konturverlaufListe = dataList.GetList(IMOSDATALIST_TYPE.VORNGLATT_LANGTEIL);

                // Replaces any _cbKonturverfolgungVorne built by FillPropertyGridKonstruktion.
                // SetComboBoxValue clears the image of the latest one.
                _cbKonturverfolgungVorne = CreateComboBox(11601, "Konturverfolgung", FIELD_ID.KONTURVERLAUF_VORNE_KONTURVERFOLGUNG, field, konturverlaufListe);
                _groupKonturverlaufVorne.Properties.Add(_cbKonturverfolgungVorne);

                if (_konturList != null)
                {
                    _konturList.Add(_cbKonturverfolgungVorne);
                }

                _groupKonturverlaufVorne.Properties.Add(this.FillPropertyEckübergangVorne(field, dataList));


                if (_eckeList != null)
                {
                    _eckeList.Add(_groupKonturverlaufVorne);
                }
            }

            return _groupKonturverlaufVorne;
        }

        // 9236-Eckübergang

        /// <summary>
        /// Method FillPropertyEckübergangVorne
        /// </summary>
        /// <param name="field"></param>
        /// <param name="dataList"></param>
        /// <returns></returns>
        public virtual PropertyGridViewModelElements.GroupPropertyViewModel FillPropertyEckübergangVorne(IimosData field, IimosDataList dataList)
        {
            // On fresh lists this adds the combo, the radius, Fase 2 and the group at indices 0 to
            // 3. The corner handler relies on the combo being at index 0.
            PropertyGridViewModelElements.GroupPropertyViewModel property = new PropertyGridViewModelElements.GroupPropertyViewModel();
            property.Label = this.Translate(9236, "Eckübergang");
            property.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

            if (field != null)
            {
                ObservableCollection<DataListElement> eckübergangListe = dataList.GetList(IMOSDATALIST_TYPE.WINKELUEBERGANGVORN_LANGTEIL);

                PropertyGridViewModelElements.ComboBoxPropertyViewModel eckeVorne = this.CreateComboBox(9236, "Eckübergang", FIELD_ID.KONTURVERLAUF_VORNE_ECKUBERGANG, field, eckübergangListe);
                property.Properties.Add(eckeVorne);

                _vorneRadius = CreateNumVarTextBox(6827, "Fase/Radius", FIELD_ID.KONTURVERLAUF_VORNE_ECKUBERGANG_RADIUS, field, NumBasePropertyViewModel.CONV_TYPE.LENGTH);
                property.Properties.Add(_vorneRadius);

                _vorneRadius2 = CreateNumVarTextBox(6828, "Fase 2", FIELD_ID.KONTURVERLAUF_VORNE_ECKUBERGANG_RADIUS2, field, NumBasePropertyViewModel.CONV_TYPE.LENGTH);
                property.Properties.Add(_vorneRadius2);

                // Same rule as in FillPropertyGridKonstruktion: Fase 2 is visible only for
                // Winkel_V 2.
                if (((ILng)field).Winkel_V != 2)
                    _vorneRadius2.IsVisible = false;

                if (_eckeList != null)
                {
                    _eckeList.Add(eckeVorne);
                    _eckeList.Add(_vorneRadius);
                    _eckeList.Add(_vorneRadius2);
                    _eckeList.Add(property);
                }
            }

            return property;
        }

        public virtual PropertyGridViewModelElements.GroupPropertyViewModel FillPropertyKonturverlaufHinten(IimosData field, IimosDataList dataList)
        {
            // Back-side counterpart of FillPropertyKonturverlaufVorne. When it runs after the
            // front group, its nested entries occupy indices 5 to 8 and the group itself index 9.
            _groupKonturverlaufHinten = new PropertyGridViewModelElements.GroupPropertyViewModel();
            _groupKonturverlaufHinten.Label = this.Translate(11603, "Konturverlauf hinten");
            _groupKonturverlaufHinten.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

            if (field != null)
            {
                // Konturverfolgung + Eckenübergang
                ObservableCollection<DataListElement> konturverlaufListe = dataList.GetList(IMOSDATALIST_TYPE.HINTENGLATT_LANGTEIL);

                // This combo is kept only in a local variable and in _konturList.
                // _cbKonturverfolgungHinten keeps whatever reference it had before.
                PropertyGridViewModelElements.ComboBoxPropertyViewModel cbKonturverfolgung = CreateComboBox(11601, "Konturverfolgung", FIELD_ID.KONTURVERLAUF_HINTEN_KONTURVERFOLGUNG, field, konturverlaufListe);
                _groupKonturverlaufHinten.Properties.Add(cbKonturverfolgung);

                if (_konturList != null)
                {
                    _konturList.Add(cbKonturverfolgung);
                }

                _groupKonturverlaufHinten.Properties.Add(this.FillPropertyEckübergangHinten(field, dataList));


                if (_eckeList != null)
                {
                    _eckeList.Add(_groupKonturverlaufHinten);
                }
            }

            return _groupKonturverlaufHinten;
        }

        // 9236-Eckübergang

        public virtual PropertyGridViewModelElements.GroupPropertyViewModel FillPropertyEckübergangHinten(IimosData field, IimosDataList dataList)
        {
            // The back Eckübergang combo is added first, so it lands at index 5 of _eckeList when
            // the front group was filled before it.
            PropertyGridViewModelElements.GroupPropertyViewModel property = new PropertyGridViewModelElements.GroupPropertyViewModel();
            property.Label = this.Translate(9236, "Eckübergang");
            property.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

            if (field != null)
            {
                ObservableCollection<DataListElement> eckübergangListe = dataList.GetList(IMOSDATALIST_TYPE.WINKELUEBERGANGHINTEN_LANGTEIL);

                PropertyGridViewModelElements.ComboBoxPropertyViewModel eckeHinten = this.CreateComboBox(9236, "Eckübergang", FIELD_ID.KONTURVERLAUF_HINTEN_ECKUBERGANG, field, eckübergangListe);
                property.Properties.Add(eckeHinten);

                _hintenRadius = CreateNumVarTextBox(6827, "Fase/Radius", FIELD_ID.KONTURVERLAUF_HINTEN_ECKUBERGANG_RADIUS, field, NumBasePropertyViewModel.CONV_TYPE.LENGTH);
                property.Properties.Add(_hintenRadius);

                _hintenRadius2 = CreateNumVarTextBox(6828, "Fase 2", FIELD_ID.KONTURVERLAUF_HINTEN_ECKUBERGANG_RADIUS2, field, NumBasePropertyViewModel.CONV_TYPE.LENGTH);
                property.Properties.Add(_hintenRadius2);

                // Fase 2 on the back is visible only for Winkel_H 2.
                if (((ILng)field).Winkel_H != 2)
                    _hintenRadius2.IsVisible = false;

                if (_eckeList != null)
                {
                    _eckeList.Add(eckeHinten);
                    _eckeList.Add(_hintenRadius);
                    _eckeList.Add(_hintenRadius2);
                    _eckeList.Add(property);

                }
            }

            return property;
        }

        /// <summary>
        /// Method FillPropertyGridLänge
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public virtual PropertyGridViewModelElements.GroupPropertyViewModel FillPropertyGridLänge(IimosData field)
        {
            // Minimum and maximum length only, with the same rows as in the construction group.
            PropertyGridViewModelElements.GroupPropertyViewModel property = new PropertyGridViewModelElements.GroupPropertyViewModel();
            property.Label = this.Translate(5165, "Länge");
            property.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_LAENGE);

            if (field != null)
            {
                property.Properties.Add(this.CreateNumVarTextBox(9280, "Minimallänge", FIELD_ID.MINIMALLANGE, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH));

                property.Properties.Add(this.CreateNumVarTextBox(9281, "Maximallänge", FIELD_ID.MAXIMALLANGE, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH));
            }

            return property;
        }

        /// <summary>
        /// Method FillPropertyGridTrennprinzinpien
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public virtual PropertyGridViewModelElements.GroupPropertyViewModel FillPropertyGridTrennprinzinpien(IimosData field)
        {
            PropertyGridViewModelElements.GroupPropertyViewModel property = new PropertyGridViewModelElements.GroupPropertyViewModel();
            property.Label = this.Translate(9279, "Trennprinzinpien");
            property.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_TRENNEN);

            if (field != null)
            {
                property.Properties.Add(this.CreateCheckBox(9282, "Trennen in Artikelfuge", FIELD_ID.ARTIKELFUGE, field));
            }

            return property;
        }

        /// <summary>
        /// Method FillPropertyGridBauteil
        /// </summary>
        /// <param name="field"></param>
        /// <param name="dataList"></param>
        /// <param name="optionalParameter"></param>
        /// <returns></returns>
        public virtual PropertyGridViewModelElements.GroupPropertyViewModel FillPropertyGridBauteil(IimosData field, IimosDataList dataList, bool optionalParameter)
        {
            // The group image follows Type. Types outside the four listed cases get no image. With
            // a non-null field, the group nests the Platte, Leiste and Strangprofil subgroups.
            PropertyGridViewModelElements.GroupPropertyViewModel property = new PropertyGridViewModelElements.GroupPropertyViewModel();
            property.Label = this.Translate(5331, "Bauteile");

            switch (Type)
            {
                case SelectedObjItemType.LANGTEIL_PLATTE:
                    property.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PLATTE02);
                    break;
                case SelectedObjItemType.LANGTEIL_KRANZLEISTE:
                    property.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.KRANZLEISTE02);
                    break;
                case SelectedObjItemType.LANGTEIL_LICHTLEISTE:
                    property.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.LICHTLEISTE);
                    break;
                case SelectedObjItemType.LANGTEIL_SOCKEL:
                    property.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.SOCKEL);
                    break;
            }



            if (field != null)
            {
                property.Properties.Add(this.FillPropertyGridPlatte(field));

                property.Properties.Add(this.FillPropertyGridLeiste(field, optionalParameter));

                property.Properties.Add(this.FillPropertyGridStrangprofil(field, dataList));

            }
            return property;
        }

        /// <summary>
        /// Method FillPropertyGridBauteil    Platte
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public virtual PropertyGridViewModelElements.GroupPropertyViewModel FillPropertyGridPlatte(IimosData field)
        {
            PropertyGridViewModelElements.GroupPropertyViewModel property = new PropertyGridViewModelElements.GroupPropertyViewModel();
            property.Label = this.Translate(9284, "Platte");
            property.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_PLATTE_SETZEN);

            if (field != null)
            {
                property.Properties.Add(this.FillPropertyGridBauteilausprägung(field));
            }

            return property;
        }

        /// <summary>
        /// Method FillPropertyGridBauteilausprägung
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        private PropertyGridViewModelElements.GroupPropertyViewModel FillPropertyGridBauteilausprägung(IimosData field)
        {
            // Rebuilds _bauteil, which the Bauteil property exposes, with its FieldId set for
            // navigation.
            PropertyGridViewModelElements.GroupPropertyViewModel property = new PropertyGridViewModelElements.GroupPropertyViewModel();
            property.Label = this.Translate(791, "Bauteilausprägung");
            property.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_PLATTE_KMS);

            if (field != null)
            {
                _bauteil = CreateFavoriteEditableComboBox(791, "Bauteilausprägung", FIELD_ID.BAUTEILAUSPRAGUNG, field, FavoriteListType.PART);
                _bauteil.FieldId = FIELD_ID.BAUTEILAUSPRAGUNG.ToString();
                property.Properties.Add(_bauteil);
                property.Properties.Add(this.CreateCheckBox(9278, "Einstellungen aus Bauteilausprägung übernehmen", FIELD_ID.BAUTEILAUSPRAGUNG_UBERNEHMEN, field));
            }

            return property;
        }

        /// <summary>
        /// Method FillPropertyGridLeiste
        /// </summary>
        /// <param name="field"></param>
        /// <param name="optionalparameter"></param>
        /// <returns></returns>
        private PropertyGridViewModelElements.GroupPropertyViewModel FillPropertyGridLeiste(IimosData field, bool optionalparameter)
        {
            PropertyGridViewModelElements.GroupPropertyViewModel property = new PropertyGridViewModelElements.GroupPropertyViewModel();
            property.Label = this.Translate(9239, "Leiste");
            property.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_LEISTE);

            if (field != null)
            {
                property.Properties.Add(this.CreateNumVarTextBox(1358, "Höhe", FIELD_ID.HOHE, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH));

                // Stored so that updateEinruckungPlatte can show or hide it. The call below needs
                // it to be assigned first.
                _einruckungPlatte = CreateNumVarTextBox(9325, "Hor. Einrückung zur Platte", FIELD_ID.EINRUCKUNG_PLATTE, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH);
                property.Properties.Add(_einruckungPlatte);

                property.Properties.Add(this.CreateCheckBox(9353, "Kippen", FIELD_ID.KIPPEN, field));

                updateEinruckungPlatte();
            }

            return property;
        }

        /// <summary>
        /// Leaves the row's visibility unchanged when Lng is null. SetStringValue calls this after
        /// Kms_Platte changes, and the Leiste and construction builders call it once the row
        /// exists.
        /// </summary>
        private void updateEinruckungPlatte()
        {
            if (Lng != null)
            {
                // Typ: 2 Sockelleiste, 3 Lichtleiste 
                if ((Lng.Typ == 2) || (Lng.Typ == 3))
                {
                    _einruckungPlatte.IsVisible = true;

                }
                else //Typ KranzLeiste oder Platte
                {
                    _einruckungPlatte.IsVisible = false;
                }
            }
        }

        /// <summary>
        /// Method FillPropertyGridStrangprofil
        /// </summary>
        /// <param name="field"></param>
        /// <param name="dataList"></param>
        /// <returns></returns>
        private PropertyGridViewModelElements.GroupPropertyViewModel FillPropertyGridStrangprofil(IimosData field, IimosDataList dataList)
        {
            // Builds the profile combo and the Verlauf combo. _verlaufCombo is replaced, so the
            // Verlauf panel follows the combo built last.
            PropertyGridViewModelElements.GroupPropertyViewModel property = new PropertyGridViewModelElements.GroupPropertyViewModel();
            property.Label = this.Translate(11604, "Strangprofil");
            property.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_PROFKRANZ);

            if (field != null)
            {
                new ExtruparCollection(_sqlConnect).GetNameList();
                _strangProfil = CreateFavoriteEditableComboBox(11604, "Strangprofil", FIELD_ID.STRANGPROFIL, field, FavoriteListType.PROFIL_STRANG);
                property.Properties.Add(_strangProfil);
                ObservableCollection<DataListElement> PkPrinzip = dataList.GetList(IMOSDATALIST_TYPE.KRANZPROFILVERLAUF_LANGTEIL);
                _verlaufCombo = CreateComboBox(11568, "Verlauf", FIELD_ID.VERLAUF, field, PkPrinzip);
                property.Properties.Add(_verlaufCombo);
            }

            return property;
        }


        /// <summary>
        /// Method GetStuetzenCheckBox liefert die Checkbox "Stützleisten in Artikelfuge"
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected PropertyGridViewModelElements.CheckBoxPropertyViewModel GetStuetzenCheckBox(IimosData data)
        {
            // Creates the checkbox once per data object and reuses it, so both Stützen groups
            // share the same instance and the same binding.
            PropertyGridViewModelElements.CheckBoxPropertyViewModel retVal = _stuetzenCheckBox;

            // The checkbox is rebuilt only when none exists or a different data object is passed,
            // compared by reference. The old instance is not disposed here.
            if (retVal == null || !ReferenceEquals(_stuetzenCheckBoxData, data))
            {
                retVal = _stuetzenCheckBox =
                    this.CreateCheckBox(9290,
                        "Stützleisten in Artikelfuge", LangteilePropertyGridViewModel.FIELD_ID.STUTZEN_ARTIKELFUGE, data);
                _stuetzenCheckBoxData = data;
            }

            return retVal;
        }

        /// <summary>
        /// Method FillPropertyGridStutzen 
        /// </summary>
        /// <param name="field"></param>
        /// <param name="dataList"></param>
        /// <returns></returns>
        public virtual PropertyGridViewModelElements.GroupPropertyViewModel FillPropertyGridStutzen(IimosData field, IimosDataList dataList)
        {
            // Stored in _groupStutzen. _stuzenBauteilauspragung is the combo the top-panel handler
            // sets to "STANDARD" or to the empty name when STUTZEN changes.
            _groupStutzen = new PropertyGridViewModelElements.GroupPropertyViewModel();
            _groupStutzen.Label = this.Translate(9283, "Stützen");
            _groupStutzen.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_GROUP_STUTZEN);

            if (field != null)
            {
                ObservableCollection<DataListElement> stuetzenAusfuehrungList = new ObservableCollection<DataListElement>();
                stuetzenAusfuehrungList = dataList.GetList(IMOSDATALIST_TYPE.LNGTEIL_STUETZL_ANZ);
                _stuzenBauteilauspragung = CreateFavoriteEditableComboBox(791, "Bauteilausprägung", FIELD_ID.STUTZEN_BAUTEILAUSPRAGUNG, field, FavoriteListType.PART);
                _groupStutzen.Properties.Add(_stuzenBauteilauspragung);
                PropertyGridViewModelElements.CheckBoxPropertyViewModel cbStuetzen = GetStuetzenCheckBox(field);
                _groupStutzen.Properties.Add(cbStuetzen);
                _stuetzCombo = CreateComboBox(5237, "Ausführung", LangteilePropertyGridViewModel.FIELD_ID.AUSFUHRUNG, field, stuetzenAusfuehrungList);
                _groupStutzen.Properties.Add(_stuetzCombo);

                // The Ausführung combo is visible only while Fugen_Stz is 1. updateCheckStutzen
                // applies the same rule and is called again after the group is built.
                ILng l = (ILng)field;
                if (l.Fugen_Stz == 1)
                {
                    _stuetzCombo.IsVisible = true;
                }
                else
                {
                    _stuetzCombo.IsVisible = false;
                }

                _groupStutzen.Properties.Add(new EmptyPropertyViewModel());

                ObservableCollection<DataListElement> freieStuetzenleistenList = new ObservableCollection<DataListElement>();
                freieStuetzenleistenList = dataList.GetList(IMOSDATALIST_TYPE.LNGTEIL_FREIE_STUETZL);

                _freiStutzenleisten = CreateComboBox(9293, "Freie Stützleisten", FIELD_ID.FREI_STUTZENLEISTEN, field, freieStuetzenleistenList);
                _groupStutzen.Properties.Add(_freiStutzenleisten);

                _lineareTeilung = CreateFavoriteVarEditableComboBox(9123, "lineare Teilung", FIELD_ID.LINEARE_TEILUNG, field, FavoriteListType.LIENARE_TEILUNGEN, true);
                _groupStutzen.Properties.Add(_lineareTeilung);

                _groupStutzen.Properties.Add(this.CreateNumVarTextBox(9296, "Bodenfreiheit", FIELD_ID.BODENFREIHEIT, field, NumVarTextBoxPropertyViewModel.CONV_TYPE.LENGTH));

                updateCheckStutzen(l);
            }

            return _groupStutzen;
        }

        /// <summary>
        /// Needs _stuetzCombo from FillPropertyGridStutzen. SetCheckBoxValue calls this when the
        /// Stützen checkbox changes, so the combo appears and disappears with it.
        /// </summary>
        private void updateCheckStutzen(ILng lng)
        {
            if (lng.Fugen_Stz == 1)
            {
                _stuetzCombo.IsVisible = true;
            }
            else
            {
                _stuetzCombo.IsVisible = false;
            }
        }

        /// <summary>
        /// Method FillPropertyGridArtikelfugeStutzleisten
        /// </summary>
        /// <param name="field"></param>
        /// <param name="dataList"></param>
        /// <returns></returns>
        private PropertyGridViewModelElements.GroupPropertyViewModel FillPropertyGridArtikelfugeStutzleisten(IimosData field, IimosDataList dataList)
        {
            // Shares the cached Stützen checkbox. Its own Ausführung combo is kept only in the
            // group, so updateCheckStutzen does not toggle it.
            PropertyGridViewModelElements.GroupPropertyViewModel property = new PropertyGridViewModelElements.GroupPropertyViewModel();
            property.Label = this.Translate(9290, "Stützleisten in Artikelfuge");
            property.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

            if (field != null)
            {
                ObservableCollection<DataListElement> stuetzenAusfuehrung = new ObservableCollection<DataListElement>();
                stuetzenAusfuehrung = dataList.GetList(IMOSDATALIST_TYPE.LNGTEIL_STUETZL_ANZ);

                property.Properties.Add(this.GetStuetzenCheckBox(field));

                property.Properties.Add(this.CreateComboBox(5237, "Ausführung", FIELD_ID.AUSFUHRUNG, field, stuetzenAusfuehrung));
            }

            return property;
        }

        /// <summary>
        /// Method FillPropertyGridFreiStützleisten
        /// </summary>
        /// <param name="field"></param>
        /// <param name="dataList"></param>
        /// <returns></returns>
        private PropertyGridViewModelElements.GroupPropertyViewModel FillPropertyGridFreiStützleisten(IimosData field, IimosDataList dataList)
        {
            PropertyGridViewModelElements.GroupPropertyViewModel property = new PropertyGridViewModelElements.GroupPropertyViewModel();
            property.Label = this.Translate(9293, "FreiStützleisten");
            property.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

            if (field != null)
            {
                ObservableCollection<DataListElement> freie_stuetzenleisten = new ObservableCollection<DataListElement>();
                freie_stuetzenleisten = dataList.GetList(IMOSDATALIST_TYPE.LNGTEIL_FREIE_STUETZL);

                property.Properties.Add(this.CreateComboBox(9293, "Freie Stützleisten", FIELD_ID.FREI_STUTZENLEISTEN, field, freie_stuetzenleisten));

                // Replaces _lineareTeilung, which the LineareTeilung property exposes.
                _lineareTeilung = CreateFavoriteVarEditableComboBox(9123, "lineare Teilung", FIELD_ID.LINEARE_TEILUNG, field, FavoriteListType.LIENARE_TEILUNGEN, true);
                property.Properties.Add(_lineareTeilung);
            }

            return property;
        }



        /// <summary>
        /// Three-state result. It is null when the interface is missing, the setting is unavailable
        /// or the text does not parse as an integer. Otherwise it is true for values of 1 or more:
        /// "0" gives false, "2" gives true and "x" gives null.
        /// </summary>
        private bool? CalculationPrinciplesEnabled()
        {
            bool? retVal = null;

            string p;

            if (_imosInterface != null &&
                _imosInterface.GetImosEnvSetting("CALCULATIONPRINCIPLES", out p) >= 0)
            {
                int i;
                if (imos.MVVMHelper.ViewModelBase.TryParseInvariantCulture(p, out i))
                {
                    retVal = i >= 1;
                }
            }

            return retVal;
        }


        /// <summary>
        /// Method FillPropertyGridArtCalc
        /// </summary>
        /// <returns></returns>
        public virtual PropertyGridViewModelElements.GroupPropertyViewModel FillPropertyGridArtCalc()
        {
            PropertyGridViewModelElements.GroupPropertyViewModel groupArtCalc = new PropertyGridViewModelElements.GroupPropertyViewModel();

            groupArtCalc.Label = this.Translate(1704, "Artikelkalkulation");
            groupArtCalc.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_ARTCALC);

            // An unknown setting (null) hides the group, just like a disabled one.
            groupArtCalc.IsVisible = CalculationPrinciplesEnabled() ?? false;

            // The three Prinzip combos bind to _lng, so they are added only when a record is
            // loaded.
            if (_lng != null)
            {
                groupArtCalc.Properties.Add(CreateFavoriteEditableComboBox(1022, "Prinzip", FIELD_ID.ARTCALC1, _lng,
                    FavoriteListType.ARTKALK_PRINZIP));
                groupArtCalc.Properties.Add(CreateFavoriteEditableComboBox(1022, "Prinzip", FIELD_ID.ARTCALC2, _lng,
                    FavoriteListType.ARTKALK_PRINZIP));
                groupArtCalc.Properties.Add(CreateFavoriteEditableComboBox(1022, "Prinzip", FIELD_ID.ARTCALC3, _lng,
                    FavoriteListType.ARTKALK_PRINZIP));
            }

            return groupArtCalc;
        }


        #region GetImage

        /// <summary>
        /// Picks the hint picture for a row. The picture depends on the row id and, for several
        /// rows, on the current _lng values or on Type rather than on fields. Unlisted rows and
        /// unlisted values give null.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;

            if (fieldId == null || !(fields is ILng))
            {
                throw new NotSupportedException();
            }

            ImageSource retVal = null;

            switch (fieldId.Value)
            {
                case FIELD_ID.VORNE:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_LEISTEN_VO);
                    break;

                case FIELD_ID.HINTEN:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_LEISTEN_HI);
                    break;

                case FIELD_ID.LINKS:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_LEISTEN_LI);
                    break;

                case FIELD_ID.RECHTS:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_LEISTEN_RE);
                    break;

                case FIELD_ID.UBERMASSE_VORNE:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_UBERMASS_VO);
                    break;

                case FIELD_ID.UBERMASSE_HINTEN:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_UBERMASS_HI);
                    break;

                case FIELD_ID.UBERMASSE_RECHTS:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_UBERMASS_RE);
                    break;

                case FIELD_ID.UBERMASSE_LINKS:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_UBERMASS_LI);
                    break;

                case FIELD_ID.UBERMASSE_TIEFENDIFFERENZ:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_UBERMASS_SE);
                    break;

                // The vertical-offset picture depends on the part kind. A Type outside the four
                // cases gives null.
                case FIELD_ID.UBERMASSE_HOHENVERSATZ:
                    switch (this.Type)
                    {
                        case SelectedObjItemType.LANGTEIL_PLATTE:
                            retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_PLATTEN_VERTKALERVERSATZ);
                            break;
                        case SelectedObjItemType.LANGTEIL_KRANZLEISTE:
                            retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KRANZLEISTE_VERTKALERVERSATZ);
                            break;
                        case SelectedObjItemType.LANGTEIL_LICHTLEISTE:
                            retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_LICHTLEISTE_VERTKALERVERSATZ);
                            break;
                        case SelectedObjItemType.LANGTEIL_SOCKEL:
                            retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_SOCKEL_VERTKALERVERSATZ);
                            break;
                    }
                    break;

                case FIELD_ID.KONTURVERLAUF_VORNE_KONTURVERFOLGUNG:
                    if (_lng != null)
                    {
                        // Vorn_Glatt 0, 1 and 2 each have a picture. Any other value leaves the
                        // row without one.
                        switch (_lng.Vorn_Glatt)
                        {
                            case 0:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_KONTVERFOLGUNG_VO_KONTVERFOLGUNG);
                                break;
                            case 1:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_KONTVERFOLGUNG_VO_KONTVERFOLGUNG_GLATT);
                                break;
                            case 2:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_KONTVERFOLGUNG_VO_KONTVERFOLGUNG_SCHRAEG);
                                break;
                        }
                    }
                    break;

                case FIELD_ID.KONTURVERLAUF_VORNE_ECKUBERGANG:
                    if (_lng != null)
                    {
                        // Winkel_V 1, 2 and 3 each map to a picture. For example, 0 gives null.
                        switch (_lng.Winkel_V)
                        {
                            case 1:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_KONTVERFOLGUNG_VO_ECKUBERGANG_SYM);
                                break;
                            case 2:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_KONTVERFOLGUNG_VO_ECKUBERGANG_ASYM);
                                break;
                            case 3:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_KONTVERFOLGUNG_VO_ECKUBERGANG_BOGEN);
                                break;
                        }
                    }
                    break;

                case FIELD_ID.KONTURVERLAUF_VORNE_ECKUBERGANG_RADIUS:
                    if (_lng != null)
                    {
                        switch (_lng.Winkel_V)
                        {
                            case 1:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_KONTVERFOLGUNG_VO_ECKUBERGANG_SYM_S);
                                break;
                            case 2:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_KONTVERFOLGUNG_VO_ECKUBERGANG_ASYM_AX);
                                break;
                            case 3:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_KONTVERFOLGUNG_VO_ECKUBERGANG_BOGEN_R);
                                break;
                        }
                    }
                    break;

                case FIELD_ID.KONTURVERLAUF_HINTEN_KONTURVERFOLGUNG:
                    if (_lng != null)
                    {
                        switch (_lng.Hint_Glatt)
                        {
                            case 0:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_KONTVERFOLGUNG_HI_KONTVERFOLGUNG);
                                break;
                            case 1:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_KONTVERFOLGUNG_HI_KONTVERFOLGUNG_GLATT);
                                break;
                            case 2:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_KONTVERFOLGUNG_HI_KONTVERFOLGUNG_SCHRAEG);
                                break;
                        }
                    }
                    break;

                case FIELD_ID.KONTURVERLAUF_HINTEN_ECKUBERGANG:
                    if (_lng != null)
                    {
                        switch (_lng.Winkel_H)
                        {
                            case 1:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_KONTVERFOLGUNG_HI_ECKUBERGANG_SYM);
                                break;
                            case 2:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_KONTVERFOLGUNG_HI_ECKUBERGANG_ASYM);
                                break;
                            case 3:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_KONTVERFOLGUNG_HI_ECKUBERGANG_RADIUS);
                                break;
                        }
                    }
                    break;

                case FIELD_ID.KONTURVERLAUF_HINTEN_ECKUBERGANG_RADIUS:
                    if (_lng != null)
                    {
                        switch (_lng.Winkel_H)
                        {
                            case 1:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_KONTVERFOLGUNG_HI_ECKUBERGANG_SYM_S);
                                break;
                            case 2:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_KONTVERFOLGUNG_HI_ECKUBERGANG_ASYM_AX);
                                break;
                            case 3:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_KONTVERFOLGUNG_HI_ECKUBERGANG_RADIUS_R);
                                break;
                        }
                    }
                    break;

                case FIELD_ID.MINIMALLANGE:
                    // Only Platte has its own minimum-length picture; the other three kinds share
                    // one.
                    switch (this.Type)
                    {
                        case SelectedObjItemType.LANGTEIL_PLATTE:
                            retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_LAENGE_MIN_PLATTE);
                            break;
                        case SelectedObjItemType.LANGTEIL_KRANZLEISTE:
                            retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_LAENGE_MIN);
                            break;
                        case SelectedObjItemType.LANGTEIL_LICHTLEISTE:
                            retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_LAENGE_MIN);
                            break;
                        case SelectedObjItemType.LANGTEIL_SOCKEL:
                            retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_LAENGE_MIN);
                            break;
                    }
                    break;

                case FIELD_ID.MAXIMALLANGE:
                    switch (this.Type)
                    {
                        case SelectedObjItemType.LANGTEIL_PLATTE:
                            retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_LAENGE_MAX_PLATTE);
                            break;
                        case SelectedObjItemType.LANGTEIL_KRANZLEISTE:
                            retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_LAENGE_MAX);
                            break;
                        case SelectedObjItemType.LANGTEIL_LICHTLEISTE:
                            retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_LAENGE_MAX);
                            break;
                        case SelectedObjItemType.LANGTEIL_SOCKEL:
                            retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_LAENGE_MAX);
                            break;
                    }
                    break;

                case FIELD_ID.ARTIKELFUGE:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_TRENNEN_INFUGE);
                    break;

                case FIELD_ID.CPINFO:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRPRODUCTINFO);
                    break;
                case FIELD_ID.BAUTEILAUSPRAGUNG:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_PLATTE_KMS);
                    break;
                case FIELD_ID.BAUTEILAUSPRAGUNG_UBERNEHMEN:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_PLATTE_EINSTAUSKMS);
                    break;

                case FIELD_ID.HOHE:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_LEISTE_HOEHE);
                    break;

                case FIELD_ID.KIPPEN:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_LEISTE_KIPPEN);
                    break;

                case FIELD_ID.EINRUCKUNG_PLATTE:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_LEISTE_HOREINR);
                    break;

                case FIELD_ID.STRANGPROFIL:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_PROFKRANZ);
                    break;
                case FIELD_ID.VERLAUF:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_BTA);
                    break;

                case FIELD_ID.STUTZEN_BAUTEILAUSPRAGUNG:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_BTA);
                    break;

                case FIELD_ID.STUTZEN_ARTIKELFUGE:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_STUTZEN_ARTIKELFUGE);
                    break;

                case FIELD_ID.FREI_STUTZENLEISTEN:
                    if (_lng != null)
                    {
                        switch (_lng.Stz_Frei)
                        {
                            case 0:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_STUTZEN_FREIE_STUTZEN_ALLEARTK);
                                break;
                            case 1:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_STUTZEN_FREIE_STUTZEN_PROARTK);
                                break;
                        }
                    }
                    break;

                case FIELD_ID.LINEARE_TEILUNG:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_DISKREPTOREN);
                    break;

                case FIELD_ID.BODENFREIHEIT:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_STUTZEN_BODENFREIHEIT);
                    break;

                case FIELD_ID.FERTIGUNGSINF:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_INFO);
                    break;

                case FIELD_ID.AUSFUHRUNG:
                    if (_lng != null)
                    {
                        switch (_lng.Doppel_Stz)
                        {
                            case 0:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_STUTZEN_AUSFUHRUNG_EINFACH);
                                break;
                            case 1:
                                retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_STUTZEN_AUSFUHRUNG_DOPPELT);
                                break;
                        }
                    }
                    break;

                case FIELD_ID.KONTURVERLAUF_VORNE_ECKUBERGANG_RADIUS2:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_KONTVERFOLGUNG_VO_ECKUBERGANG_ASYM_AY);
                    break;

                case FIELD_ID.KONTURVERLAUF_HINTEN_ECKUBERGANG_RADIUS2:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_KONSTR_KONTVERFOLGUNG_HI_ECKUBERGANG_ASYM_AY);
                    break;

                case FIELD_ID.ARTCALC1:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_ARTCALC);
                    break;

                case FIELD_ID.ARTCALC2:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_ARTCALC);
                    break;

                case FIELD_ID.ARTCALC3:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_LGT_ARTCALC);
                    break;

                case FIELD_ID.PICTURE:
                    // Besides returning the picture, ShowImage also puts it into the bottom panel
                    // when that panel is an image panel.
                    retVal = ShowImage(_lng.Picture);
                    break;

            }

            return retVal;
        }

        /// <summary>
        /// Checkboxes are stored as ints, and only the value 1 reads as checked. For example, 0 or
        /// 2 gives false. Unlisted rows also give false.
        /// </summary>
        protected override Boolean GetCheckBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;

            if (fieldId == null || !(fields is ILng))
            {
                throw new NotSupportedException();
            }

            Boolean retval = false;

            ILng l = (ILng)fields;
            switch (fieldId.Value)
            {
                case FIELD_ID.ARTIKELFUGE:
                    retval = (l.Trenfuge == 1);
                    break;

                case FIELD_ID.STUTZEN_ARTIKELFUGE:
                    retval = (l.Fugen_Stz == 1);
                    break;

                case FIELD_ID.KIPPEN:
                    retval = (l.Kippen == 1);
                    break;

                case FIELD_ID.BAUTEILAUSPRAGUNG_UBERNEHMEN:
                    retval = (l.Kms_Kont == 1);
                    break;

            }

            return retval;
        }

        /// <summary>
        /// Numeric rows are formatted from a number paired with a formula string. The Übermaß rows
        /// use ConvertNegToString, the same fields that konturControlParameters negates. Text rows
        /// return the stored string, and unlisted rows give an empty string.
        /// </summary>
        protected override String GetStringValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;

            if (fieldId == null || !(fields is ILng))
            {
                throw new NotSupportedException();
            }

            ILng l = (ILng)fields;

            String retval = String.Empty;
            switch (fieldId.Value)
            {
                case FIELD_ID.UBERMASSE_VORNE:
                    retval = DataFieldConverter.ConvertNegToString(l.Einruck_Vo, l.SEinr_Vo);
                    break;

                case FIELD_ID.UBERMASSE_HINTEN:
                    retval = DataFieldConverter.ConvertNegToString(l.Einruck_Hi, l.SEinr_Hi);
                    break;

                case FIELD_ID.UBERMASSE_LINKS:
                    retval = DataFieldConverter.ConvertNegToString(l.Einruck_Li, l.SEinr_Li);
                    break;

                case FIELD_ID.UBERMASSE_RECHTS:
                    retval = DataFieldConverter.ConvertNegToString(l.Einruck_Re, l.SEinr_Re);
                    break;

                case FIELD_ID.UBERMASSE_TIEFENDIFFERENZ:
                    retval = DataFieldConverter.ConvertNegToString(l.Einr_Eck, l.SEinr_Eck);
                    break;

                case FIELD_ID.UBERMASSE_HOHENVERSATZ:
                    retval = DataFieldConverter.ConvertToString(l.Z_Offset, l.Sz_Offset);
                    break;

                case FIELD_ID.KONTURVERLAUF_VORNE_ECKUBERGANG_RADIUS:
                    retval = DataFieldConverter.ConvertToString(l.Dia_Ubst_V, l.SDia_Ubs_V);
                    break;

                case FIELD_ID.KONTURVERLAUF_VORNE_ECKUBERGANG_RADIUS2:
                    retval = DataFieldConverter.ConvertToString(l.Dia_Ubs_Vy, l.SDia_Ub_Vy);
                    break;

                case FIELD_ID.KONTURVERLAUF_HINTEN_ECKUBERGANG_RADIUS:
                    retval = DataFieldConverter.ConvertToString(l.Dia_Ubst_H, l.SDia_Ubs_H);
                    break;

                case FIELD_ID.KONTURVERLAUF_HINTEN_ECKUBERGANG_RADIUS2:
                    retval = DataFieldConverter.ConvertToString(l.Dia_Ubs_Hy, l.SDia_Ub_Hy);
                    break;

                case FIELD_ID.MINIMALLANGE:
                    retval = DataFieldConverter.ConvertToString(l.Min_Laenge, l.SMin_Laeng);
                    break;

                case FIELD_ID.MAXIMALLANGE:
                    retval = DataFieldConverter.ConvertToString(l.Max_Laenge, l.SMax_Laeng);
                    break;

                case FIELD_ID.HOHE:
                    retval = DataFieldConverter.ConvertToString(l.Leis_Hoehe, l.SLeis_Hoeh);
                    break;

                case FIELD_ID.EINRUCKUNG_PLATTE:
                    retval = DataFieldConverter.ConvertToString(l.Offset_Hor, l.SOffset_H);
                    break;

                case FIELD_ID.LINEARE_TEILUNG:
                    retval = l.Lz_Stz;
                    break;

                case FIELD_ID.BODENFREIHEIT:
                    retval = DataFieldConverter.ConvertToString(l.Offset_Stz, l.SOffst_Stz);
                    break;

                case FIELD_ID.TEXT:
                    retval = l.Description;
                    break;

                case FIELD_ID.PICTURE:
                    retval = l.Picture;
                    break;
            }

            return retval;
        }


        /// <summary>
        /// Variant without the Bauart test: it returns side part names unconditionally and has no
        /// AUSFUHRUNG or ARTCALC cases. Unlisted rows give null.
        /// </summary>
        protected Object GetComboBoxValue<T>(IimosData fields, T type, string name)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;

            if (fieldId == null || !(fields is ILng))
            {
                throw new NotSupportedException();
            }

            Object retval = null;
            ILng l = (ILng)fields;

            switch (fieldId.Value)
            {
                case FIELD_ID.VORNE:
                    retval = l.Kms_Lei_Vo;
                    break;

                case FIELD_ID.HINTEN:
                    retval = l.Kms_Lei_Hi;
                    break;

                case FIELD_ID.LINKS:
                    retval = l.Kms_Lei_Li;
                    break;

                case FIELD_ID.RECHTS:
                    retval = l.Kms_Lei_Re;
                    break;

                case FIELD_ID.KONTURVERLAUF_VORNE_KONTURVERFOLGUNG:
                    retval = l.Vorn_Glatt;
                    break;

                case FIELD_ID.KONTURVERLAUF_HINTEN_KONTURVERFOLGUNG:
                    retval = l.Hint_Glatt;
                    break;

                case FIELD_ID.KONTURVERLAUF_VORNE_ECKUBERGANG:
                    retval = l.Winkel_V;
                    break;

                case FIELD_ID.KONTURVERLAUF_HINTEN_ECKUBERGANG:
                    retval = l.Winkel_H;
                    break;

                case FIELD_ID.CPINFO:
                    retval = l.CpInfo;
                    break;

                case FIELD_ID.BAUTEILAUSPRAGUNG:
                    retval = l.Kms_Platte;
                    break;

                case FIELD_ID.STUTZEN_BAUTEILAUSPRAGUNG:
                    retval = l.Kms_Stz;
                    break;

                case FIELD_ID.STRANGPROFIL:
                    retval = l.Pk_Prinzip;
                    break;

                case FIELD_ID.VERLAUF:
                    retval = l.Pk_Verlauf;
                    break;

                case FIELD_ID.FERTIGUNGSINF:
                    retval = l.CpInfo;
                    break;

                case FIELD_ID.FREI_STUTZENLEISTEN:
                    retval = l.Stz_Frei;
                    break;
            }

            return retval;
        }

        /// <summary>
        /// True only when every bit of the argument is set in Lng.Bauart, and false when Lng is
        /// null. For example, with Bauart 6, mask(RECHTS) checks 6 &amp; 2 = 2 and gives true,
        /// while mask(VORNE) checks 6 &amp; 1 = 0 and gives false.
        /// </summary>
        private bool mask(int mask)
        {
            bool result = false;
            if (Lng != null && (Lng.Bauart & mask) == mask)
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Side part names are returned only while their bit is set in Lng.Bauart, and null
        /// otherwise. The bits are read from Lng, not from fields. Index-coded rows return the
        /// stored int, and unlisted rows give null.
        /// </summary>
        protected override Object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;

            if (fieldId == null || !(fields is ILng))
            {
                throw new NotSupportedException();
            }

            Object retval = null;
            ILng l = (ILng)fields;

            switch (fieldId.Value)
            {
                case FIELD_ID.VORNE:
                    if (mask(VORNE))
                    {
                        retval = l.Kms_Lei_Vo;
                    }
                    break;

                case FIELD_ID.HINTEN:
                    if (mask(HINTEN))
                    {
                        retval = l.Kms_Lei_Hi;
                    }
                    break;

                case FIELD_ID.LINKS:
                    if (mask(LINKS))
                    {
                        retval = l.Kms_Lei_Li;
                    }
                    break;

                case FIELD_ID.RECHTS:
                    if (mask(RECHTS))
                    {
                        retval = l.Kms_Lei_Re;
                    }
                    break;

                case FIELD_ID.KONTURVERLAUF_VORNE_KONTURVERFOLGUNG:
                    retval = l.Vorn_Glatt;
                    break;

                case FIELD_ID.KONTURVERLAUF_HINTEN_KONTURVERFOLGUNG:
                    retval = l.Hint_Glatt;
                    break;

                case FIELD_ID.KONTURVERLAUF_VORNE_ECKUBERGANG:
                    retval = l.Winkel_V;
                    break;

                case FIELD_ID.KONTURVERLAUF_HINTEN_ECKUBERGANG:
                    retval = l.Winkel_H;
                    break;

                case FIELD_ID.CPINFO:
                    retval = l.CpInfo;
                    break;

                case FIELD_ID.BAUTEILAUSPRAGUNG:
                    retval = l.Kms_Platte;
                    break;

                case FIELD_ID.STUTZEN_BAUTEILAUSPRAGUNG:
                    retval = l.Kms_Stz;
                    break;

                case FIELD_ID.STRANGPROFIL:
                    retval = l.Pk_Prinzip;
                    break;

                case FIELD_ID.VERLAUF:
                    retval = l.Pk_Verlauf;
                    break;


                case FIELD_ID.FERTIGUNGSINF:
                    retval = l.CpInfo;
                    break;

                case FIELD_ID.FREI_STUTZENLEISTEN:
                    retval = l.Stz_Frei;
                    break;

                case FIELD_ID.AUSFUHRUNG:
                    retval = l.Doppel_Stz;
                    break;

                case FIELD_ID.ARTCALC1:
                    retval = l.Artcalc1;
                    break;

                case FIELD_ID.ARTCALC2:
                    retval = l.Artcalc2;
                    break;

                case FIELD_ID.ARTCALC3:
                    retval = l.Artcalc3;
                    break;
            }

            return retval;
        }

        /// <summary>
        /// True stores 1 and false stores 0.
        /// </summary>
        protected override void SetCheckBoxValue<T>(IimosData fields, T type, Boolean newValue)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;

            if (fieldId == null || !(fields is ILng))
            {
                throw new NotSupportedException();
            }

            ILng l = (ILng)fields;
            switch (fieldId.Value)
            {
                case FIELD_ID.ARTIKELFUGE:
                    l.Trenfuge = (newValue ? 1 : 0);
                    break;

                case FIELD_ID.STUTZEN_ARTIKELFUGE:
                    l.Fugen_Stz = (newValue ? 1 : 0);

                    // Shows or hides the Ausführung combo right away to follow the new Fugen_Stz
                    // value.
                    this.updateCheckStutzen(l);
                    break;

                case FIELD_ID.KIPPEN:
                    l.Kippen = (newValue ? 1 : 0);
                    break;

                case FIELD_ID.BAUTEILAUSPRAGUNG_UBERNEHMEN:
                    l.Kms_Kont = (newValue ? 1 : 0);
                    break;
            }
        }


        /// <summary>
        /// Keeps a side's bit in line with its part name: an empty name clears the bit, a non-empty
        /// name sets it. The mask tests make repeats harmless. With Bauart 5, ("", 4) gives 1,
        /// ("X", 2) gives 7, and repeating ("X", 2) leaves 7 instead of 9.
        /// </summary>
        private void UpdateBauart(string field, int fieldMask)
        {
            if (String.IsNullOrEmpty(field))
            {
                if (mask(fieldMask))
                {
                    Lng.Bauart -= fieldMask;
                }
            }
            else
            {
                if (!mask(fieldMask))
                {
                    Lng.Bauart += fieldMask;
                }
            }
        }


        /// <summary>
        /// Handles rows whose combo value is an index or a key. A null record or a null selection
        /// returns before the type check. Pictures of the changed combos are cleared because they
        /// depend on the new value.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;

            if (fields == null || newValue == null)
            {
                return;
            }

            if (fieldId == null || !(fields is ILng))
            {
                throw new NotSupportedException();
            }

            ILng l = (ILng)fields;

            switch (fieldId.Value)
            {
                case FIELD_ID.KONTURVERLAUF_VORNE_KONTURVERFOLGUNG:
                    l.Vorn_Glatt = newValue.Index;
                    _cbKonturverfolgungVorne.Image = null;
                    break;

                case FIELD_ID.KONTURVERLAUF_HINTEN_KONTURVERFOLGUNG:
                    l.Hint_Glatt = newValue.Index;
                    _cbKonturverfolgungHinten.Image = null;
                    break;

                case FIELD_ID.KONTURVERLAUF_VORNE_ECKUBERGANG:

                    l.Winkel_V = newValue.Index;
                    if (_cbEckuebergangvorne != null)
                        _cbEckuebergangvorne.Image = null;
                    if (_vorneRadius != null)
                        _vorneRadius.Image = null;

                    // Fase 2 becomes visible exactly when the new Winkel_V is 2, matching the rule
                    // used when the row was built.
                    if (l.Winkel_V == 2)
                        _vorneRadius2.IsVisible = true;
                    else
                        _vorneRadius2.IsVisible = false;
                    break;

                case FIELD_ID.KONTURVERLAUF_HINTEN_ECKUBERGANG:

                    l.Winkel_H = newValue.Index;
                    if (_cbEckueberganghinten != null)
                        _cbEckueberganghinten.Image = null;

                    if (_hintenRadius != null)
                        _hintenRadius.Image = null;

                    if (l.Winkel_H == 2)
                        _hintenRadius2.IsVisible = true;
                    else
                        _hintenRadius2.IsVisible = false;
                    break;

                case FIELD_ID.VERLAUF:
                    l.Pk_Verlauf = newValue.Index;
                    break;

                case FIELD_ID.FERTIGUNGSINF:
                    // Production info is stored by the element's Key, not its Index.
                    l.CpInfo = newValue.Key;
                    break;

                case FIELD_ID.FREI_STUTZENLEISTEN:
                    l.Stz_Frei = newValue.Index;
                    if (_freiStutzenleisten != null)
                        _freiStutzenleisten.Image = null;
                    break;
                case FIELD_ID.AUSFUHRUNG:

                    l.Doppel_Stz = newValue.Index;

                    _stuetzCombo.Image = null;
                    break;
            }
            // Runs for every non-null call, whichever row it is. This ends the window in which
            // side-name writes skip UpdateBauart after a Bauart change from the top panel.
            _fromLeisteIC = false;
        }

        /// <summary>
        /// Handles text and numeric rows. The numeric converters receive two setters, one for the
        /// number and one for the formula string. The Übermaß rows use the Neg variant that
        /// GetStringValue mirrors.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, String newValue)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;

            if (fieldId == null || !(fields is ILng))
            {
                throw new NotSupportedException();
            }

            ILng l = (ILng)fields;
            switch (fieldId.Value)
            {
                case FIELD_ID.UBERMASSE_VORNE:
                    DataFieldConverter.ConvertNegFloatFromString(newValue,
                        f => { l.Einruck_Vo = f; }, s => { l.SEinr_Vo = s; });
                    break;

                case FIELD_ID.UBERMASSE_HINTEN:
                    DataFieldConverter.ConvertNegFloatFromString(newValue,
                        f => { l.Einruck_Hi = f; }, s => { l.SEinr_Hi = s; });
                    break;

                case FIELD_ID.UBERMASSE_LINKS:
                    DataFieldConverter.ConvertNegFloatFromString(newValue,
                        f => { l.Einruck_Li = f; }, s => { l.SEinr_Li = s; });
                    break;

                case FIELD_ID.UBERMASSE_RECHTS:
                    DataFieldConverter.ConvertNegFloatFromString(newValue,
                        f => { l.Einruck_Re = f; }, s => { l.SEinr_Re = s; });
                    break;

                case FIELD_ID.UBERMASSE_TIEFENDIFFERENZ:
                    DataFieldConverter.ConvertNegFloatFromString(newValue,
                        f => { l.Einr_Eck = f; }, s => { l.SEinr_Eck = s; });
                    break;

                case FIELD_ID.UBERMASSE_HOHENVERSATZ:
                    DataFieldConverter.ConvertFloatFromString(newValue
                        , f => { l.Z_Offset = f; }, s => { l.Sz_Offset = s; });
                    break;

                case FIELD_ID.KONTURVERLAUF_VORNE_ECKUBERGANG_RADIUS:
                    DataFieldConverter.ConvertFloatFromString(newValue,
                        f => { l.Dia_Ubst_V = f; }, f => { l.SDia_Ubs_V = f; });
                    break;

                case FIELD_ID.KONTURVERLAUF_VORNE_ECKUBERGANG_RADIUS2:
                    DataFieldConverter.ConvertFloatFromString(newValue,
                        f => { l.Dia_Ubs_Vy = f; }, f => { l.SDia_Ub_Vy = f; });
                    break;

                case FIELD_ID.KONTURVERLAUF_HINTEN_ECKUBERGANG_RADIUS:
                    DataFieldConverter.ConvertFloatFromString(newValue,
                        f => { l.Dia_Ubst_H = f; }, f => { l.SDia_Ubs_H = f; });
                    break;

                case FIELD_ID.KONTURVERLAUF_HINTEN_ECKUBERGANG_RADIUS2:
                    DataFieldConverter.ConvertFloatFromString(newValue,
                        f => { l.Dia_Ubs_Hy = f; }, f => { l.SDia_Ub_Hy = f; });
                    break;

                case FIELD_ID.MINIMALLANGE:
                    DataFieldConverter.ConvertFloatFromString(newValue,
                        f => { l.Min_Laenge = f; }, f => { l.SMin_Laeng = f; });
                    break;

                case FIELD_ID.MAXIMALLANGE:
                    DataFieldConverter.ConvertFloatFromString(newValue,
                        f => { l.Max_Laenge = f; }, f => { l.SMax_Laeng = f; });
                    break;

                case FIELD_ID.HOHE:
                    DataFieldConverter.ConvertFloatFromString(newValue,
                        f => { l.Leis_Hoehe = f; }, s => { l.SLeis_Hoeh = s; });
                    break;

                case FIELD_ID.EINRUCKUNG_PLATTE:
                    DataFieldConverter.ConvertFloatFromString(newValue,
                        f => { l.Offset_Hor = f; }, s => { l.SOffset_H = s; });
                    break;

                case FIELD_ID.LINEARE_TEILUNG:
                    l.Lz_Stz = newValue;
                    break;

                case FIELD_ID.BODENFREIHEIT:
                    DataFieldConverter.ConvertFloatFromString(newValue,
                        f => { l.Offset_Stz = f; }, s => { l.SOffst_Stz = s; });
                    break;

                case FIELD_ID.CPINFO:
                    l.CpInfo = newValue;
                    break;

                case FIELD_ID.BAUTEILAUSPRAGUNG:
                    l.Kms_Platte = newValue;

                    // Gen_Platte follows the name: 1 when one is set, 0 when it is empty.
                    l.Gen_Platte = String.IsNullOrEmpty(newValue) ? 0 : 1;

                    updateEinruckungPlatte();
                    break;

                // Side names update Bauart unless the change came from the top panel. The top
                // panel is then refreshed to show the new bits, which requires it to exist, so Lng
                // must have been set.
                case FIELD_ID.VORNE:
                    l.Kms_Lei_Vo = newValue;
                    if (!_fromLeisteIC)
                    {
                        UpdateBauart(l.Kms_Lei_Vo, VORNE);
                    }
                    _interactiveControlTop.Refresh(leisteControlParameters());
                    break;

                case FIELD_ID.HINTEN:
                    l.Kms_Lei_Hi = newValue;
                    if (!_fromLeisteIC)
                    {
                        UpdateBauart(l.Kms_Lei_Hi, HINTEN);
                    }
                    _interactiveControlTop.Refresh(leisteControlParameters());
                    break;

                case FIELD_ID.LINKS:
                    l.Kms_Lei_Li = newValue;
                    if (!_fromLeisteIC)
                    {
                        UpdateBauart(l.Kms_Lei_Li, LINKS);
                    }
                    _interactiveControlTop.Refresh(leisteControlParameters());
                    break;

                case FIELD_ID.RECHTS:
                    l.Kms_Lei_Re = newValue;
                    if (!_fromLeisteIC)
                    {
                        UpdateBauart(l.Kms_Lei_Re, RECHTS);
                    }
                    _interactiveControlTop.Refresh(leisteControlParameters());
                    break;

                case FIELD_ID.STRANGPROFIL:
                    l.Pk_Prinzip = newValue;
                    break;

                // The top panel is refreshed so that its STUTZEN value (0 for an empty name, 1
                // otherwise) follows the new Kms_Stz.
                case FIELD_ID.STUTZEN_BAUTEILAUSPRAGUNG:
                    l.Kms_Stz = newValue;

                    _interactiveControlTop.Refresh(leisteControlParameters());

                    break;
                case FIELD_ID.ARTCALC1:
                    l.Artcalc1 = newValue;
                    break;
                case FIELD_ID.ARTCALC2:
                    l.Artcalc2 = newValue;
                    break;
                case FIELD_ID.ARTCALC3:
                    l.Artcalc3 = newValue;
                    break;
                case FIELD_ID.TEXT:
                    l.Description = newValue;
                    break;
                case FIELD_ID.PICTURE:
                    // Only the file name is kept. For example, "D:\sys\Info\Principles\a.png"
                    // becomes "a.png", which ShowImage then resolves under Info\Principles. A path
                    // picked elsewhere is reduced to its name in the same way.
                    string fileName = Path.GetFileName(newValue);

                    l.Picture = fileName;
                    zeichnungsname.Image = null;
                    ShowImage(l.Picture);
                    break;
            }
        }

        /// <summary>
        /// Method return maximum length of string.
        /// Does not work if type is not a string.
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            // Limits text length by the database column behind each row, looked up by column name.
            // Rows not listed return -1.
            FIELD_ID? fieldId = type as FIELD_ID?;

            if (fieldId == null || !(fields is ILng))
            {
                throw new NotSupportedException();
            }

            int retVal = -1;
            ILng l = (ILng)fields;

            switch (fieldId.Value)
            {
                case FIELD_ID.UBERMASSE_VORNE:
                    retVal = l.GetFieldInfo("SEINR_VO").ColumnSize;
                    break;

                case FIELD_ID.UBERMASSE_HINTEN:
                    retVal = l.GetFieldInfo("SEINR_HI").ColumnSize;
                    break;

                case FIELD_ID.UBERMASSE_LINKS:
                    retVal = l.GetFieldInfo("SEINR_LI").ColumnSize;
                    break;

                case FIELD_ID.UBERMASSE_RECHTS:
                    retVal = l.GetFieldInfo("SEINR_RE").ColumnSize;
                    break;

                case FIELD_ID.UBERMASSE_TIEFENDIFFERENZ:
                    retVal = l.GetFieldInfo("SEINR_ECK").ColumnSize;
                    break;

                case FIELD_ID.UBERMASSE_HOHENVERSATZ:
                    retVal = l.GetFieldInfo("SZ_OFFSET").ColumnSize;
                    break;

                case FIELD_ID.KONTURVERLAUF_VORNE_ECKUBERGANG_RADIUS:
                    retVal = l.GetFieldInfo("SDIA_UBS_V").ColumnSize;
                    break;

                case FIELD_ID.KONTURVERLAUF_VORNE_ECKUBERGANG_RADIUS2:
                    retVal = l.GetFieldInfo("SDIA_UB_VY").ColumnSize;
                    break;

                case FIELD_ID.KONTURVERLAUF_HINTEN_ECKUBERGANG_RADIUS:
                    retVal = l.GetFieldInfo("SDIA_UBS_H").ColumnSize;
                    break;

                case FIELD_ID.KONTURVERLAUF_HINTEN_ECKUBERGANG_RADIUS2:
                    retVal = l.GetFieldInfo("SDIA_UB_HY").ColumnSize;
                    break;

                case FIELD_ID.MINIMALLANGE:
                    retVal = l.GetFieldInfo("SMIN_LAENG").ColumnSize;
                    break;

                case FIELD_ID.MAXIMALLANGE:
                    retVal = l.GetFieldInfo("SMAX_LAENG").ColumnSize;
                    break;

                case FIELD_ID.HOHE:
                    retVal = l.GetFieldInfo("SLEIS_HOEH").ColumnSize;
                    break;

                case FIELD_ID.EINRUCKUNG_PLATTE:
                    retVal = l.GetFieldInfo("SOFFSET_H").ColumnSize;
                    break;

                case FIELD_ID.LINEARE_TEILUNG:
                    retVal = l.GetFieldInfo("LZ_STZ").ColumnSize;
                    break;

                case FIELD_ID.BODENFREIHEIT:
                    retVal = l.GetFieldInfo("SOFFST_STZ").ColumnSize;
                    break;

                case FIELD_ID.CPINFO:
                    retVal = l.GetFieldInfo("Cpinfo").ColumnSize;
                    break;

                case FIELD_ID.BAUTEILAUSPRAGUNG:
                    retVal = l.GetFieldInfo("Kms_Platte").ColumnSize;
                    break;

                case FIELD_ID.VORNE:
                    retVal = l.GetFieldInfo("KMS_LEI_VO").ColumnSize;
                    break;

                case FIELD_ID.HINTEN:
                    retVal = l.GetFieldInfo("KMS_LEI_HI").ColumnSize;
                    break;

                case FIELD_ID.LINKS:
                    retVal = l.GetFieldInfo("KMS_LEI_LI").ColumnSize;
                    break;

                case FIELD_ID.RECHTS:
                    retVal = l.GetFieldInfo("KMS_LEI_RE").ColumnSize;
                    break;

                case FIELD_ID.STRANGPROFIL:
                    retVal = l.GetFieldInfo("PK_PRINZIP").ColumnSize;
                    break;

                case FIELD_ID.STUTZEN_BAUTEILAUSPRAGUNG:
                    retVal = l.GetFieldInfo("Kms_Stz").ColumnSize;
                    break;

                case FIELD_ID.ARTCALC1:
                    retVal = l.GetFieldInfo("ARTCALC1").ColumnSize;
                    break;

                case FIELD_ID.ARTCALC2:
                    retVal = l.GetFieldInfo("ARTCALC2").ColumnSize;
                    break;

                case FIELD_ID.ARTCALC3:
                    retVal = l.GetFieldInfo("ARTCALC3").ColumnSize;
                    break;
                case FIELD_ID.TEXT:
                    retVal = l.GetFieldInfo("DESCRIPTION").ColumnSize;
                    break;
                case FIELD_ID.PICTURE:
                    retVal = l.GetFieldInfo("PICTURE").ColumnSize;
                    break;

            }

            return retVal;
        }

        /// <summary>
        /// Reacts to the button of favorite combos. Art-calc principles open a dialog, and every
        /// other favorite type sends a navigation message to the history tree. Senders of any other
        /// type are ignored.
        /// </summary>
        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            FavoriteComboBoxPropertyViewModel senderAsComboBoxPropertyViewModel = sender as FavoriteComboBoxPropertyViewModel;

            if (senderAsComboBoxPropertyViewModel == null)
                return;

            FavoriteListType favTy = senderAsComboBoxPropertyViewModel.FavoriteType;

            if (favTy == FavoriteListType.ARTKALK_PRINZIP)
            {
                if (_imosInterface != null)
                {
                    // The UI dispatcher's window handle is the default parent. The
                    // MAIN_WINDOW_HANDLE setting replaces it when present.
                    IntPtr hwnd = base.UIDispatcher.WindowHandle;

                    if (_appSettings != null)
                    {
                        object hwndObj = _appSettings.GetSetting("MAIN_WINDOW_HANDLE");
                        if (hwndObj != null)
                        {
                            hwnd = (IntPtr)hwndObj;
                        }
                    }

                    string variable = senderAsComboBoxPropertyViewModel.SelectedItem != null ? senderAsComboBoxPropertyViewModel.SelectedItem.Name : string.Empty;

                    // The current selection name goes in by ref. When the dialog returns true, the
                    // name it wrote back is selected.
                    if (_imosInterface.DoArtCalcDlg(ref variable, hwnd))
                    {
                        senderAsComboBoxPropertyViewModel.SelectItemByName(variable);
                    }
                }
            }
            else
            {
                // Navigation needs the favorite type to map to a SelectedObjItemType and a message
                // broker. If either is missing, nothing is sent.
                SelectedObjItemType? favType = HistoryTranslation.GetRight(senderAsComboBoxPropertyViewModel.FavoriteType);
                if ((favType != null) && (_messageBroker != null))
                {
                    string RefNo = string.Empty;
                    if (!string.IsNullOrEmpty(senderAsComboBoxPropertyViewModel.Value))
                    {
                        RefNo = senderAsComboBoxPropertyViewModel.Value;
                        // A leading '#' is dropped from the reference. For example, "#ABC"
                        // navigates to "ABC".
                        if (RefNo[0] == '#')
                            RefNo = RefNo.Substring(1);
                    }

                    NavigateItemMessage historyNavMessage = new NavigateItemMessage
                    {
                        HistoryTreeCallbackHandler = senderAsComboBoxPropertyViewModel,
                        CurrentType = (SelectedObjItemType)favType,
                        FieldId = senderAsComboBoxPropertyViewModel.FieldId,
                        FolderItem = RefNo
                    };

                    historyNavMessage.NewOne = true;

                    _messageBroker.TryReceive<INavigateItemMessage>(historyNavMessage);
                }
            }
        }

        #endregion

        #endregion

    }
}
