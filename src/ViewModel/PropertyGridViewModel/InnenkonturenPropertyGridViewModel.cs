/*
 * Edits one named inner contour in a property grid. The contour's rows are loaded by name and type
 * CONTOUR, wrapped in a ContourConverterUiVsDb, and turned into one child view model per start
 * point, line or arc. The start row with Id 0 becomes the master record, and the default-dimension
 * and profile/depth groups read and write that record through the typed getter and setter
 * overrides. Mass Z is the exception: it lives only in a field and is used to scale relative
 * depths. Each refresh of the top painter flattens every child's row into key/value pairs, and
 * string and combo edits first snapshot the children's values so change marks can be compared
 * against them. SaveData replaces all stored rows of the name, while SaveAs inserts the rows again
 * under a new name.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements;
using ElementManagerControl.ViewModel.InteractiveControls;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using WPFFramework.Services.Message;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// PropertyGridViewModel of Innenkonturen. 
    /// </summary>
    public class InnenkonturenPropertyGridViewModel : BasePropertyGridViewModel
    {
        #region private fields

        /// <summary>
        /// Combo of the line element whose linear-division button was clicked last; it is set just
        /// before the navigate message is sent.
        /// </summary>
        private FavoriteEditableComboBoxPropertyViewModel _linearDivision;

        /// <summary>
        /// Resolved in the constructor; stays null when the service locator has no favourite list
        /// registered.
        /// </summary>
        private IimosFavoriteList _favouriteList = null;

        /// <summary>
        /// Replaced by a new image control each time a property item gets focus.
        /// </summary>
        private BaseInteracviteControlViewModel _interactiveControlBottom;

        /// <summary>
        /// Kept so Mass Z can be shown again after a non-positive entry is reset to the default.
        /// </summary>
        private NumTextBoxPropertyViewModel _massZControl;

        /// <summary>
        /// Kept so the depth text is redisplayed when Mass Z changes, because a relative depth is
        /// shown scaled by Mass Z.
        /// </summary>
        private NumTextBoxPropertyViewModel _tiefeControl;

        /// <summary>
        /// Depth reference combo; its Image is cleared when a new key is chosen so the old picture
        /// is not left showing.
        /// </summary>
        private ComboBoxPropertyViewModel _comboTiefenbezug;

        private ComboBoxPropertyViewModel _comboOrientierung;

        private ComboBoxPropertyViewModel _comboRadiuskorrektur;

        /// <summary>
        /// Mass Z value. It is never written to a row, and SetStringValue puts it back to the
        /// default whenever an entry is at or below zero.
        /// </summary>
        private float _massZ;

        private FavoriteComboBoxPropertyViewModel _profil;

        /// <summary>
        /// Resolved in the constructor and used only by the profile combo's button handler; the
        /// linear-division handler and the message receivers use _messageBroker instead.
        /// </summary>
        private IMessageBroker _messageBrocker;

        /// <summary>
        /// Source of the depth reference, orientation and radius correction lists shown in the
        /// combos.
        /// </summary>
        private IimosDataList _dataList = null;

        /// <summary>
        /// Master row: the start element of type "S" with Id 0 chosen in createElements, or an
        /// empty row made by GetMainDataBaseItem. The default-dimension and profile/depth groups
        /// bind to it.
        /// </summary>
        protected Contelem _contelem;

        /// <summary>
        /// Built from the rows loaded by name; createElements walks its ConCollection, and every
        /// child receives the same instance.
        /// </summary>
        private ContourConverterUiVsDb _uiVsDbConverter;

        /// <summary>
        /// Child view models in the order of the converter's rows; null before the first build and
        /// after DestroyElements.
        /// </summary>
        private ObservableCollection<KonturPropertyGridViewModel> _elements;

        /// <summary>
        /// Group shown as the element list; each created child is added to its Properties as well
        /// as to _elements.
        /// </summary>
        private GroupPropertyViewModel _groupElemente;

        private ImosGenPainterControlViewModel _imosGenPainterControl;

        /// <summary>
        /// Number of the selected edge, sent to the painter as DRAWING.SELECTED_EDGE; it starts at
        /// 1 and follows the focused child or the section a child reports.
        /// </summary>
        private int _num;

        /// <summary>
        /// Snapshot with one inner list per child of IsChanged/Value pairs for numeric, favourite
        /// and combo properties, filled by newItem_OnCollectOldValues.
        /// </summary>
        private IList<IList<Values>> _listChanged;

        #endregion private fields

        #region public properties and fields

        /// <summary>
        /// Normally the painter. OnFocusedItem sets it to null for a moment; this setter raises no
        /// notification, so callers raise it themselves.
        /// </summary>
        public BaseInteracviteControlViewModel InteractiveControlTop
        {
            get;
            set;
        }

        /// <summary>
        /// When true, CreateProperies keeps the existing children and leaves the element group out
        /// of the grid.
        /// </summary>
        public bool IsImport
        {
            get;
            set;
        }

        public BaseInteracviteControlViewModel InteractiveControlBottom
        {
            get { return _interactiveControlBottom; }
            set { _interactiveControlBottom = value; OnPropertyChanged(() => InteractiveControlBottom); }
        }

        /// <summary>
        /// Shown for Mass X whenever the row's Point2x is 0.
        /// </summary>
        private string DEFAULT_MASS_X = "700.00";
        private string DEFAULT_MASS_Y = "500.00";
        /// <summary>
        /// Parsed into _massZ by the constructor, and parsed again when a Mass Z entry is at or
        /// below zero.
        /// </summary>
        private string DEFAULT_MASS_Z = "19.00";

        #endregion public properties and fields

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public InnenkonturenPropertyGridViewModel()
        {
            // _massZ starts at the default so relative depths can be shown before any Mass Z
            // entry.
            DataFieldConverter.ConvertFloatFromString(DEFAULT_MASS_Z, f => _massZ = f);

            // A failed resolve leaves the field null; the same holds for the two services below.
            ServiceLocator.TryResolve<IimosDataList>(out _dataList);

            ServiceLocator.TryResolve<IMessageBroker>(out _messageBrocker);

            ServiceLocator.TryResolve<IimosFavoriteList>(out _favouriteList);

            _num = 1;

            _listChanged = new List<IList<Values>>();

            // Created once here and handed to every child in createElements; Deinitialize disposes
            // it.
            _imosGenPainterControl = new ImosGenPainterControlViewModel("INNER_CONTOUR");

            InteractiveControlTop = _imosGenPainterControl;
        }

        #endregion constructor

        #region overwritten functions

        /// <summary>
        /// Registers the refresh handler; Deinitialize removes the same handler, so the two must
        /// stay paired.
        /// </summary>
        protected override void Initialize()
        {
            if (_messageBroker != null)
            {
                _messageBroker.AddReceiver<IRefreshInteractiveControlMessage>(RefreshInteractiveControlTop);
            }

            base.Initialize();
        }

        /// <summary>
        /// Undoes what createElements attached: the shared painter reference and the section and
        /// refresh handlers. The division handler is removed only from line children, because only
        /// those received it. Each child is then disposed, and the list is emptied and set to null,
        /// which RefreshElementValues and elementeControlParameters treat as "no children".
        /// </summary>
        private void DestroyElements()
        {
            if (_elements != null)
            {
                foreach (var item in _elements)
                {
                    item.ImosGenPainterControl = null;
                    item.OnSelectedSection -= newItem_OnSelectedSection;
                    item.OnRefresh -= uiVsDbConverter_OnRefresh;
                    if (item is LiniePropertyGridViewModel)
                    {
                        item.OnLinearDivisionClick -= newItem_OnLinearDivisionClick;
                    }
                    item.Dispose();
                }
                _elements.Clear();
                _elements = null;
            }
        }

        /// <summary>
        /// Children are torn down first, then the message receiver is removed, and the painter is
        /// disposed last before the base call.
        /// </summary>
        protected override void Deinitialize()
        {
            DestroyElements();

            if (_messageBroker != null)
            {
                _messageBroker.RemoveReceiver<IRefreshInteractiveControlMessage>(RefreshInteractiveControlTop);
            }

            if (_imosGenPainterControl != null)
            {
                _imosGenPainterControl.Dispose();
                _imosGenPainterControl = null;
            }
            base.Deinitialize();
        }

        /// <summary>
        /// Name is set first because FillGroupPropertyElemente loads the rows by it.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            Name = name;
            // Fill Property Grid with data 
            CreateProperies();
            InteractiveControlTop = _imosGenPainterControl;
            RefreshInteractiveControlTop();
        }

        /// <summary>
        /// The element group is built first because createElements assigns _contelem, and the
        /// default-dimension and profile/depth groups bind to it. In import mode nothing is
        /// rebuilt, so the earlier _contelem and children stay in place.
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<WPFFramework.ViewModel.BasePropertyViewModel> viewModels = new ObservableCollection<WPFFramework.ViewModel.BasePropertyViewModel>();

            GroupPropertyViewModel groupKontur = null;

            if (!IsImport)
            {
                DestroyElements();
                groupKontur = FillGroupPropertyElemente();
                groupKontur.Icon = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.NO_IMAGE);
            }

            var groupVorgabemasse = FillGroupPropertyVorgabemasse();
            groupVorgabemasse.Icon = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.PG_EXPSAMPLEDIMENSION_16);

            var groupProfilTiefe = FillGroupPropertyProfilTiefe();
            groupProfilTiefe.Icon = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.STDAT_KONTUR_PROFTIEFE);

            // Display order is default dimensions, profile/depth, then elements.
            viewModels.Add(groupVorgabemasse);
            viewModels.Add(groupProfilTiefe);
            if (!IsImport)
            {
                viewModels.Add(groupKontur);
            }

            AddDbUsedByGroup(viewModels, _contelem);

            // The old properties are destroyed only after the new set has been built completely.
            DestroyProperties();

            Properties = viewModels;

            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// Builds the depth, depth reference, width, profile, orientation, clearing and radius
        /// correction editors, all bound to the master row.
        /// </summary>
        private GroupPropertyViewModel FillGroupPropertyProfilTiefe()
        {
            GroupPropertyViewModel groupProfilTiefe = new GroupPropertyViewModel();
            ObservableCollection<DataListElement> listTiefenbezug = _dataList.GetList(IMOSDATALIST_TYPE.TIEFENBEZUG_KONTUR_LIST);
            ObservableCollection<DataListElement> listOrientierung = _dataList.GetList(IMOSDATALIST_TYPE.ORIENTIERUNG_IKONTUR_LIST);
            ObservableCollection<DataListElement> listRadiuskorrektur = _dataList.GetList(IMOSDATALIST_TYPE.RADIUSKORREKTUR_IKONTUR);

            groupProfilTiefe.Label = Translate(10738, "Profil und Tiefe");
            groupProfilTiefe.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_PROFTIEFE);

            // Depth, depth reference, profile, orientation and radius correction controls are
            // stored in fields so later edits can refresh them or reset their image.
            _tiefeControl = CreateNumTextBox(5173, "Tiefe", FIELD_ID.TIEFE, _contelem, NumBasePropertyViewModel.CONV_TYPE.POS_ALL);
            groupProfilTiefe.Properties.Add(_tiefeControl);

            _comboTiefenbezug = CreateComboBox(5231, "Tiefenbezug", FIELD_ID.TIEFENBEZUG, _contelem, listTiefenbezug);
            groupProfilTiefe.Properties.Add(_comboTiefenbezug);

            // Width is read through Swidth only (see GetStringValue).
            NumVarTextBoxPropertyViewModel numVar = CreateNumVarTextBox(5264, "Breite",
                                                                        FIELD_ID.BREITE, _contelem, NumBasePropertyViewModel.CONV_TYPE.POS_ALL);
            groupProfilTiefe.Properties.Add(numVar);

            _profil = CreateFavoriteEditableComboBox(5044, "Profil", FIELD_ID.PROFIL, _contelem, FavoriteListType.KONTUR_PROFIL_LIST);
            // The field id travels in the navigate message that the profile button sends.
            _profil.FieldId = FIELD_ID.PROFIL.ToString();
            groupProfilTiefe.Properties.Add(_profil);

            _comboOrientierung = CreateComboBox(326, "Orientierung", FIELD_ID.ORIENTIERUNG, _contelem, listOrientierung);
            groupProfilTiefe.Properties.Add(_comboOrientierung);

            groupProfilTiefe.Properties.Add(CreateCheckBox(5677, "Ausräumen (nur Visualisierung)", FIELD_ID.AUSRAEUMEN, _contelem));

            _comboRadiuskorrektur = CreateComboBox(6824, "Radiuskorrektur",
                                                    FIELD_ID.RADIUSKORREKTUR, _contelem, listRadiuskorrektur);
            groupProfilTiefe.Properties.Add(_comboRadiuskorrektur);

            groupProfilTiefe.Properties.Add(new EmptyPropertyViewModel());

            return groupProfilTiefe;
        }

        /// <summary>
        /// Mass X and Mass Y write into the master row, while Mass Z writes into _massZ; the Mass Z
        /// control is kept for redisplay.
        /// </summary>
        public GroupPropertyViewModel FillGroupPropertyVorgabemasse()
        {
            GroupPropertyViewModel groupVorgabemasse = new GroupPropertyViewModel
            {
                Label = Translate(5078, "Vorgabemaße"),
                Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_VORG),
                Properties =
                {
                    CreateNumTextBox(9130, "Mass X", FIELD_ID.MASS_X, _contelem, NumBasePropertyViewModel.CONV_TYPE.POS_ALL),
                    CreateNumTextBox(9131, "Mass Y", FIELD_ID.MASS_Y, _contelem, NumBasePropertyViewModel.CONV_TYPE.POS_ALL)
                }
            };

            _massZControl = CreateNumTextBox(9766, "Mass Z", FIELD_ID.MASS_Z, _contelem, NumBasePropertyViewModel.CONV_TYPE.POS_ALL);
            groupVorgabemasse.Properties.Add(_massZControl);

            groupVorgabemasse.Properties.Add(new EmptyPropertyViewModel());
            return groupVorgabemasse;
        }

        /// <summary>
        /// Füllt die Gruppe mit den Zeichnungselementen
        /// </summary>
        public GroupPropertyViewModel FillGroupPropertyElemente()
        {
            // Creates the group, loads the rows, builds the converter and fills the group with one
            // child per supported row.
            _groupElemente = new ElementePropertyGridViewModel();
            _groupElemente.Label = Translate(5107, "Elemente");
            _groupElemente.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ELEMENTE);

            ContelemCollection collection = new ContelemCollection(_sqlConnect);
            _elements = new ObservableCollection<KonturPropertyGridViewModel>();

            // Rows are selected by the contour name and the CONTOUR type.
            var con = collection.GetimosDataCollection(Name, ContelemCollection.CONTTYPE.CONTOUR);

            _uiVsDbConverter = new ContourConverterUiVsDb(con);

            // The snapshot is emptied just before createElements runs, so no old change marks are
            // compared on this path.
            if (_listChanged != null)
            {
                _listChanged.Clear(); 
                createElements(con, null, _listChanged);
            }

            return _groupElemente;
        }

        #endregion  public functions

        /// <summary>
        /// If any child row has Sys set, the whole contour reports DATA_WRITE_PROTECTED; otherwise
        /// the result is NONE.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags status = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_elements.Any(item => item.Contelem != null && item.Contelem.Sys))
            {
                status |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }
            return status;
        }

        /// <summary>
        /// Deletes every stored row of the name, inserts the master, then inserts each child whose
        /// row Id is not 0. The master sits in _elements as well, with Id 0, so that filter keeps
        /// it from being inserted a second time.
        /// </summary>
        public void SaveData()
        {
            if (_elements != null && _contelem != null)
            {
                ContelemCollection.DeleteContelemeByCnameType(_sqlConnect, Name, ContelemCollection.CONTTYPE.CONTOUR.ToString());
                _contelem.Insert();
                foreach (var item in _elements)
                {
                    if (item.Contelem.Id != 0)
                    {
                        item.Contelem.Insert();
                    }
                }
            }
        }

        /// <summary>
        /// Nothing is deleted here, so rows under the old name remain. The in-memory rows are
        /// renamed in place and carry the new name afterwards.
        /// </summary>
        public void SaveAs(string newName)
        {
            if (_elements != null && _contelem != null)
            {
                _contelem.CName = newName;
                _contelem.Insert();
                foreach (var item in _elements)
                {
                    if (item.Contelem.Id != 0)
                    {
                        item.Contelem.CName = newName;
                        item.Contelem.Insert();
                    }
                }
            }
        }

        /// <summary>
        /// Static so rows can be removed without an open grid. The favourite entry is removed only
        /// when the favourite list can be resolved.
        /// </summary>
        public static void DeleteData(ISQLConnect _sqlConnect, string itemName, bool p)
        {
            ContelemCollection.DeleteContelemeByCnameType(_sqlConnect, itemName, ContelemCollection.CONTTYPE.CONTOUR.ToString());

            IimosFavoriteList favoriteList = null;
            if (ServiceLocator.TryResolve(out favoriteList))
            {
                favoriteList.RemoveFavourite(FavoriteListType.ELEMENTMANAGER_KONTUR_FAVORIT_ITEMS, itemName);
            }
        }

        /// <summary>
        /// Creates an empty row on demand so the base class always receives an item, even before
        /// any contour is loaded.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_contelem == null)
            {
                _contelem = new Contelem(_sqlConnect);
                _contelem.ReadEmptyFields();
            }
            return _contelem;
        }

        #region getter and setter function

        /// <summary>
        /// Same pattern as the other getters: a null row gives the empty string, and a key that is
        /// not FIELD_ID or a row that is not IContelem throws NotSupportedException.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            string retValue = string.Empty;
            if (fields == null)
            {
                return retValue;
            }
            FIELD_ID? field = type as FIELD_ID?;
            if (!field.HasValue || !(fields is IContelem))
            {
                throw new NotSupportedException();
            }
            IContelem contelem = (IContelem)fields;
            switch (field.Value)
            {
                case FIELD_ID.MASS_X:
                    retValue = DataFieldConverter.ConvertToString(contelem.Point2x, contelem.Spoint2x);
                    // 0 counts as unset, so the default 700.00 is shown; Mass Y below works the
                    // same way with 500.00.
                    if (contelem.Point2x == 0f) retValue = DEFAULT_MASS_X.ToString();
                    break;
                case FIELD_ID.MASS_Y:
                    retValue = DataFieldConverter.ConvertToString(contelem.Point2y, contelem.Spoint2y);
                    if (contelem.Point2y == 0f) retValue = DEFAULT_MASS_Y.ToString();
                    break;
                case FIELD_ID.MASS_Z:
                    // Mass Z comes from the field, not from the row.
                    retValue = DataFieldConverter.ConvertToString(_massZ, null);
                    break;
                case FIELD_ID.BREITE:
                    // Only Swidth is supplied; the numeric part is the constant 1.0.
                    retValue = DataFieldConverter.ConvertToString(1.0, contelem.Swidth);
                    break;
                case FIELD_ID.TIEFE:
                    // With reference "R" (any case), Lendia holds per-mille of Mass Z. Example:
                    // Lendia 500 and Mass Z 19 give 500 / 1000 * 19 = 9.5 on screen. For any other
                    // reference, Lendia is shown unchanged.
                    if (String.Compare(contelem.Lendiag,
                        "R", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        retValue = DataFieldConverter.ConvertToString(
                            contelem.Lendia / 1000.0f * _massZ, contelem.Slendia);
                    }
                    else
                    {
                        retValue = DataFieldConverter.ConvertToString(
                            contelem.Lendia, contelem.Slendia);
                    }
                    break;
                default:
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// Returns the value that selects the combo entry: a string key for orientation, depth
        /// reference and profile, and an int index for radius correction.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            object retValue = null;
            if (fields == null)
            {
                return retValue;
            }
            FIELD_ID? field = type as FIELD_ID?;
            if (!field.HasValue || !(fields is IContelem))
            {
                throw new NotSupportedException();
            }
            IContelem contelem = (IContelem)fields;
            switch (field.Value)
            {
                case FIELD_ID.ORIENTIERUNG:
                    retValue = contelem.Direction;
                    break;
                case FIELD_ID.TIEFENBEZUG:
                    retValue = contelem.Lendiag;
                    break;
                case FIELD_ID.RADIUSKORREKTUR:
                    // "0" maps to 0 and "1" to 1; "2" and anything else, including empty, map to
                    // 2. SetComboBoxValue writes these indexes back as text.
                    switch (contelem.Point2xg)
                    {
                        case "0":
                            retValue = 0;
                            break;
                        case "1":
                            retValue = 1;
                            break;
                        case "2":
                        default:
                            retValue = 2;
                            break;
                    }
                    break;
                case FIELD_ID.PROFIL:
                    retValue = contelem.Profile;
                    break;

                default:
                    break;
            }

            return retValue;
        }

        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            bool retValue = false;
            if (fields == null)
            {
                return retValue;
            }
            FIELD_ID? field = type as FIELD_ID?;
            if (!field.HasValue || !(fields is IContelem))
            {
                throw new NotSupportedException();
            }
            IContelem contelem = (IContelem)fields;
            switch (field.Value)
            {
                case FIELD_ID.AUSRAEUMEN:
                    // Only "M" ticks the box, which matches SetCheckBoxValue writing "M" or "R".
                    retValue = (contelem.Point2r == "M" ? true : false);
                    break;

                default:
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// Unlike the other getters, a null row is not returned early: it fails the IContelem test
        /// and throws. The images for depth reference, orientation and radius correction depend on
        /// the master row's keys, and unknown keys give a null image.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? field = type as FIELD_ID?;
            ImageSource retValue = null;
            if (!field.HasValue || !(fields is IContelem))
            {
                throw new NotSupportedException();
            }
            FIELD_ID extendedType = field.Value;
            switch (extendedType)
            {
                case FIELD_ID.MASS_X:
                    retValue = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_VORGX);
                    break;

                case FIELD_ID.MASS_Y:
                    retValue = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_VORGY);
                    break;
                case FIELD_ID.MASS_Z:
                    retValue = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_VORGZ);
                    break;

                case FIELD_ID.TIEFE:
                    retValue = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_TIEFE);
                    break;

                case FIELD_ID.TIEFENBEZUG:
                    switch (_contelem.Lendiag)
                    {
                        case "R":
                            retValue = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_TIEFENBEZUG_RELATIV);
                            break;
                        case "A":
                            retValue = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_TIEFENBEZUG_ABSOLUT);
                            break;
                    }
                    break;
                case FIELD_ID.BREITE:
                    retValue = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_BREITE);
                    break;

                case FIELD_ID.PROFIL:
                    retValue = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_PROFIL);
                    break;

                case FIELD_ID.ORIENTIERUNG:
                    switch (_contelem.Direction)
                    {
                        case "-":
                            retValue = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ORIENTIERUNGOBEN);
                            break;
                        case "+":
                            retValue = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ORIENTIERUNGUNTEN);
                            break;
                    }
                    break;
                case FIELD_ID.AUSRAEUMEN:
                    retValue = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_AUSRAEUMEN);
                    break;
                case FIELD_ID.RADIUSKORREKTUR:
                    switch (_contelem.Point2xg)
                    {
                        case "2":      // Mitte
                            retValue = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_RADIUSKORREKTUR_M);
                            break;
                        case "1":      // links
                            retValue = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_RADIUSKORREKTUR_L);
                            break;
                        case "0":      // rechts
                            retValue = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_RADIUSKORREKTUR_R);
                            break;
                        default:
                            break;
                    }
                    break;
            }
            return retValue;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            if (fields == null)
            {
                return;
            }
            FIELD_ID? field = type as FIELD_ID?;
            if (!field.HasValue || !(fields is IContelem))
            {
                throw new NotSupportedException();
            }
            IContelem contelem = (IContelem)fields;
            // The snapshot is taken before the row changes, so it holds the values from before the
            // edit.
            newItem_OnCollectOldValues(null, null);
            switch (field.Value)
            {
                case FIELD_ID.MASS_X:
                    // If the entry converts to 0, the previous X is restored. The children then
                    // re-read their group values.
                    float oldMassX = contelem.Point2x;
                    DataFieldConverter.ConvertFloatFromString(newValue,
                        f => contelem.Point2x = f, s => contelem.Spoint2x = s);
                    if (contelem.Point2x == 0f)
                    {
                        contelem.Point2x = oldMassX;//221333
                    }
                    RefreshElementValues();
                    break;

                case FIELD_ID.MASS_Y:
                    float oldMassY = contelem.Point2y;
                    DataFieldConverter.ConvertFloatFromString(newValue,
                        f => contelem.Point2y = f, s => contelem.Spoint2y = s);
                    if (contelem.Point2y == 0f)
                    {
                        contelem.Point2y = oldMassY;//221333
                    }
                    RefreshElementValues();
                    break;

                case FIELD_ID.MASS_Z:
                    // If the entry is at or below zero, Mass Z goes back to 19.00 and its control
                    // redisplays. The depth control is refreshed in every case, because a relative
                    // depth is shown scaled by Mass Z.
                    DataFieldConverter.ConvertFloatFromString(newValue, f => _massZ = f, null);
                    if (_massZ <= 0f)
                    {
                        // Der Standard ist 19 mm, da müssen wir erhöhen !!!
                        DataFieldConverter.ConvertFloatFromString(DEFAULT_MASS_Z, f => _massZ = f, null);
                        if (_massZControl != null)
                        {
                            _massZControl.RefreshValue();
                        }
                    }
                    if (_tiefeControl != null)
                    {
                        _tiefeControl.RefreshValue();
                    }
                    break;

                case FIELD_ID.BREITE:
                    contelem.Swidth = newValue;
                    break;

                case FIELD_ID.TIEFE:
                    // Reverses the display scaling. Example: 9.5 with Mass Z 19 gives 9.5 * 1000 /
                    // 19 = 500, stored in Lendia, and Slendia is emptied so the number applies. If
                    // the conversion reports failure, the method leaves with Lendia untouched.
                    if (String.Compare(contelem.Lendiag, "R",
                        StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        float temp = 0f;
                        // A formula is kept as the string form, as in the other depth modes.
                        if (!DataFieldConverter.ConvertFloatFromString(newValue, f => temp = f, s => contelem.Slendia = s))
                        {
                            break;
                        }
                        temp = temp * 1000.0f / _massZ;
                        newValue = temp.ToString();
                        contelem.Lendia = temp;
                        contelem.Slendia = "";
                    }
                    else
                    {
                        DataFieldConverter.ConvertFloatFromString(newValue,
                        f => contelem.Lendia = f, s => contelem.Slendia = s);
                    }
                    break;

                case FIELD_ID.PROFIL:
                    contelem.Profile = newValue;
                    break;

                // Orientation, depth reference and radius correction are written in
                // SetComboBoxValue; nothing is done for them here.
                case FIELD_ID.ORIENTIERUNG:
                    break;

                case FIELD_ID.TIEFENBEZUG:
                    break;

                case FIELD_ID.RADIUSKORREKTUR:
                    break;

                default:
                    break;
            }
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            FIELD_ID? field = type as FIELD_ID?;
            if (!field.HasValue || !(fields is IContelem))
            {
                throw new NotSupportedException();
            }
            return GetStringLength((IContelem)fields, field.Value);
        }

        /// <summary>
        /// Only the profile has a limit, the column size of Profile. Any other field is logged at
        /// debug level and gets 0.
        /// </summary>
        private int GetStringLength(IContelem contelem, FIELD_ID type)
        {
            int retValue;
            switch (type)
            {
                case FIELD_ID.PROFIL:
                    retValue = contelem.GetFieldInfo("Profile").ColumnSize;
                    break;
                default:
                    imosLogging.Log(CoderE.IMOSISCENTRALE, SeverityE.DEBUG, string.Format("InnenkonturenPropertyGridViewModel.GetStringLength(IContelem, FIELD_ID): type {0} not implemented, res == 0", type));
                    retValue = 0;
                    break;
            }
            return retValue;
        }

        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            if (fields == null)
            {
                return;
            }
            FIELD_ID? field = type as FIELD_ID?;
            if (!field.HasValue || !(fields is IContelem))
            {
                throw new NotSupportedException();
            }

            IContelem contelem = (IContelem)fields;
            // Snapshot first, as in SetStringValue, then the chosen key is written into the row.
            newItem_OnCollectOldValues(null, null);
            switch (field.Value)
            {
                case FIELD_ID.ORIENTIERUNG:
                    contelem.Direction = newValue.Key;
                    _comboOrientierung.Image = null;
                    break;
                case FIELD_ID.TIEFENBEZUG:
                    contelem.Lendiag = newValue.Key;
                    _comboTiefenbezug.Image = null;
                    break;
                case FIELD_ID.RADIUSKORREKTUR:
                    // Stores the list index as text. For example, index 1 becomes "1", which
                    // GetComboBoxValue maps back to 1.
                    contelem.Point2xg = newValue.Index.ToString();
                    _comboRadiuskorrektur.Image = null;
                    break;

                default:
                    break;
            }
        }

        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            if (fields == null)
            {
                return;
            }
            FIELD_ID? field = type as FIELD_ID?;
            if (!field.HasValue || !(fields is IContelem))
            {
                throw new NotSupportedException();
            }
            IContelem contelem = (IContelem)fields;
            FIELD_ID extendedType = field.Value;
            switch (extendedType)
            {
                case FIELD_ID.AUSRAEUMEN:
                    // Ticked writes "M" and unticked writes "R".
                    contelem.Point2r = (newValue ? "M" : "R");
                    break;

                default:
                    break;
            }
        }

        #endregion getter and setter function

        #region event handling

        /// <summary>
        /// Opens navigation for the profile favourite. The message carries the combo as its
        /// callback handler, its field id and the selected name, which is empty when nothing is
        /// selected. It is sent only when the favourite type translates and the broker resolved.
        /// </summary>
        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            FavoriteComboBoxPropertyViewModel favoriteComboBox = sender as FavoriteComboBoxPropertyViewModel;
            SelectedObjItemType? currentType = HistoryTranslation.GetRight(favoriteComboBox.FavoriteType);
            if (favoriteComboBox != null && currentType != null && _messageBrocker != null)
            {
                string currentItemValue = string.Empty;
                if (favoriteComboBox.SelectedItem != null)
                {
                    currentItemValue = favoriteComboBox.SelectedItem.Name;
                }
                var message = new NavigateItemMessage()
                {
                    HistoryTreeCallbackHandler = favoriteComboBox,
                    CurrentType = (SelectedObjItemType)currentType,
                    FieldId = favoriteComboBox.FieldId,
                    FolderItem = currentItemValue
                };
                message.NewOne = true;
                _messageBrocker.TryReceive<INavigateItemMessage>(message);
            }
        }


        /// <summary>
        /// Rebuilds the painter parameters from all children. CheckBool logs an error when there is
        /// no top control, and the refresh runs only when one is present.
        /// </summary>
        protected void RefreshInteractiveControlTop(IRefreshInteractiveControlMessage message = null)
        {
            if (imosLogging.CheckBool(InteractiveControlTop != null, CoderE.IMOSISCENTRALE, SeverityE.ERROR, "InnenkonturenPropertyGridViewModel.RefreshInteractiveControlTop(IRefreshInteractiveControlMessage): InteractiveControlTop == null"))
            {
                InteractiveControlTop.Refresh(elementeControlParameters());
                OnPropertyChanged(() => InteractiveControlTop);
            }
        }

        /// <summary>
        /// A focused contour child sets the selected edge to its Num, and the bottom control shows
        /// the focused item's image. The top control is reset and announced as null before the
        /// painter is assigned again, so bindings see a change even though the same painter
        /// instance returns.
        /// </summary>
        protected override void OnFocusedItem(object selected)
        {
            PropertyItemFocusedMessage message = selected as PropertyItemFocusedMessage;
            ImageSource imageSource = message.FocusedItem.Image;
            if (message.FocusedItem is KonturPropertyGridViewModel)
            {
                var item = message.FocusedItem as KonturPropertyGridViewModel;
                _num = item.Num;
            }
            InteractiveControlBottom = new ImageControlViewModel();
            InteractiveControlBottom.Refresh(new InteractiveControlProperty[] { new InteractiveControlProperty() { Key = "IMAGE", Value = imageSource } });

            if (InteractiveControlTop != null)
            {
                InteractiveControlTop.ResetProperties();
                InteractiveControlTop = null;
                OnPropertyChanged(() => InteractiveControlTop);
            }
            InteractiveControlTop = _imosGenPainterControl;
            RefreshInteractiveControlTop();
        }

        /// <summary>
        /// Flattens every child row into keys such as CONTELEM[0].CONTTYPE, where the number is the
        /// row's position in _elements. Each S-prefixed string field falls back to its numeric
        /// value in invariant format; for example, an empty Sendangle with Endangle 90 sends "90".
        /// CNAME is added once per row. The count and selected edge are appended only when children
        /// exist; with none, the array is empty.
        /// </summary>
        private InteractiveControlProperty[] elementeControlParameters()
        {
            IList<InteractiveControlProperty> intAktion = new List<InteractiveControlProperty>();
            int z = 0;
            IList<IContelem> colectionContElem = new List<IContelem>();
            if (_elements != null)
            {
                foreach (KonturPropertyGridViewModel item in _elements)
                {
                    colectionContElem.Add(item.Contelem);
                }

                foreach (IContelem item in colectionContElem)
                {
                    string index = "CONTELEM" + "[" + z.ToString();
                    intAktion.Add(new InteractiveControlProperty() { Key = "CNAME", Value = item.CName });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].CONTTYPE", Value = item.Conttype });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].DEFTYPE", Value = item.Deftype });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].DIRECTION", Value = item.Direction });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].ENDPOINTR", Value = item.Endpointr });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].ENDPOINTXG", Value = item.Endpointxg });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].ENDPOINTYG", Value = item.Endpointyg });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].LENDIAG", Value = item.Lendiag });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].POINT2R", Value = item.Point2r });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].POINT2XG", Value = item.Point2xg });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].POINT2YG", Value = item.Point2yg });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].PROFILE", Value = item.Profile });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].SENDANGLE", Value = string.IsNullOrEmpty(item.Sendangle) ? item.Endangle.ToString(NumberFormatInfo.InvariantInfo) : item.Sendangle });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].SENDPOINTX", Value = string.IsNullOrEmpty(item.Sendpointx) ? item.Endpointx.ToString(NumberFormatInfo.InvariantInfo) : item.Sendpointx });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].SENDPOINTY", Value = string.IsNullOrEmpty(item.Sendpointy) ? item.Endpointy.ToString(NumberFormatInfo.InvariantInfo) : item.Sendpointy });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].SFILLETRAD", Value = string.IsNullOrEmpty(item.Sfilletrad) ? item.Filletrad.ToString(NumberFormatInfo.InvariantInfo) : item.Sfilletrad });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].SLENDIA", Value = string.IsNullOrEmpty(item.Slendia) ? item.Lendia.ToString(NumberFormatInfo.InvariantInfo) : item.Slendia });
                    // The radius falls back to half of Lendia; for example, Lendia 20 sends "10".
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].SLENRAD", Value = string.IsNullOrEmpty(item.Slenrad) ? (item.Lendia / 2).ToString(NumberFormatInfo.InvariantInfo) : item.Slenrad });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].SPOINT2X", Value = string.IsNullOrEmpty(item.Spoint2x) ? item.Point2x.ToString(NumberFormatInfo.InvariantInfo) : item.Spoint2x });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].SPOINT2Y", Value = string.IsNullOrEmpty(item.Spoint2y) ? item.Point2y.ToString(NumberFormatInfo.InvariantInfo) : item.Spoint2y });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].SSTARTANGL", Value = string.IsNullOrEmpty(item.Sstartangl) ? item.Startangle.ToString(NumberFormatInfo.InvariantInfo) : item.Sstartangl });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].SWIDTH", Value = item.Swidth });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].TYPE", Value = item.Type });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].XLIN", Value = item.Xlin });
                    intAktion.Add(new InteractiveControlProperty() { Key = index + "].YLIN", Value = item.Ylin });
                    z++;
                }
                intAktion.Add(new InteractiveControlProperty() { Key = "CONTELEM_COUNT", Value = colectionContElem.Count.ToString() });
                intAktion.Add(new InteractiveControlProperty() { Key = "DRAWING.SELECTED_EDGE", Value = _num.ToString() });
            }
            return intAktion.ToArray();
        }

        /// <summary>
        /// A child's refresh event makes every child re-read its group values.
        /// </summary>
        private void uiVsDbConverter_OnRefresh(object sender, EventArgs e)
        {
            RefreshElementValues();
        }
        
        private void RefreshElementValues()
        {
            if (_elements == null)
            {
                return;
            }

            foreach (var item in _elements)
            {
                item.RefreshGroupProperties();
            }
        }

        /// <summary>
        /// Walks _uiVsDbConverter.ConCollection; the collection argument is not read. i numbers
        /// every row from 1, including rows of types other than S, L and A. index counts only the
        /// children actually created, and it is the position used in expand and listChanged.
        /// </summary>
        private void createElements(IEnumerable<IContelem> collection, IList<bool> expand, IList<IList<Values>> listChanged)
        {
            int i = 1;
            int index = 0;
            
            foreach (IContelem item in _uiVsDbConverter.ConCollection)
            {
                KonturPropertyGridViewModel newItem = null;
                switch (item.Type)
                {
                    case "S":
                        // Only the start with Id 0 becomes the master row; other starts become
                        // ordinary children.
                        if (item.Id == 0)//Startpunkt weil jeder contelem einen Konturstart hat und der unser masterstart ist  
                        {
                            _contelem = (Contelem)item;//the master start from contour
                            newItem = new StartpunktPropertyGridViewModel(item, i, _uiVsDbConverter);
                            newItem.ImosGenPainterControl = _imosGenPainterControl;
                            newItem.OnSelectedSection += newItem_OnSelectedSection;
                        }
                        else
                        {
                            newItem = new StartpunktPropertyGridViewModel(item, i, _uiVsDbConverter);
                            newItem.ImosGenPainterControl = _imosGenPainterControl;
                            newItem.OnSelectedSection += newItem_OnSelectedSection;
                        }
                        newItem.OnRefresh += uiVsDbConverter_OnRefresh;
                        break;
                    case "L":
                        newItem = new LiniePropertyGridViewModel(item, i, _uiVsDbConverter);
                        // Only line children get the division handler, and DestroyElements removes
                        // it from line children only.
                        newItem.OnLinearDivisionClick += newItem_OnLinearDivisionClick;
                        newItem.ImosGenPainterControl = _imosGenPainterControl;
                        newItem.OnSelectedSection += newItem_OnSelectedSection;
                        newItem.OnRefresh += uiVsDbConverter_OnRefresh;
                        break;
                    case "A":
                        newItem = new BogenPropertyGridViewModel(item, i, _uiVsDbConverter);
                        newItem.ImosGenPainterControl = _imosGenPainterControl;
                        newItem.OnSelectedSection += newItem_OnSelectedSection;
                        newItem.OnRefresh += uiVsDbConverter_OnRefresh;
                        break;
                }

                if (newItem != null)
                {
                    newItem.OnCollectOldValues += newItem_OnCollectOldValues;

                    // Restores the expanded state saved at the same position.
                    if (expand != null && expand.Count > 0){ newItem.IsExpanded = expand[index]; } // one step is before the number of groups from contelem
                    if (listChanged != null && listChanged.Count > 0) { compareOldAndNewValues(index, newItem, listChanged); }
                    index++;
                    _groupElemente.Properties.Add(newItem);
                    _elements.Add(newItem);                    
                }
                i++;
            }            
        }

        /// <summary>
        /// For each property position up to the shorter of the two lists, a differing value marks
        /// the property changed, and an equal value restores the mark from the snapshot. When a
        /// combo at position 0 differs, the method marks it and returns, so the child's later
        /// properties are not compared.
        /// </summary>
        private void compareOldAndNewValues(int i, KonturPropertyGridViewModel newItem, IList<IList<Values>> listChanged)
        {
            BasePropertyViewModel bVm;
            
            {
                for (int j = 0; j < System.Math.Min(listChanged[i].Count, newItem.Properties.Count); j++)
                {
                    bVm = newItem.Properties[j];
                    if (bVm is NumVarTextBoxPropertyViewModel)
                    {
                        var numVar = (NumVarTextBoxPropertyViewModel)bVm;

                        if (listChanged[i][j].Value != numVar.Value) { bVm.IsChanged = true; }
                        else { bVm.IsChanged = listChanged[i][j].IsChanged; }
                    }
                    else if (bVm is NumTextBoxPropertyViewModel)
                    {
                        var num = (NumTextBoxPropertyViewModel)bVm;

                        if (listChanged[i][j].Value != num.Value) { bVm.IsChanged = true; }
                        else { bVm.IsChanged = listChanged[i][j].IsChanged; }
                    }
                    else if (bVm is FavoriteEditableComboBoxPropertyViewModel)
                    {
                        var fav = (FavoriteEditableComboBoxPropertyViewModel)bVm;

                        if (listChanged[i][j].Value != fav.Value) { bVm.IsChanged = true; }
                        else { bVm.IsChanged = listChanged[i][j].IsChanged; }
                    }
                    else if (bVm is ComboBoxPropertyViewModel)
                    {
                        var combo = (ComboBoxPropertyViewModel)bVm;

                        if (j == 0) //In our case track with this aspects, for instance TIEFENBEZUG must be track for R and A
                        {
                            if (listChanged[i][j].Value != combo.SelectedItem.Key) { bVm.IsChanged = true; return; }
                            else { bVm.IsChanged = listChanged[i][j].IsChanged; }
                        }
                        else
                        {
                            if (listChanged[i][j].Value != combo.SelectedItem.Key) { bVm.IsChanged = true; }
                            else { bVm.IsChanged = listChanged[i][j].IsChanged; }
                        }
                    }
                }
            } 
        }

        /// <summary>
        /// Rebuilds the snapshot from scratch. With no children it stays empty.
        /// </summary>
        private void newItem_OnCollectOldValues(object sender, EventArgs e)
        {
            _listChanged.Clear();
            if (_elements == null)
            {
                return;
            }

            foreach (KonturPropertyGridViewModel item in _elements)
            {
                IList<Values> valIsChaPairs = new List<Values>();
                foreach (BasePropertyViewModel vm in item.Properties)
                {
                    if (vm is NumVarTextBoxPropertyViewModel)
                    {
                        var numVar = (NumVarTextBoxPropertyViewModel)vm;
                        valIsChaPairs.Add(new Values() { IsChanged = numVar.IsChanged, Value = numVar.Value });
                    }
                    else if (vm is NumTextBoxPropertyViewModel)
                    {
                        var num = (NumTextBoxPropertyViewModel)vm;
                        valIsChaPairs.Add(new Values() { IsChanged = num.IsChanged, Value = num.Value });
                    }
                    else if (vm is FavoriteEditableComboBoxPropertyViewModel)
                    {
                        var fav = (FavoriteEditableComboBoxPropertyViewModel)vm;
                        valIsChaPairs.Add(new Values() { IsChanged = fav.IsChanged, Value = fav.Value });
                    }
                    else if (vm is ComboBoxPropertyViewModel)
                    {
                        var combo = (ComboBoxPropertyViewModel)vm;
                        // A combo is recorded by the key of its selected entry.
                        valIsChaPairs.Add(new Values() { IsChanged = combo.IsChanged, Value = combo.SelectedItem.Key });
                    }
                }
                _listChanged.Add(valIsChaPairs);
            }
        }

        /// <summary>
        /// The section number from the child's SectionEventArgs becomes the selected edge.
        /// </summary>
        private void newItem_OnSelectedSection(object sender, EventArgs e)
        {
            SectionEventArgs temp = e as SectionEventArgs;
            _num = temp.Num;
        }

        /// <summary>
        /// Works like the profile button, but sends through _messageBroker. A leading '#' is
        /// removed from the value, so "#ABC" is sent as "ABC". The combo is stored in
        /// _linearDivision.
        /// </summary>
        private void newItem_OnLinearDivisionClick(object sender, EventArgs e)
        {
            FavoriteEditableComboBoxPropertyViewModel favoriteCombo = sender as FavoriteEditableComboBoxPropertyViewModel;
            SelectedObjItemType? currentType = HistoryTranslation.GetRight(favoriteCombo.FavoriteType);
            if (favoriteCombo != null && currentType != null && _messageBroker != null)
            {
                string currentItemValue = string.Empty;
                if (!string.IsNullOrEmpty(favoriteCombo.Value))
                {
                    currentItemValue = favoriteCombo.Value;
                    if (currentItemValue[0] == '#')
                    {
                        currentItemValue = currentItemValue.Substring(1);
                    }
                }
                var message = new NavigateItemMessage()
                {
                    HistoryTreeCallbackHandler = favoriteCombo,
                    CurrentType = (SelectedObjItemType)currentType,
                    FieldId = favoriteCombo.FieldId,
                    FolderItem = currentItemValue
                };
                message.NewOne = true;
                _linearDivision = favoriteCombo;
                _messageBroker.TryReceive<INavigateItemMessage>(message);
            }
        }

        /// <summary>
        /// Rebuilds all children while keeping their expanded states. It marks each child as
        /// Updating and records IsExpanded by position, then createElements applies those states
        /// back by the same position.
        /// </summary>
        [Obsolete("use method RefreshElementValues() instead")]
        private void updateUI()
        {
            IList<bool> expand = new List<bool>();
            foreach (var item in _elements)
            {
                // make shure that we don't call the event
                item.OnSelectedSection -= newItem_OnSelectedSection;
                item.OnSelectedSection -= uiVsDbConverter_OnRefresh;
                item.OnCollectOldValues -= newItem_OnCollectOldValues;
                item.Updating = true;
                expand.Add(item.IsExpanded);
            }
            _elements.Clear();
            _groupElemente.DestroyProperties(true);

            createElements(_uiVsDbConverter.ConCollection, expand, _listChanged);
        }

        #endregion event handling

        #region FIELD_ID

        /// <summary>
        /// Keys for the typed getter and setter overrides; any other key type makes them throw
        /// NotSupportedException.
        /// </summary>
        private enum FIELD_ID
        { 
            MASS_X,

            MASS_Y,

            TIEFE,

            TIEFENBEZUG,

            BREITE,

            PROFIL,

            ORIENTIERUNG,

            RADIUSKORREKTUR,

            MASS_Z,

            AUSRAEUMEN
        }
        #endregion FIELD_ID
    }
}
