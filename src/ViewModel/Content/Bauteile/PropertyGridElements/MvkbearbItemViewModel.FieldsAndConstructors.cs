/*
 * Builds and holds the shared state of an abstract grid-row view model that edits one machining
 * operation (an IBearbeitung) as rows of a property grid. Either constructor copies the
 * operation's start point, end point and orientation into fields, resolves an IimosDataList to
 * load the orientation list, and leaves Properties empty. The static GetNewInstance factories
 * always return SimpleMvkbearbItemViewModel. The caller must then call FillPropertyGrid, which
 * adds rows according to the operation type, derives the linear division state from the stored
 * strings, and clears the IsChanged flags so that loading values does not count as a user edit.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bauteile;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Windows;
using WPFFramework.ContextMenus;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.ViewModel;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements
{
    public abstract partial class MvkbearbItemViewModel : GridRowItemViewModel,
        IContextMenuHandler,
        IGridViewAddNewRowViewModel,
        IGridViewDuplicateRowViewModel,
        IGridViewCopyPasteRowViewModel,
        IGridViewRemoveRowViewModel
    {
        #region Fields

        /// <summary>
        /// Records which constructor built the item: KMS for the one that takes default dimensions
        /// and MVK for the one that does not.
        /// </summary>
        private BearbType _typeBearbeitungen;

        /// <summary>
        /// Orientation index that ConvertXYZIntoOrienterung computes from Orient_X, Orient_Y and
        /// Orient_Z. Both constructors set it, and FillPropertyGrid computes it again for E77 and
        /// E2 after their rows are filled.
        /// </summary>
        protected int _orientierungIndex;
        /// <summary>
        /// Mirrors the bit with value 8 in Insert_I and is recomputed on every assignment of
        /// KmsBearb. For example, Insert_I = 9 gives 9 &amp; 8 = 8, so the flag is true, while
        /// Insert_I = 5 gives 0, so it is false.
        /// </summary>
        private bool _bearbeitungenLineareTeilung;
        private bool _notModifyPos;

        #region Expander Fields

        private FIELD_ID _fieldIdType;

        /// <summary>
        /// Six-slot string memorizer. Both constructors allocate it with all entries null.
        /// </summary>
        private string[] _lineareTeilungMemorizer;
        /// <summary>
        /// Float counterpart of the string memorizer, with six slots that both constructors start
        /// at zero.
        /// </summary>
        private float[] _lineareTeilungMemorizerFloat;
        protected bool _memorizer;

        /// <summary>
        /// False after construction. InitilizeLineareTeilung sets it from whether the stored
        /// division strings are filled, and FillPropertyGrid then passes it to
        /// UpdateLineareTeilung.
        /// </summary>
        protected bool _lineareTeilung;

        protected float _fSenkungDurchmesser;
        protected string _sSenkungDurchmesser;

        // common Data
        protected BearbeitungType _type;
        /// <summary>
        /// Resolved through the ServiceLocator in both constructors. GetList is called on it right
        /// away, so an IimosDataList must be registered before any instance is created.
        /// </summary>
        protected IimosDataList _dataList;
        /// <summary>
        /// The operation being edited. Constructors assign it through KmsBearb so the division bit
        /// is read at the same time. Every later read of points, orientation and division strings
        /// goes through this field.
        /// </summary>
        protected IBearbeitung _kmsBearb;

        // Dropdown Geometrie Tipp                     
        private ObservableCollection<DataListElement> _orientierung;
        /// <summary>
        /// Plain backing field. Unlike OrientierungSet, its setter raises no change notification.
        /// </summary>
        private DataListElement _orientierungSelected;

        // Geometrie Punkte
        protected OrientierungTransform.OrientierungPunkt _orientierungPunkte;

        // PropertyGrid Elemente
        protected ComboBoxPropertyViewModel _orientierungCombo;
        protected ComboBoxPropertyViewModel _endformCombo;
        protected ComboBoxPropertyViewModel _bearbeitungstypCombo;
        protected ComboBoxPropertyViewModel _rasterbezugCombo;
        protected ComboBoxPropertyViewModel _profilseiteCombo;
        protected ComboBoxPropertyViewModel _bearbeitungCombo;

        protected FavoriteEditableComboBoxPropertyViewModel _startPunktx;
        protected FavoriteEditableComboBoxPropertyViewModel _startPunkty;
        protected FavoriteEditableComboBoxPropertyViewModel _startPunktz;

        protected FavoriteEditableComboBoxPropertyViewModel _endPunktx;
        protected FavoriteEditableComboBoxPropertyViewModel _endPunkty;
        protected FavoriteEditableComboBoxPropertyViewModel _endPunktz;
        protected FavoriteEditableComboBoxPropertyViewModel _workgroupName;

        protected FavoriteEditableComboBoxPropertyViewModel _kantenprofil;
        protected EmptyPropertyViewModel _empftykanteprofil;

        private FavoriteEditableComboBoxPropertyViewModel _innenKonturenLineareTeilungX;
        private FavoriteEditableComboBoxPropertyViewModel _innenKonturenLineareTeilungY;

        protected NumTextBoxPropertyViewModel _startNumPunktx;
        protected NumTextBoxPropertyViewModel _startNumPunkty;
        protected NumTextBoxPropertyViewModel _startNumPunktz;

        protected NumTextBoxPropertyViewModel _endNumPunktx;
        protected NumTextBoxPropertyViewModel _endNumPunkty;
        protected NumTextBoxPropertyViewModel _endNumPunktz;

        protected NumVarTextBoxPropertyViewModel _kreistaschdurchmesser;

        protected NumTextBoxPropertyViewModel _orientierungX;
        protected NumTextBoxPropertyViewModel _orientierungY;
        protected NumTextBoxPropertyViewModel _orientierungZ;

        protected NumTextBoxPropertyViewModel _partnerFangradius;
        protected NumVarTextBoxPropertyViewModel _rechtecktaschlaenge;
        protected NumVarTextBoxPropertyViewModel _rechtecktaschbreite;
        protected NumVarTextBoxPropertyViewModel _rechtecktaschtiefe;
        protected NumVarTextBoxPropertyViewModel _falzbreite;
        protected NumVarTextBoxPropertyViewModel _eckeRadius;

        protected NumTextBoxPropertyViewModel _werkzeug;
        protected NumTextBoxPropertyViewModel _vorschubXY;
        protected NumTextBoxPropertyViewModel _vorschubZ;
        protected NumTextBoxPropertyViewModel _drehzahl;
        protected NumTextBoxPropertyViewModel _zustellung;
        protected NumTextBoxPropertyViewModel _zustellvorne;
        protected NumTextBoxPropertyViewModel _zustellhinten;
        protected NumTextBoxPropertyViewModel _zustelltiefevorne;
        protected NumTextBoxPropertyViewModel _raster;               

        protected NumVarTextBoxPropertyViewModel _breite;
        protected NumVarTextBoxPropertyViewModel _tiefe;

        protected NumVarTextBoxPropertyViewModel _durchmesser;

        private List<BasePropertyViewModel> _senkungControlsList;
        protected ComboBoxPropertyViewModel _senkungCombo;
        protected NumVarTextBoxPropertyViewModel _senkungTiefe;
        protected NumVarTextBoxPropertyViewModel _senkungDurchmesser;
        protected CheckBoxPropertyViewModel _lineareTeilungCheckBox;

        // inital Start and End Points
        private InitialPoint _initialStartPunkt;

        protected float _vorgabemasseZ;

        private InitialPoint _initialEndPunkt;

        private bool _isToolTipVisible;
        private BasePropertyViewModel _value;
        private bool _inFkt_SetComboBoxValue_SENKUNG;
        private IEnumerable<object> _contextMenu;
        private RelayCommand _addNewRowCommand;
        private RelayCommand _duplicateRowCommand;
        private RelayCommand _removeRowCommand;

        #endregion

        #endregion Points

        #region Constructors

        /// <summary>
        /// The field initializers 700 and 350 run before either constructor body. The first
        /// constructor replaces both with its arguments, and the second keeps them.
        /// </summary>
        float DIMENSION_X = 700;
        float DIMENSION_Y = 350;

        #region new creation/muster creation

        /// <summary>
        /// Constructor for an item with default dimensions. kmsBearb must not be null: the KmsBearb
        /// setter tolerates null, but the following lines read Insert_I, End_Pt_I and Orient_X from
        /// it directly.
        /// </summary>
        public MvkbearbItemViewModel(IBearbeitung kmsBearb, BearbeitungType type,
                                     float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ, bool newItem)
        {
            _type = type;
            _fieldIdType = FIELD_ID.RASTER; // default, dieser Wert macht sonst probleme ( ich vermute das dieser wert immer offen ist, z.b. beim Typwechsel der Bearbeitung kommt es ansonsten zur einer exception
            // Runs before KmsBearb is assigned and works only from the argument it is given.
            this.UpdateSenkungDurchmesser(kmsBearb);
            this.KmsBearb = kmsBearb;

            // Both memorizers start fresh for every item, so nothing carries over between rows.
            _lineareTeilungMemorizer = new string[6];
            _lineareTeilungMemorizerFloat = new[] { 0, 0, 0, 0, 0, 0f };
            _lineareTeilung = false;


            imos.MVVMHelper.ServiceLocator.TryResolve(out _dataList);

            // Loads the orientation entries once per instance. The property setter raises a change
            // notification for this list.
            OrientierungSet = _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG_ORIENTIERUNG);

            // Starts empty. Rows are added only when FillPropertyGrid runs after construction.
            this.Properties = new ObservableCollection<BasePropertyViewModel>();

            // Takes a snapshot of the operation's insertion index and X/Y at construction time.
            // Later assignments to KmsBearb do not refresh this snapshot.
            _initialStartPunkt = new InitialPoint();
            _initialStartPunkt.Pos = _kmsBearb.Insert_I;
            _initialStartPunkt.X = _kmsBearb.Insert_X;
            _initialStartPunkt.Y = _kmsBearb.Insert_Y;

            // Same snapshot for the end point, taken from the End_Pt fields.
            _initialEndPunkt = new InitialPoint();
            _initialEndPunkt.Pos = _kmsBearb.End_Pt_I;
            _initialEndPunkt.X = _kmsBearb.End_Pt_X;
            _initialEndPunkt.Y = _kmsBearb.End_Pt_Y;

            _typeBearbeitungen = BearbType.KMS;


            #region Vorgabemasse

            // Copies the arguments as given, including zero or negative values. SetVorgabemasse,
            // by contrast, only accepts positive values.
            DIMENSION_X = vorgabemasseX;
            DIMENSION_Y = vorgabemasseY;

            #endregion

            // Turns the three orientation components into a single index so that the orientation
            // can be handled as one choice.
            _orientierungIndex = (int)OrientierungTransform.ConvertXYZIntoOrienterung(_kmsBearb.Orient_X, _kmsBearb.Orient_Y, _kmsBearb.Orient_Z);             // Konvertieren der 3 Orientierungsparameter in einen Index                        

            _orientierungPunkte = new OrientierungTransform.OrientierungPunkt();
            // GetType().GUID is the GUID of the runtime type, so every instance of the same
            // subclass passes the same value here.
            this.SetUniqueIdString(nameof(MvkbearbItemViewModel), this.GetType().GUID);
        }

        /// <summary>
        /// Same setup as the other constructor except that it marks the item as MVK and keeps the
        /// default dimensions of 700 and 350.
        /// </summary>
        public MvkbearbItemViewModel(IBearbeitung kmsBearb, BearbeitungType type, bool newItem)
        {
            _type = type;
            _fieldIdType = FIELD_ID.RASTER; // default, dieser Wert macht sonst probleme ( ich vermute das dieser wert immer offen ist, z.b. beim Typwechsel der Bearbeitung kommt es ansonsten zur einer exception
            this.UpdateSenkungDurchmesser(kmsBearb);
            this.KmsBearb = kmsBearb;
            _lineareTeilung = false;
            _lineareTeilungMemorizer = new string[6];
            _lineareTeilungMemorizerFloat = new[] { 0, 0, 0, 0, 0, 0f };

            imos.MVVMHelper.ServiceLocator.TryResolve(out _dataList);

            OrientierungSet = _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG_ORIENTIERUNG);

            this.Properties = new ObservableCollection<BasePropertyViewModel>();

            _initialStartPunkt = new InitialPoint();
            _initialStartPunkt.Pos = _kmsBearb.Insert_I;
            _initialStartPunkt.X = _kmsBearb.Insert_X;
            _initialStartPunkt.Y = _kmsBearb.Insert_Y;

            _initialEndPunkt = new InitialPoint();
            _initialEndPunkt.Pos = _kmsBearb.End_Pt_I;
            _initialEndPunkt.X = _kmsBearb.End_Pt_X;
            _initialEndPunkt.Y = _kmsBearb.End_Pt_Y;

            // This is the only field that differs between the two constructors apart from the
            // dimensions.
            _typeBearbeitungen = BearbType.MVK;
            _orientierungIndex = (int)OrientierungTransform.ConvertXYZIntoOrienterung(_kmsBearb.Orient_X, _kmsBearb.Orient_Y, _kmsBearb.Orient_Z);             // Konvertieren der 3 Orientierungsparameter in einen Index                        
            _orientierungPunkte = new OrientierungTransform.OrientierungPunkt();
            this.SetUniqueIdString(nameof(MvkbearbItemViewModel), this.GetType().GUID);
        }

        #endregion

        #region Factory-Methoden

        /// <summary>
        /// Factory-Methode, weil in diesem Konstruktor zwar geregelt wird, was die Properties darstellen sollen, es aber
        /// nicht mÃ¶glich ist, die allerdings noch nicht befÃ¼llten Properties mit Werten zu fÃ¼llen. Wir haben also zwar die Properties 
        /// (und sind auch ein Datacontext des PropertyGrids) aber die Properties haben keine Werte und fÃ¼llen somit auch nicht das
        /// PropertyGrid. Diesen Vorgang muss man nach dem Konstruktor einer(!) Methode(!?) Ã¼berlassen. Das wird von den Gurus auch
        /// als "Ideal" empfunden und Ã¼berlÃ¤sst es nach dem Abschluss eines Konstruktors einer Factory-Methode, diesen letzten Schliff
        /// im Hinblick auf das noch zu fÃ¼llende PropertyGrid vorzunehmen.
        /// </summary>
        /// <param name="kmsBearb"></param>
        /// <param name="type"></param>
        /// <param name="vorgabemasseX"></param>y
        /// <param name="vorgabemasseY"></param>
        /// <param name="vorgabemasseZ"></param>
        /// <param name="newItem"></param>
        /// <returns></returns>
        public static MvkbearbItemViewModel GetNewInstance(IBearbeitung kmsBearb, BearbeitungType type,
                                                           float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ,
                                                           bool newItem)
        {
            // Whatever operation type is passed, the concrete class created is
            // SimpleMvkbearbItemViewModel. Its Properties stay empty until FillPropertyGrid is
            // called.
            return new SimpleMvkbearbItemViewModel(kmsBearb, type, vorgabemasseX, vorgabemasseY, vorgabemasseZ, newItem);
        }

        /// <summary>
        /// Factory-Methode, weil in diesem Konstruktor zwar geregelt wird, was die Properties darstellen sollen, es aber
        /// nicht mÃ¶glich ist, die allerdings noch nicht befÃ¼llten Properties mit Werten zu fÃ¼llen. Wir haben also zwar die Properties 
        /// (und sind auch ein Datacontext des PropertyGrids) aber die Properties haben keine Werte und fÃ¼llen somit auch nicht das
        /// PropertyGrid. Diesen Vorgang muss man nach dem Konstruktor einer(!) Methode(!?) Ã¼berlassen. Das wird von den Gurus auch
        /// als "Ideal" empfunden und Ã¼berlÃ¤sst es nach dem Abschluss eines Konstruktors, einer Factory-Methode, diesen letzten Schliff
        /// im Hinblick auf das noch zu fÃ¼llende PropertyGrid vorzunehmen.
        /// </summary>
        /// <param name="kmsBearb"></param>
        /// <param name="type"></param>
        /// <param name="newItem"></param>
        /// <returns></returns>
        public static MvkbearbItemViewModel GetNewInstance(IBearbeitung kmsBearb, BearbeitungType type, bool newItem)
        {
            // Same as the overload above, but it goes through the constructor that keeps the
            // default dimensions.
            return new SimpleMvkbearbItemViewModel(kmsBearb, type, newItem);
        }

        #endregion

        #endregion

        #region public Properties

        #region Expander Switch

        /// <summary>
        /// The setter neither writes back into Insert_I nor raises a change notification. The next
        /// assignment of KmsBearb recomputes the value from the bit.
        /// </summary>
        public bool BearbeitungenLineareTeilung
        {
            get { return _bearbeitungenLineareTeilung; }
            set { _bearbeitungenLineareTeilung = value; }

        }

        public event EventHandler OnImageShiftClick;

        public Visibility Vis { get; set; }
        #endregion

        public event EventHandler OnFavoritClick;

        /// <summary>
        /// The setter is protected so that only the class and its subclasses can change the type
        /// that FillPropertyGrid switches on.
        /// </summary>
        public BearbeitungType Type
        {
            get { return _type; }
            protected set { _type = value; }
        }

        public DataListElement OrientierungSelected
        {
            get { return _orientierungSelected; }
            set { _orientierungSelected = value; }
        }

        public ObservableCollection<DataListElement> OrientierungSet
        {
            get { return _orientierung; }
            // Raises a change notification so that a bound dropdown reloads when the list is
            // replaced.
            set { _orientierung = value; OnPropertyChanged(() => this.OrientierungSet); }
        }

        public IBearbeitung KmsBearb
        {
            get
            {
                return _kmsBearb;
            }
            set
            {
                // A null value is stored as is. In that case the division flag keeps its previous
                // value, because the bit test runs only for a non-null operation.
                _kmsBearb = value;

                if (_kmsBearb != null)
                {
                    _bearbeitungenLineareTeilung = ((_kmsBearb.Insert_I & 8) != 0);
                }
            }
        }


        /// <summary>
		///   Bool for Controlling Textvisibility for Label 
		///   </summary>
		public bool IsToolTipVisible
        {
            get { return _isToolTipVisible; }
            set
            {
                // Also notifies ToolTip, because ToolTip is computed from this flag and has no
                // setter of its own.
                SetProperty(ref _isToolTipVisible, value, () => IsToolTipVisible);
                OnPropertyChanged(() => ToolTip);
            }
        }

        /// <summary>
        ///   Returns a ToolTip Value for Controlling Textvisibility for Label
        ///   </summary>
        public string ToolTip
        {
            get
            {
                // Returns an empty string while the flag is off, so the label shows no text.
                // Otherwise it returns the translated message, with the English text as fallback.
                string ret = string.Empty;
                if (_isToolTipVisible)
                {
                    ret = this.Translate(5309, "The contour contains points that reference the corner of a part.\n In order to define an insertion point with linear division for this contour, \nall line segments must reference the endpoint of the previous \nline segment");
                }

                return ret;
            }
        }

        public BasePropertyViewModel ValueSnapin
        {
            get { return _value; }
            set{
                // Assigned in FillPropertyGrid only for E10 operations, which get an editable
                // favorite combo box for inner contours.
                _value = value;OnPropertyChanged(() => ValueSnapin);
            }
        }
  #endregion

        #region public Methods

        /// <summary>
        /// Vorgabemass schÃ¶pfen, wird hier gesetzt
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        public void SetVorgabemasse(float x, float y, float z)
        {
            // The z argument is ignored, and a non-positive x or y keeps the current dimension.
            // For example, SetVorgabemasse(0, 500, 10) leaves DIMENSION_X as it was and sets
            // DIMENSION_Y to 500.
            if (x > 0)
                DIMENSION_X = x;
            if (y > 0)
                DIMENSION_Y = y;
        }

        public override ObservableCollection<BasePropertyViewModel> GetPropertiesExpander()
        {
            // Returns the same collection instance that FillPropertyGrid fills, so rows added
            // later still show up through this reference.
            return Properties;
        }

        public override void FillPropertyGrid(string name)
        {
            // Chooses how rows are built from the operation type. The six simple types use
            // FillPropertyGridItems. E77 and E2 do the same and then recompute the orientation
            // index. E10 builds the inner-contour rows. Any other type adds no rows, but the steps
            // after the switch still run.
            switch (_type)
            {
                case BearbeitungType.E5: // bohrung
                case BearbeitungType.E4: // message
                case BearbeitungType.E6: // taschfraesung
                case BearbeitungType.E7: // kreistaschfraesung
                case BearbeitungType.E8: // rechtecktaschfraesung
                case BearbeitungType.E1: // eckenbearbeitung                        
                  this.FillPropertyGridItems();
                    break;
              case BearbeitungType.E77: // nutfraesung
                {
                  this.FillPropertyGridItems();

                  _orientierungIndex =
                      (int) OrientierungTransform.ConvertXYZIntoOrienterung(_kmsBearb.Orient_X, _kmsBearb.Orient_Y,
                                                                            _kmsBearb.Orient_Z);
                }
                    break;
                case BearbeitungType.E2: // lochreihe

                {
                    this.FillPropertyGridItems();
                    _orientierungIndex =
                        (int)OrientierungTransform.ConvertXYZIntoOrienterung(_kmsBearb.Orient_X, _kmsBearb.Orient_Y, _kmsBearb.Orient_Z);                    
                }
                    break;
                case BearbeitungType.E10: // innenkonturen
                {
                    this.FillPropertyGridInnenKonturen();
                    ValueSnapin = CreateGridFavoriteEditableComboBox(FIELD_ID.INNENKONTUREN, _kmsBearb,
                                                                     FavoriteListType.BEARBEITUNG_INNENKONTUREN, true);
                }                    
                    break;
            }
            // Order matters here. The division state must be read from the stored strings before
            // UpdateLineareTeilung applies it. ResetChagned runs last so that the values loaded
            // above are not reported as changes.
            InitilizeLineareTeilung();
            UpdateLineareTeilung(_lineareTeilung);
            updateOrientierungVisuality();
            ResetChagned(); // IsChanged for StartWert should be set false, because its changed without action but by deserialisation.
        }

        /// <summary>
        /// Clears IsChanged on the start point rows. Each block is null-checked, so types that
        /// never created those rows are skipped.
        /// </summary>
        private void ResetChagned()
        {
            if (_startNumPunktx != null)
            {
                _startNumPunktx.IsChanged = false;
                _startNumPunkty.IsChanged = false;
            }
            if (_startNumPunkty != null)
            {
                _startNumPunkty.IsChanged = false;
                _startNumPunkty.IsChanged = false;
            }
            if (_startNumPunktz != null)
            {
                _startNumPunktz.IsChanged = false;
                _startNumPunktz.IsChanged = false;
            }
        }

        /// <summary>
        /// Decides whether linear division is active from the stored strings. Point-like operations
        /// need all three start strings. Line-like operations (E2, E77, E9, E10) also need all
        /// three end strings. For example, SPlinx "10", SPliny empty and SPlinz "5" give false.
        /// Types not listed leave _lineareTeilung unchanged.
        /// </summary>
        protected void InitilizeLineareTeilung()
        {
            switch (_type)
            {
                case BearbeitungType.E5: // bohrung
                case BearbeitungType.E4: // message
                case BearbeitungType.E6: // taschfraesung
                case BearbeitungType.E7: // kreistaschfraesung
                case BearbeitungType.E8: // rechtecktaschfraesung
                case BearbeitungType.E1: // eckenbearbeitung
                  {
                    if (!string.IsNullOrEmpty(_kmsBearb.SPlinx) && !string.IsNullOrEmpty(_kmsBearb.SPliny) && !string.IsNullOrEmpty(_kmsBearb.SPlinz))
                    {
                      _lineareTeilung = true;
                      // Sets the check box to match the stored state and then clears IsChanged, so
                      // this programmatic update is not treated as an edit.
                      _lineareTeilungCheckBox.Value = _lineareTeilung;
                      _lineareTeilungCheckBox.IsChanged = false;
                    }
                    else
                    {
                      _lineareTeilung = false;
                      _lineareTeilungCheckBox.Value = _lineareTeilung;
                      _lineareTeilungCheckBox.IsChanged = false;
                    }
                    break;
                  }
                case BearbeitungType.E2: // lochreihe
                case BearbeitungType.E77: // nutfraesung
                case BearbeitungType.E9: // NC
                case BearbeitungType.E10: // innenkonturen
                {
                    if (!string.IsNullOrEmpty(_kmsBearb.SPlinx) && !string.IsNullOrEmpty(_kmsBearb.SPliny) && !string.IsNullOrEmpty(_kmsBearb.SPlinz) &&
                        !string.IsNullOrEmpty(_kmsBearb.EPlinx) && !string.IsNullOrEmpty(_kmsBearb.EPliny) && !string.IsNullOrEmpty(_kmsBearb.EPlinz))
                    {
                        _lineareTeilung = true;
                        _lineareTeilungCheckBox.Value = _lineareTeilung;
                        _lineareTeilungCheckBox.IsChanged = false;
                    }
                    else
                    {
                        _lineareTeilung = false;
                        _lineareTeilungCheckBox.Value = _lineareTeilung;
                        _lineareTeilungCheckBox.IsChanged = false;
                    }
                }
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Builds the two linear-division rows used by inner contours. Both rows use the same label
        /// text, so an " x" or " y" suffix tells them apart. They are added in x, y order, and then
        /// UpdateInnenkonturenLineare runs with the operation's name.
        /// </summary>
        private void FillPropertyGridInnenKonturen()
        {
            _innenKonturenLineareTeilungX = CreateFavoriteVarEditableComboBox(1012, "Lineare Unterteilung",
                                                                    FIELD_ID.LINEARE_UNTERTEILUNG_X, _kmsBearb,
                                                                    FavoriteListType.BEARBEITUNG_INNENKONTUREN_LINEARE_TEILUNG,
                                                                    true);
            _innenKonturenLineareTeilungX.Label += " x";
            _innenKonturenLineareTeilungY = CreateFavoriteVarEditableComboBox(1012, "Lineare Unterteilung",
                                                                     FIELD_ID.LINEARE_UNTERTEILUNG_Y, _kmsBearb,
                                                                     FavoriteListType.BEARBEITUNG_INNENKONTUREN_LINEARE_TEILUNG,
                                                                     true);
            _innenKonturenLineareTeilungY.Label += " y";

            Properties.Add(_innenKonturenLineareTeilungX);
            Properties.Add(_innenKonturenLineareTeilungY);

            UpdateInnenkonturenLineare(_kmsBearb.Name);
        }

        #region Methoden für die Abtrennung der xxxItem VM

        /// <summary>
        /// Abstrakte Methode zur Befüllung des PropertyGrids vor EnergieNut
        /// </summary>
        protected abstract void FillPropertyGridNut();
        /// <summary>
        /// Abstrakte Methode zur Befüllung des PropertyGrids vor Lochreihe.
        /// Die beiden Methoden FillPropertyGridXXX müssen getrennt bleiben, wegen der Orientierungs-Anzeige
        /// </summary>
        protected abstract void FillPropertyGridLochreihe();
        /// <summary>
        /// Subclasses implement this to react to an orientation type given as an integer.
        /// </summary>
        protected abstract void updateOrientierung(int typeInt);
        #endregion Methoden für die Abtrennung der xxxItem VM

        #region IGridViewAddNewRowViewModel Members

        /// <summary>
        /// Event for the grid's add-new-row interface. Subscribers are told when a new row is
        /// requested.
        /// </summary>
        public event EventHandler OnAddNewRow;

        #endregion

        #region IGridViewDuplicateRowViewModel Members

        /// <summary>
        /// Event for the duplicate-row interface. It lets the grid copy this row.
        /// </summary>
        public event EventHandler OnDuplicateRow;

        #endregion

        #region IGridViewRemoveRowViewModel Members

        /// <summary>
        /// Event for the remove-row interface. It lets the grid drop this row.
        /// </summary>
        public event EventHandler OnRemoveRow;

        #endregion
    }
}
