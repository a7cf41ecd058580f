/*
 * Edits a named profile geometry: a contour stored as rows of KONTUR records under one name, shown
 * in a property grid with a drawing preview. FillPropertyGrid builds the grid and then redraws the
 * preview. The records are loaded into one header record (type "S" with Id 0), which holds the
 * default dimensions, and one row view model per start point, line or arc. Edits made in the grid
 * or in the rows write into those records, refresh every row and feed the painter's key/value
 * parameters. SaveData, SaveAs and DeleteData write to or delete from the database by name. Before
 * a default dimension changes, a snapshot of each row's values and change flags is taken so that
 * rebuilt rows can be compared against it.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements;
using ElementManagerControl.ViewModel.InteractiveControls;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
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
using WPFFramework.HelperClassen;
using WPFFramework.Services.Message;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class ProfilgeometrienPropertyGridViewModel : BasePropertyGridViewModel
    {
        #region fields

        /// <summary>
        /// Resolved from the ServiceLocator in the constructor; stays null if no list is
        /// registered.
        /// </summary>
        private ElementManagerControl.HelperClassen.IimosFavoriteList _favouriteList;
        private BaseInteracviteControlViewModel _interactiveControlBottom;
        /// <summary>
        /// Snapshot of the rows taken before an edit: one inner list per row, holding one Values
        /// entry (change flag and value) for each supported property of that row, in row order.
        /// </summary>
        private IList<IList<Values>> _listChanged;
        private IimosDataList _dataList;

        /// <summary>
        /// Header record of the contour: a type "S" record with Id 0, found while the rows are
        /// built. It holds the default dimensions and stays null when the loaded data has no such
        /// record.
        /// </summary>
        protected Contelem _contelem;
       
        /// <summary>
        /// Selects which default dimension GetImage, GetStringValue and SetStringValue work on;
        /// each value maps to one numeric/string field pair of the header record.
        /// </summary>
        private enum FIELD_ID
        {
            MASS_X,
            MASS_Y,
            MASS_Z
        }

        /// <summary>
        /// Built in FillGroupPropertyElemente from the loaded records and shared with every row
        /// view model; createElements iterates its ConCollection.
        /// </summary>
        private ContourConverterUiVsDb _uiVsDbConverter;

        #endregion fields

        private ObservableCollection<KonturPropertyGridViewModel> _elements;

        private GroupPropertyViewModel _groupElemente;
        private ImosGenPainterControlViewModel _imosGenPainterControl;
        /// <summary>
        /// Shown by GetStringValue when the matching numeric field is 0, or when the fields are not
        /// an IContelem.
        /// </summary>
        private string DEFAULT_MASS_X = "700.00";
        private string DEFAULT_MASS_Y = "500.00";
        private string DEFAULT_MASS_Z = "19.00";
        /// <summary>
        /// Position of the selected row, sent to the painter as DRAWING.SELECTED_EDGE. It is set
        /// from row focus or a row's section event. The count includes the header record, so with a
        /// header first the first real row has 2.
        /// </summary>
        private int _num;

        #region properties

        public Boolean IsImport { get; set; }

        public BaseInteracviteControlViewModel InteractiveControlTop
        {
            get;
            set;
        }

        public BaseInteracviteControlViewModel InteractiveControlBottom
        {
            get { return _interactiveControlBottom; }
            set
            {
                _interactiveControlBottom = value;
                OnPropertyChanged(() => InteractiveControlBottom);
            }

        }

        #endregion properties

        #region c'tor

        /// <summary>
        /// Starts with the selection at 1 and creates the painter once; later code hands this same
        /// instance to every row and puts it back as the top control.
        /// </summary>
        public ProfilgeometrienPropertyGridViewModel()
        {
            _num = 1;
            _listChanged = new List<IList<Values>>();
            ServiceLocator.TryResolve(out _dataList);
            ServiceLocator.TryResolve(out _favouriteList);
            _imosGenPainterControl = new ImosGenPainterControlViewModel("PROFILE_GEOMETRY");
            InteractiveControlTop = _imosGenPainterControl;
        }

        #endregion c'tor

        #region method

        /// <summary>
        /// Registers for refresh messages before the base initialization runs; Deinitialize removes
        /// the same handler.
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
        /// Row handlers are removed first, then the message receiver, and only then is the painter
        /// disposed and cleared, so no row or message can reach a disposed painter.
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
        /// The name must be set before CreateProperies, because the records are loaded by this
        /// name.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            this.Name = name;
            CreateProperies();
            InteractiveControlTop = _imosGenPainterControl;
            RefreshInteractiveControlTop(null);
        }

        /// <summary>
        /// Cuts each row loose before disposing it: clears its painter reference and removes the
        /// section and refresh handlers, so a disposed row no longer calls into this view model.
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
                    item.Dispose(); 
                }
                _elements.Clear();
                _elements = null;
            }
        }

        /// <summary>
        /// Rebuilds the grid in a fixed order: the default-dimensions group first, then the
        /// elements group, then the used-by group. In import mode the existing rows and their group
        /// are kept and no elements group is added.
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> Elements = new ObservableCollection<BasePropertyViewModel>();
            GroupPropertyViewModel LinienGroup = null;

            if (!IsImport)
            {
                // The rows must be built before FillGroupPropertyVorgabemasse, because building
                // them sets _contelem, which the Mass Z box is bound to and enabled by.
                DestroyElements();
                LinienGroup = FillGroupPropertyElemente();
                LinienGroup.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            }

            GroupPropertyViewModel VorgabeMassGroup = FillGroupPropertyVorgabemasse();

            VorgabeMassGroup.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPSAMPLEDIMENSION_16);
            Elements.Add(VorgabeMassGroup);
            if (!IsImport)
            {
                Elements.Add(LinienGroup);
            }
            AddDbUsedByGroup(Elements, _contelem);
            // The old property view models are destroyed before the new collection is assigned,
            // and change notices are then raised so bindings pick up the new grid.
            DestroyProperties();
            Properties = Elements;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// Only the Mass Z box is created, bound to the header record; with no header it is shown
        /// disabled. The empty entry after it is a placeholder in the group layout.
        /// </summary>
        public GroupPropertyViewModel FillGroupPropertyVorgabemasse()
        {
            GroupPropertyViewModel VorgabeMassGroup = new GroupPropertyViewModel()
            {
                Label = Translate(5078, "Vorgabemaße"),
                Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_VORG)
            };
            var masszNumTextBoxPropertyViewModel = CreateNumTextBox(9766, "Mass Z", FIELD_ID.MASS_Z, _contelem);
            masszNumTextBoxPropertyViewModel.Enabled = (_contelem != null);
            VorgabeMassGroup.Properties.Add(masszNumTextBoxPropertyViewModel);
            VorgabeMassGroup.Properties.Add(new EmptyPropertyViewModel());

            return VorgabeMassGroup;
        }

        /// <summary>
        /// Loads every KONTUR record stored under Name, wraps them in a new converter and fills a
        /// fresh rows collection and group. The snapshot is cleared first, so rows built here start
        /// without comparison.
        /// </summary>
        public GroupPropertyViewModel FillGroupPropertyElemente()
        {
            _groupElemente = new ElementePropertyGridViewModel();
            _groupElemente.Label = Translate(5107, "Elemente");
            _groupElemente.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ELEMENTE);


            var ConCollection = new ContelemCollection(_sqlConnect);
            _elements = new ObservableCollection<KonturPropertyGridViewModel>();
            var collection = ConCollection.GetimosDataCollection(this.Name, ContelemCollection.CONTTYPE.KONTUR);

            _uiVsDbConverter = new ContourConverterUiVsDb(collection);
            _listChanged.Clear();
            createElements(collection, null, _listChanged);
            return _groupElemente;
        }

        /// <summary>
        /// Marks the whole geometry write protected as soon as any row's record has Sys set; rows
        /// without a record are skipped. With no rows the result is NONE.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags result = ContentBaseItemViewModel.StatusFlags.NONE;

            if (_elements != null)
            {
                if (_elements.Any(item => item.Contelem != null ? item.Contelem.Sys : false))
                {
                    result |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
                }
            }

            return result;
        }

        /// <summary>
        /// Replaces the stored geometry: all KONTUR records with this name are deleted first and
        /// then re-inserted, header first and then rows in grid order. Nothing happens when no rows
        /// were built.
        /// </summary>
        public void SaveData()
        {
            if (_elements != null)
            {
                ContelemCollection.DeleteContelemeByCnameType(_sqlConnect, Name, ContelemCollection.CONTTYPE.KONTUR.ToString());
                if (_contelem != null)
                {
                    _contelem.Insert();
                }

                foreach (var item in _elements)
                {
                    item.Contelem.Insert();
                }
            }
        }

        /// <summary>
        /// Renames the header and every row record in memory to newName and inserts them. Nothing
        /// is deleted here, so records under the old name are left as they are.
        /// </summary>
        public void SaveAs(string newName)
        {
            if (_elements != null)
            {
                if (_contelem != null)
                {
                    _contelem.CName = newName;
                    _contelem.Insert();
                }

                foreach (var item in _elements)
                {
                    item.Contelem.CName = newName;
                    item.Contelem.Insert();
                }
            }
        }

        /// <summary>
        /// Static, so a geometry can be deleted by name without a loaded view model. Deletes its
        /// KONTUR records and then removes it from the favourites if a favourite list is
        /// registered.
        /// </summary>
        public static void DeleteData(ISQLConnect _sqlConnect, string itemName, bool p)
        {
            ContelemCollection.DeleteContelemeByCnameType(_sqlConnect, itemName, ContelemCollection.CONTTYPE.KONTUR.ToString());
            ElementManagerControl.HelperClassen.IimosFavoriteList favlist = null;
            if (ServiceLocator.TryResolve(out favlist))
            {
                favlist.RemoveFavourite(EnumShare.FavoriteListType.STDAT_KONTUR, itemName);
            }
        }

        /// <summary>
        /// Picks the record that stands for the geometry: the header if present, else the first row
        /// record that is not null, else a new empty Contelem.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            ImosDataBase res = null;
            if (_contelem != null)
            {
                res = _contelem;
            }
            else
            {
                // Any stops at the first row whose record is not null, and the assignment inside
                // the lambda leaves that record in res. If no row qualifies, a new record with
                // empty fields is used.
                if (_elements == null || !_elements.Any(item => (item != null) && ((res = item.Contelem as ImosDataBase) != null)))
                {
                    res = new Contelem(_sqlConnect);
                    res.ReadEmptyFields();
                }
            }
            return res;
        }

        /// <summary>
        /// Returns the small picture for one default dimension. Any type argument that is not a
        /// FIELD_ID, or fields that are not an IContelem, throws NotSupportedException.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            var enumType = type as FIELD_ID?;
            ImageSource res = null;

            if (!enumType.HasValue || !(fields is IContelem))
            {
                throw new NotSupportedException();
            }
            switch (enumType.Value)
            {
                case FIELD_ID.MASS_X:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_VORGX);
                    break;
                case FIELD_ID.MASS_Y:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_VORGY);
                    break;
                case FIELD_ID.MASS_Z:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_VORGZ);
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// Null fields give an empty string before the type argument is checked. Otherwise a stored
        /// value is formatted from its numeric and string field pair, and 0 falls back to the
        /// default.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            string res = string.Empty;
            if (fields == null)
            {
                return res;
            }

            var enumType = type as FIELD_ID?;

            if (!enumType.HasValue)
            {
                throw new NotSupportedException();
            }

            // Mapping of dimensions to fields: X uses Point2x/Spoint2x, Y uses Lendia/Slendia and
            // Z uses Point2y/Spoint2y. Example: Point2y of 0 skips formatting, so Mass Z shows
            // "19.00".
            if (fields is IContelem)
            {
                IContelem resultContElem = (IContelem)fields;

                switch (enumType.Value)
                {
                    case FIELD_ID.MASS_X:
                        if (resultContElem.Point2x != 0)
                            res = DataFieldConverter.ConvertToString(resultContElem.Point2x, resultContElem.Spoint2x);
                        break;
                    case FIELD_ID.MASS_Y:
                        if (resultContElem.Lendia != 0)
                            res = DataFieldConverter.ConvertToString(resultContElem.Lendia, resultContElem.Slendia);
                        break;
                    case FIELD_ID.MASS_Z:
                        if (resultContElem.Point2y != 0)
                            res = DataFieldConverter.ConvertToString(resultContElem.Point2y, resultContElem.Spoint2y);
                        break;
                }
            }

            // Also reached when fields is not an IContelem, so such data shows the defaults
            // instead of failing.
            if (string.IsNullOrEmpty(res))
            {
                switch (enumType.Value)
                {
                    case FIELD_ID.MASS_X:
                        res = DEFAULT_MASS_X.ToString();
                        break;
                    case FIELD_ID.MASS_Y:
                        res = DEFAULT_MASS_Y.ToString();
                        break;
                    case FIELD_ID.MASS_Z:
                        res = DEFAULT_MASS_Z.ToString();
                        break;
                }
            }

            return res;
        }

        /// <summary>
        /// Null fields are ignored. A wrong type argument or non-IContelem fields throw
        /// NotSupportedException.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            if (fields == null)
            {
                return;
            }

            var enumType = type as FIELD_ID?;

            if (!enumType.HasValue || (!(fields is IContelem)))
            {
                throw new NotSupportedException();
            }

            var contelem = (IContelem)fields;
            // Takes the snapshot of all rows before the value changes, so their values can later
            // be compared against the ones from before this edit.
            newItem_OnCollectOldValues(null, null);

            switch (enumType.Value)
            {
                case FIELD_ID.MASS_X:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Point2x = f, s => contelem.Spoint2x = s);
                    break;
                case FIELD_ID.MASS_Y:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Lendia = f, s => contelem.Slendia = s);
                    break;
                case FIELD_ID.MASS_Z:
                    // A Z value that converts to 0 is rejected by restoring the previous number.
                    // Only Point2y is restored; Spoint2y is not touched by the restore.
                    var oldValue = contelem.Point2y;
                    DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Point2y = f, s => contelem.Spoint2y = s);
                    if (contelem.Point2y == 0)
                    {
                        contelem.Point2y = oldValue;
                    }
                    break;
                default:
                    break;
            }

            // Rows read dimensions from the shared records, so all of them are refreshed after a
            // change.
            RefreshElementValues();
        }

        #endregion method

        #region interactivecontrolparameter

        /// <summary>
        /// The painter is refreshed only when a top control is set; if not, CheckBool logs an error
        /// under the profile manager code and the refresh is skipped. Also registered as the
        /// message handler, where the message itself is not read.
        /// </summary>
        protected void RefreshInteractiveControlTop(IRefreshInteractiveControlMessage message = null)
        {
            if (imosLogging.CheckBool(InteractiveControlTop != null, CoderE.PROFILE_MGR, SeverityE.Error, "ProfilgeometrienPropertyGridViewModel.RefreshInteractiveControlTop(IRefreshInteractiveControlMessage): InteractiveControlTop == null"))
            {
                InteractiveControlTop.Refresh(elementeControlParameters());
                OnPropertyChanged(() => InteractiveControlTop);
            }
        }

        protected override void OnFocusedItem(object selected)
        {
            var item = selected as PropertyItemFocusedMessage;

            // The focused item is read without a type check, so this expects a
            // PropertyItemFocusedMessage.
            ImageSource ImagefromPGControl = item.FocusedItem.Image;

            // Only contour rows move the selection; focusing any other property keeps the current
            // _num.
            if (item.FocusedItem is KonturPropertyGridViewModel)
            {
                KonturPropertyGridViewModel gwLin1 = item.FocusedItem as KonturPropertyGridViewModel;
                _num = gwLin1.Num;
            }

            // A new image control is created on each focus and shows the picture of the focused
            // property.
            InteractiveControlBottom = new ImageControlViewModel();
            InteractiveControlBottom.Refresh(new InteractiveControlProperty() { Key = "IMAGE", Value = ImagefromPGControl } );

            if (InteractiveControlTop != null)
            {
                // The top control is reset and set to null, and the change is raised before the
                // painter is put back. This lets bindings see a change even though the same
                // painter instance returns, and the redraw then uses the new selection.
                InteractiveControlTop.ResetProperties();
                InteractiveControlTop = null;
                OnPropertyChanged(() => InteractiveControlTop);
            }
            InteractiveControlTop = _imosGenPainterControl;
            RefreshInteractiveControlTop(null);
        }

        /// <summary>
        /// Collects the header followed by every row record in grid order, so with a header, index
        /// 0 in the keys is the header. With no rows built the list stays null and the painter gets
        /// an empty parameter set.
        /// </summary>
        private InteractiveControlProperty[] elementeControlParameters()
        {
            IList<IContelem> DataList = null;
            if (_elements != null)
            {
                DataList = new List<IContelem>();
                if (_contelem != null)
                {
                    DataList.Add(_contelem);
                }

                foreach (var item in _elements)
                {
                    DataList.Add(item.Contelem);
                }
            }
            return elementeControlParameters(DataList, _num);
        }

        /// <summary>
        /// Flattens contour records into painter parameters. Each record gives 25 entries: a CNAME
        /// entry whose key has no index, plus 24 entries keyed CONTELEM[i].FIELD. CONTELEM_COUNT
        /// and, if given, DRAWING.SELECTED_EDGE follow. Example: two records and edge 3 give 50 + 2
        /// = 52 entries. A null list gives an empty array, with no count entry.
        /// </summary>
        public static InteractiveControlProperty[] elementeControlParameters(IList<IContelem> listCon, int? selectedEdge = null)
        {
            IList<InteractiveControlProperty> result = new List<InteractiveControlProperty>();
            int i = 0;

            if (listCon != null)
            {
                foreach (var itemCon in listCon)
                {       // addkey is CONTELEM[ i ]. / CNAME
                    // The closing bracket is added in each key below, so index 1 gives keys such
                    // as "CONTELEM[1].TYPE".
                    string ctlKey = "CONTELEM[" + i;
                    result.Add(new InteractiveControlProperty() { Key = "CNAME", Value = itemCon.CName });
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].CONTTYPE", Value = itemCon.Conttype }); //CONTT
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].DEFTYPE", Value = itemCon.Deftype }); //DEFT
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].DIRECTION", Value = itemCon.Direction }); //DIRE
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].ENDPOINTR", Value = itemCon.Endpointr }); //ENDR
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].ENDPOINTXG", Value = itemCon.Endpointxg }); //ENDXG
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].ENDPOINTYG", Value = itemCon.Endpointyg }); //ENDYG
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].LENDIAG", Value = itemCon.Lendiag }); //LENDIAG
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].POINT2R", Value = itemCon.Point2r }); //POINT2R
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].POINT2XG", Value = itemCon.Point2xg }); //POINT2XG
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].POINT2YG", Value = itemCon.Point2yg }); //POINT2YG
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].PROFILE", Value = itemCon.Profile }); //PROFILE
                    // Each S-field falls back to its numeric field formatted with the invariant
                    // culture, so the painter always gets a dot as decimal separator whatever the
                    // UI culture.
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].SENDANGLE", Value = string.IsNullOrEmpty(itemCon.Sendangle) ? itemCon.Endangle.ToString(NumberFormatInfo.InvariantInfo) : itemCon.Sendangle}); //SENDAN
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].SENDPOINTX", Value = string.IsNullOrEmpty(itemCon.Sendpointx) ? itemCon.Endpointx.ToString(NumberFormatInfo.InvariantInfo) : itemCon.Sendpointx}); //SENDPOx
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].SENDPOINTY", Value = string.IsNullOrEmpty(itemCon.Sendpointy) ? itemCon.Endpointy.ToString(NumberFormatInfo.InvariantInfo) : itemCon.Sendpointy }); //SENDPOy
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].SFILLETRAD", Value = string.IsNullOrEmpty(itemCon.Sfilletrad) ? itemCon.Filletrad.ToString(NumberFormatInfo.InvariantInfo) : itemCon.Sfilletrad }); //SFILLE
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].SLENDIA", Value = string.IsNullOrEmpty(itemCon.Slendia) ? itemCon.Lendia.ToString(NumberFormatInfo.InvariantInfo) : itemCon.Slendia }); //SLENDIA
                    // The radius has no numeric field of its own and falls back to half the
                    // diameter: Lendia 40 gives "20".
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].SLENRAD", Value = string.IsNullOrEmpty(itemCon.Slenrad) ? (itemCon.Lendia / 2).ToString(NumberFormatInfo.InvariantInfo) : itemCon.Slenrad }); //SLENR
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].SPOINT2X", Value = string.IsNullOrEmpty(itemCon.Spoint2x) ? itemCon.Point2x.ToString(NumberFormatInfo.InvariantInfo) : itemCon.Spoint2x }); //SPOINT2x
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].SPOINT2Y", Value = string.IsNullOrEmpty(itemCon.Spoint2y) ? itemCon.Point2y.ToString(NumberFormatInfo.InvariantInfo) : itemCon.Spoint2y }); //SPOINT2y
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].SSTARTANGL", Value = string.IsNullOrEmpty(itemCon.Sstartangl) ? itemCon.Startangle.ToString(NumberFormatInfo.InvariantInfo) : itemCon.Sstartangl }); //SSTARTAN
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].SWIDTH", Value = itemCon.Swidth }); //SWIDT
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].TYPE", Value = itemCon.Type }); //TYPE
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].XLIN", Value = itemCon.Xlin }); //XLIN
                    result.Add(new InteractiveControlProperty() { Key = ctlKey + "].YLIN", Value = itemCon.Ylin }); //YLIN

                    i++;
                }
                result.Add(new InteractiveControlProperty() { Key = "CONTELEM_COUNT", Value = listCon.Count.ToString() });

                if (selectedEdge.HasValue)
                {
                    // Formatting the nullable gives just the number, for example "3".
                    result.Add(new InteractiveControlProperty() { Key = "DRAWING.SELECTED_EDGE", Value = selectedEdge.ToString() });
                }
            }
            return result.ToArray();
        }

        #endregion interactivecontrolparameter


        #region event
        /// <summary>
        /// Raised by a row when shared values change. Refreshing all rows updates values that other
        /// rows derive from the same records.
        /// </summary>
        private void uiVsDbConverter_OnRefresh(object sender, EventArgs e)
        {
            RefreshElementValues();
        }

        /// <summary>
        /// Does nothing when no rows exist, such as before the first fill or after DestroyElements.
        /// </summary>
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
        /// Builds one row view model per supported record and adds it to both the elements group
        /// and _elements. n counts every record from 1 and becomes the row's number. i counts only
        /// rows created and indexes expand and the snapshot. Example: header, S, L, A gives rows
        /// numbered 2, 3, 4 at indices 0, 1, 2.
        /// </summary>
        private void createElements(IEnumerable<IContelem> collection, IList<bool> expand, IList<IList<Values>> listChanged)
        {
            // Cleared first so that a load without a header record leaves no header from an
            // earlier load.
            _contelem = null;
            int i = 0;
            int n = 1;
            foreach (var item in _uiVsDbConverter.ConCollection)
            {
                KonturPropertyGridViewModel newItem = null;
                switch (item.Type)
                {
                    // The inner break leaves the switch with no row created, so the header only
                    // becomes _contelem and does not appear in the grid.
                    case "S": if (item.Id == 0)
                        {
                            _contelem = (Contelem)item; //item.Id == 0 => Type = "S"
                            break;
                        }
                        newItem = new StartpunktPropertyGridViewModel(item, n, _uiVsDbConverter);
                        newItem.ImosGenPainterControl = _imosGenPainterControl;
                        newItem.OnSelectedSection += newItem_OnSelectedSection;
                        break;
                    case "L":
                        newItem = new LiniePropertyGridViewModel(item, n, _uiVsDbConverter);
                        newItem.ImosGenPainterControl = _imosGenPainterControl;
                        newItem.OnSelectedSection += newItem_OnSelectedSection;
                        break;
                    case "A":
                        newItem = new BogenPropertyGridViewModel(item, n, _uiVsDbConverter);
                        newItem.ImosGenPainterControl = _imosGenPainterControl;
                        newItem.OnSelectedSection += newItem_OnSelectedSection;
                        break;
                    // Records of any other type get no row, but they still advance n.
                    default:
                        break;
                }

                if (newItem != null)
                {
                    //set event, expand and ChangedValue
                    newItem.OnCollectOldValues += newItem_OnCollectOldValues;

                    // expand must have an entry for every created row index when it is given.
                    if (expand != null)
                    {
                        newItem.IsExpanded = expand[i];
                    }

                    //compareOld
                    if (listChanged != null && listChanged.Count > 0)
                    {
                        compareOldAndNewValues(i, newItem, listChanged);
                    }
                    i++;

                    newItem.OnRefresh += uiVsDbConverter_OnRefresh;
                    _groupElemente.Properties.Add(newItem);
                    _elements.Add(newItem);
                }
                n++;
            }
        }

        /// <summary>
        /// Compares properties by position up to the shorter of the two lists. A differing value
        /// marks the property changed; an equal value takes over the snapshot's flag. The type
        /// checks run in the same order as in newItem_OnCollectOldValues. Positions line up only
        /// while every property is one of the four checked kinds, because the snapshot skips any
        /// other kind.
        /// </summary>
        private void compareOldAndNewValues(int i, KonturPropertyGridViewModel newItem, IList<IList<Values>> listChanged)
        {
            int j = 0;         
            int n = Math.Min(listChanged[i].Count, newItem.Properties.Count);
            for (; j < n; j++)
            {
                var item = newItem.Properties[j];

                if (item is NumVarTextBoxPropertyViewModel)
                {
                    var numTextBox = (NumVarTextBoxPropertyViewModel)item;
                    if (listChanged[i][j].Value != numTextBox.Value)
                    {
                        item.IsChanged = true;
                    }
                    else
                    {
                        item.IsChanged = listChanged[i][j].IsChanged;
                    }
                }
                else if (item is NumTextBoxPropertyViewModel)
                {
                    var numTextBox = (NumTextBoxPropertyViewModel)item;
                    if (listChanged[i][j].Value != numTextBox.Value)
                    {
                        item.IsChanged = true;
                    }
                    else
                    {
                        item.IsChanged = listChanged[i][j].IsChanged;
                    }
                }
                else if (item is FavoriteEditableComboBoxPropertyViewModel)
                {
                    var favComboBox = (FavoriteEditableComboBoxPropertyViewModel)item;
                    if (listChanged[i][j].Value != favComboBox.Value)
                    {
                        item.IsChanged = true;
                    }
                    else
                    {
                        item.IsChanged = listChanged[i][j].IsChanged;
                    }
                }
                else if (item is ComboBoxPropertyViewModel)
                {
                    var comboBox = (ComboBoxPropertyViewModel)item;
                    // When the first combo box, usually the element type, differs, it is marked
                    // changed and the loop stops. The properties after it then keep the change
                    // flags they were built with.
                    if (j == 0)
                    {
                        if (listChanged[i][j].Value != comboBox.SelectedItem.Key)
                        {
                            item.IsChanged = true;
                            break;
                        }
                        item.IsChanged = listChanged[i][j].IsChanged;
                    }
                    else
                    {
                        if (listChanged[i][j].Value != comboBox.SelectedItem.Key)
                        {
                            item.IsChanged = true;
                        }
                        else
                        {
                            item.IsChanged = listChanged[i][j].IsChanged;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the snapshot from scratch: one list per row in grid order, with value and
        /// change flag for each number box, favourite combo box or combo box. Combo boxes store the
        /// key of their selected item as a string.
        /// </summary>
        private void newItem_OnCollectOldValues(object sender, EventArgs e)
        {
            _listChanged.Clear();
            if (_elements == null)
            {
                return;
            }
            foreach (var item in _elements)
            {
                var elem = new List<Values>();
                foreach (var item1 in item.Properties)
                {
                    if (item1 is NumVarTextBoxPropertyViewModel)
                    {
                        var numTextBox = (NumVarTextBoxPropertyViewModel)item1;
                        elem.Add(new Values() { IsChanged = numTextBox.IsChanged, Value = numTextBox.Value });
                    }
                    else if (item1 is NumTextBoxPropertyViewModel)
                    {
                        var numTextBox = (NumTextBoxPropertyViewModel)item1;
                        elem.Add(new Values() { IsChanged = numTextBox.IsChanged, Value = numTextBox.Value });
                    }
                    else if (item1 is FavoriteEditableComboBoxPropertyViewModel)
                    {
                        var favComboBox = (FavoriteEditableComboBoxPropertyViewModel)item1;
                        elem.Add(new Values() { IsChanged = favComboBox.IsChanged, Value = favComboBox.Value });
                    }
                    else if (item1 is ComboBoxPropertyViewModel)
                    {
                        var comboBox = (ComboBoxPropertyViewModel)item1;
                        elem.Add(new Values() { IsChanged = comboBox.IsChanged, Value = (string)comboBox.SelectedItem.Key });
                    }
                }
                _listChanged.Add(elem);
            }
        }

        /// <summary>
        /// Takes the section number sent by a row as the new selection; the next painter refresh
        /// uses it as the selected edge.
        /// </summary>
        private void newItem_OnSelectedSection(object sender, EventArgs e)
        {
            var args = e as SectionEventArgs;
            _num = args.Num;
        }

        #endregion event
    }
       
}
