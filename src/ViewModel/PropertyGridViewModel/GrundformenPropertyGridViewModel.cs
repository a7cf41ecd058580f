/*
 * Edits a contour that is stored as rows of contour elements. It loads the rows for the current
 * Name and builds one child grid per start, line or arc row, plus a group with the two preset
 * dimensions, which are read from and written to the main record _contelem. FillPropertyGrid calls
 * CreateProperies, which calls FillGroupPropertyElemente and createElements; createElements also
 * takes the start row with Id 0 as _contelem, so the element group must be built before the
 * dimension group. RefreshInteractiveControlTop flattens all element records into keyed properties
 * for the shared painter control, and _num carries the selected edge into that drawing. SaveData
 * and SaveAs write the rows back by deleting and re-inserting.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using imos.Base;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using WPFFramework.Services.Message;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using ElementManagerControl.ViewModel.InteractiveControls;
using imos.Data;
using imos.Data.Model.Basisdaten;
using EnumShare;


namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class GrundformenPropertyGridViewModel : BasePropertyGridViewModel
    {
        #region boolean-.HasFlag

        /// <summary>
        /// When true, CreateProperies keeps the existing children and shows only the preset
        /// dimension group and the used-by group, without the element group.
        /// </summary>
        public bool IsImport
        {
            get;
            set;
        }

        #endregion

        #region viewmodel

        private ElementManagerControl.HelperClassen.IimosFavoriteList _favouriteList;
        /// <summary>
        /// Combo box that last asked to navigate to a linear division definition; SetPropertyGrid
        /// writes the chosen name back into it.
        /// </summary>
        private FavoriteEditableComboBoxPropertyViewModel _linearDivision;

        #endregion

        #region .Interactive

        /// <summary>
        /// Plain auto-property without change notification, so RefreshInteractiveControlTop and
        /// OnFocusedItem raise OnPropertyChanged themselves after changing or refreshing it.
        /// </summary>
        public ElementManagerControl.ViewModel.InteractiveControls.BaseInteracviteControlViewModel InteractiveControlTop
        {
            get;
            set;
        }

        private ElementManagerControl.ViewModel.InteractiveControls.BaseInteracviteControlViewModel _interactiveControlBottom;

        /// <summary>
        /// Unlike the top control, this one notifies the view on every assignment; OnFocusedItem
        /// replaces it with a new image control on each focus change.
        /// </summary>
        public ElementManagerControl.ViewModel.InteractiveControls.BaseInteracviteControlViewModel InteractiveControlBottom
        {
            get { return _interactiveControlBottom; }
            set
            {
                _interactiveControlBottom = value; OnPropertyChanged(() => InteractiveControlBottom);
            }
        }

        #endregion

        #region local variables

        private ElementManagerControl.HelperClassen.IimosDataList _dataList;

        /// <summary>
        /// Main record of the contour. createElements sets it to the start row whose Id is 0, and
        /// GetMainDataBaseItem creates an empty one if none was loaded. The dimension boxes,
        /// SaveData and SaveAs all work on it.
        /// </summary>
        protected imos.Data.Model.Basisdaten.Contelem _contelem;

        /// <summary>
        /// Texts shown in place of a stored dimension of 0, so an unset contour displays 700.00 by
        /// 500.00.
        /// </summary>
        private string DEFAULT_MASS_X = "700.00";
        private string DEFAULT_MASS_Y = "500.00";


        /// <summary>
        /// Rebuilt for every load from the loaded rows; createElements iterates its ConCollection,
        /// and every child gets the same instance.
        /// </summary>
        private ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements.ContourConverterUiVsDb _uiVsDbConverter;
        /// <summary>
        /// Child grids in display order; null before the first build and after DestroyElements,
        /// which several methods check for.
        /// </summary>
        private ObservableCollection<KonturPropertyGridViewModel> _elements;
        private GroupPropertyViewModel _groupElemente;
        private ImosGenPainterControlViewModel _imosGenPainterControl;
        /// <summary>
        /// Snapshot with one list per child and one Values entry per recorded property, holding the
        /// value and its IsChanged flag; filled by newItem_OnCollectOldValues and read by
        /// compareOldAndNewValues.
        /// </summary>
        private IList<IList<Values>> _listChanged;
        /// <summary>
        /// Selected edge number, starting at 1; updated by section selection and by focusing a
        /// child, and sent to the painter as DRAWING.SELECTED_EDGE.
        /// </summary>
        private int _num = 1;
        #endregion

        #region .Create

        public GrundformenPropertyGridViewModel()
        {
            this._listChanged = new List<IList<Values>>();
            // Datalist-Import für DropDowns
            ServiceLocator.TryResolve(out _dataList);
            ServiceLocator.TryResolve(out _favouriteList);

            // The one painter instance for this view model; every child gets a reference to it,
            // and Deinitialize disposes it after the children are gone.
            _imosGenPainterControl = new ImosGenPainterControlViewModel("OUTLINE_GEOMETRY");
            InteractiveControlTop = _imosGenPainterControl;
        }

        /// <summary>
        /// Undoes what createElements set up on each child: clears its painter reference, removes
        /// the handlers and disposes it. The list is then nulled, so later null checks see no
        /// elements.
        /// </summary>
        private void DestroyElements()
        {
            if (_elements != null)
            {
                foreach (KonturPropertyGridViewModel item in _elements)
                {
                    item.ImosGenPainterControl = null;
                    item.OnSelectedSection -= newItem_OnSelectedSection;
                    item.OnRefresh -= uiVsDbConverter_OnRefresh;

                    // Only line items subscribe to the linear division click, so only they need it
                    // removed.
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
        /// Registers for refresh messages of the interactive control.
        /// </summary>
        protected override void Initialize()
        {
            if (_messageBroker != null)
            {
                // Lets a refresh message from outside redraw the painter with the current element
                // values.
                _messageBroker.AddReceiver<IRefreshInteractiveControlMessage>(RefreshInteractiveControlTop);
            }

            base.Initialize();
        }

        protected override void Deinitialize()
        {
            // The children go first because they still reference the painter that is disposed
            // below.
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
        #endregion

        #region .Create PropertyGrid

        public override void FillPropertyGrid(string name)
        {
            // Name must be set before CreateProperies, because FillGroupPropertyElemente loads the
            // rows by Name.
            Name = name;

            CreateProperies();

            // hier InteractiveControlTop nach Typ des Element-Typen besetzen
            InteractiveControlTop = _imosGenPainterControl;

            // refresh interaktive Control (dies muss erfolgen NACHDEM die Properties erstellt wurden)
            RefreshInteractiveControlTop();
        }

        /// <summary>
        /// erstellt die PropertyGrid für die Grundeinstellung
        /// </summary>
        public void CreateProperies()
        {
            //properies müssen sich nivellieren mit den zu erzeugenden Strukturen!!!! Wenn hier entsprechende Änderungen vorgenommen werden, müssen diese im
            // unten stehenden Kode nachgezogen werden!
            ObservableCollection<BasePropertyViewModel> newProperties = new ObservableCollection<BasePropertyViewModel>();

            // FillGroupPropertyElemente stores the group in the field of the same name, which
            // createElements fills; this local only carries the same object into the new list.
            GroupPropertyViewModel _groupElemente = null;
            if (!IsImport)
            {
                // A fresh load from the database replaces the old children, so they are detached
                // and disposed first.
                DestroyElements();

                _groupElemente = FillGroupPropertyElemente();
                _groupElemente.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            }

            // Built after the element group so that the dimension boxes bind to the _contelem just
            // taken from the loaded start row.
            GroupPropertyViewModel group0 = FillGroupPropertyVorgabemasse();
            group0.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPSAMPLEDIMENSION_16);

            newProperties.Add(group0);
            if (!IsImport)
            {
                newProperties.Add(_groupElemente);
            }

            // The used-by group is added for the main record, and the old properties are destroyed
            // only after the new list is complete.
            AddDbUsedByGroup(newProperties, _contelem);
            DestroyProperties();

            Properties = newProperties;
            OnPropertyChanged(()=>Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// erstellt die Graphik-Vorgabemaße für die Grundeinstellung
        /// </summary>
        public GroupPropertyViewModel FillGroupPropertyVorgabemasse()
        {
            // The FIELD_ID values are the keys that GetStringValue, SetStringValue and GetImage
            // switch on for these two boxes.
            GroupPropertyViewModel graphikBez = new GroupPropertyViewModel()
            {
                Label = Translate(5078, "Vorgabemaße"),
                Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_VORG),
                Properties =
                {
                    CreateNumTextBox<FIELD_ID>(9130, "Mass X", FIELD_ID.MASS_X, _contelem, NumBasePropertyViewModel.CONV_TYPE.FLOAT),
                    CreateNumTextBox<FIELD_ID>(9131, "Mass Y", FIELD_ID.MASS_Y, _contelem, NumBasePropertyViewModel.CONV_TYPE.FLOAT),
                    new EmptyPropertyViewModel()
                }
            };

            return graphikBez;
        }
        /// <summary>
        /// erstellt die Elemente für den Kontur für die Grundeinstellung
        /// </summary>
        public GroupPropertyViewModel FillGroupPropertyElemente()
        {
            // The field is set before createElements runs, because createElements adds each new
            // child to _groupElemente.Properties.
            _groupElemente = new ElementePropertyGridViewModel
            {
                Label = Translate(5107, "Elemente"),
                Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ELEMENTE)
            };

            _elements = new ObservableCollection<KonturPropertyGridViewModel>();
            // Only rows of type NORMAL under the current Name are loaded; the converter wraps that
            // collection for the children.
            var consCollection = new ContelemCollection(_sqlConnect).GetimosDataCollection(Name, ContelemCollection.CONTTYPE.NORMAL);
            _uiVsDbConverter = new ContourConverterUiVsDb(consCollection);
            
            // The snapshot is cleared, so createElements marks no property as changed after a
            // fresh load.
            _listChanged.Clear();
            createElements(consCollection, null, _listChanged);

            return _groupElemente;
        }

        #endregion

        #region Get/Set on Data

        /// <summary>
        /// Marks the contour write-protected when any child's record has Sys set; a child without a
        /// record counts as not protected. Call it only after the elements are built, because
        /// _elements is read without a null check.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags flags = ContentBaseItemViewModel.StatusFlags.NONE;

            if (_elements.Any(item => item.Contelem != null ? item.Contelem.Sys : false))
            {
                flags |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }

            return flags;
        }

        /// <summary>
        /// Replaces the stored contour: all NORMAL rows under Name are deleted, then the main
        /// record and the children are inserted again.
        /// </summary>
        public void SaveData()
        {
            if (_elements != null && _contelem != null)
            {
                ContelemCollection.DeleteContelemeByCnameType(_sqlConnect, Name, ContelemCollection.CONTTYPE.NORMAL.ToString());
                _contelem.Insert();
                foreach (KonturPropertyGridViewModel kontur in _elements)
                {
                    // The start row with Id 0 is the same object as _contelem and was inserted
                    // above, so skipping Id 0 keeps it from being inserted twice.
                    if (kontur.Contelem.Id != 0)
                    {
                        kontur.Contelem.Insert();
                    }
                }
            }
        }

        /// <summary>
        /// Writes a copy under newName by renaming the records in memory and inserting them. Rows
        /// under the old name are not deleted, and the records keep the new CName afterwards.
        /// </summary>
        public void SaveAs(string newName)
        {
            if (_elements != null && _contelem != null)
            {
                // hier ist ein Einschnitt von imosDaten! Direkte Valueübergabe mangels eine Key-Generators und wegen der nichtvorhandenen update-Methode(save) bzw.assign-methode!
                _contelem.CName = newName;
                _contelem.Insert();

                foreach (KonturPropertyGridViewModel kontur in _elements)
                {
                    if (kontur.Contelem.Id != 0)
                    {
                        kontur.Contelem.CName = newName;
                        kontur.Contelem.Insert();
                    }
                }

            }

        }
        
        /// <summary>
        /// Static, so it works without a loaded grid: it deletes all NORMAL rows of the item and,
        /// if a favourite list service can be resolved, removes the item from the contour
        /// favourites.
        /// </summary>
        public static void DeleteData(ISQLConnect _sqlConnect, string itemName, bool p)
        {
            ContelemCollection.DeleteContelemeByCnameType(_sqlConnect, itemName, ContelemCollection.CONTTYPE.NORMAL.ToString());
                
            // Datalist für Favoritenlist!
            ElementManagerControl.HelperClassen.IimosFavoriteList _favouriteList;
            if (ServiceLocator.TryResolve(out _favouriteList))
            {
                _favouriteList.RemoveFavourite(FavoriteListType.CONTOUR, itemName);
            }
           
        }

        /// <summary>
        /// liest den Hauptteil der Datensätze als imosDaten aus
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            // If no start row has been loaded yet, for example before FillPropertyGrid or in
            // import mode, an empty record with default fields is created and kept as the main
            // record.
            if (_contelem == null)
            {
                _contelem = new Contelem(_sqlConnect);
                _contelem.ReadEmptyFields();    
            }

            return _contelem;
        }
        #endregion

        #region updating property grid

        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            // Gives each dimension box its own picture; any other field gets no image.
            FIELD_ID? ftype = type as FIELD_ID?;
            ImageSource image = null;

            switch (ftype.Value)
            {

                case FIELD_ID.MASS_X:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_VORGX);
                    break;
                case FIELD_ID.MASS_Y:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_VORGY);
                    break;
            }

            return image;
        }

        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            // A null record shows as an empty string, while a field key that is not FIELD_ID or a
            // record that is not IContelem throws NotSupportedException.
            string value = string.Empty;
            if (fields == null)
            {
                return value;
            }

            FIELD_ID? ftype = type as FIELD_ID?;
            if (!ftype.HasValue || !(fields is IContelem))
            {
                throw new System.NotSupportedException();
            }

            IContelem kontur = (IContelem)fields;

            switch (ftype.Value)
            {
                case FIELD_ID.MASS_X:
                    // The text comes from the float together with its string companion Spoint2x.
                    // When the float is 0 the default replaces it; for example, Point2x 0 shows
                    // "700.00" whatever Spoint2x holds.
                    value = DataFieldConverter.ConvertToString<float>(kontur.Point2x, kontur.Spoint2x);
                    if(kontur.Point2x == 0)
                    {
                        value = DEFAULT_MASS_X.ToString();
                    }
                    break;
                case FIELD_ID.MASS_Y:
                    value = DataFieldConverter.ConvertToString<float>(kontur.Point2y, kontur.Spoint2y);
                    if(kontur.Point2y == 0)
                    {
                        value = DEFAULT_MASS_Y.ToString();
                    }
                    break;
            }

            return value;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            // A null record ignores the edit; the same type checks as in GetStringValue apply.
            if (fields == null)
            {
                return;
            }

            FIELD_ID? ftype = type as FIELD_ID?;     
            if (!ftype.HasValue || !(fields is IContelem))
            {
                throw new System.NotSupportedException();
            }

            IContelem contelem = (IContelem)fields;
            
            // Records the current values and change flags of all child properties into
            // _listChanged before this record changes.
            newItem_OnCollectOldValues(null, null);
            switch (ftype.Value)
            {
                case FIELD_ID.MASS_X:
                    // The previous float is kept so that a result of 0 can be undone: the
                    // dimension keeps its old value and never becomes 0. Only the float is put
                    // back; Spoint2x keeps whatever the converter wrote.
                    var temp = contelem.Point2x;
                    DataFieldConverter.ConvertFloatFromString(newValue, f => { contelem.Point2x = f; }, s => { contelem.Spoint2x = s; });
                    if (contelem.Point2x == 0)
                    {
                        contelem.Point2x = temp;
                    }
                    break;
                case FIELD_ID.MASS_Y:
                    var tempy = contelem.Point2y;
                    DataFieldConverter.ConvertFloatFromString(newValue, f => { contelem.Point2y = f; }, s => { contelem.Spoint2y = s; });
                    if (contelem.Point2y == 0)
                    {
                        contelem.Point2y = tempy;
                    }
                    break;
            }

            // Each child group re-reads its values after the dimension change; the children
            // themselves are not rebuilt.
            RefreshElementValues();
        }

        /// <summary>
        /// The optional message parameter lets this serve as the broker receiver and also be called
        /// directly. The painter is refreshed only when CheckBool accepts InteractiveControlTop
        /// being non-null.
        /// </summary>
        protected void RefreshInteractiveControlTop(IRefreshInteractiveControlMessage message = null)
        {
            if (imosLogging.CheckBool(InteractiveControlTop != null, CoderE.m6003, SeverityE.Warning, "GrundformenPropertyGridViewModel.RefreshInteractiveControlTop(IRefreshInteractiveControlMessage): InteractiveControlTop == null"))
            {
                InteractiveControlTop.Refresh(elementeControlParameters());
                OnPropertyChanged(() => InteractiveControlTop);
            }
        }

        protected override void OnFocusedItem(object selected)
        {
            // Expects the argument to be a PropertyItemFocusedMessage, since property is
            // dereferenced without a check.
            PropertyItemFocusedMessage property = selected as PropertyItemFocusedMessage;
            ImageSource image = property.FocusedItem.Image;

            // Focusing a child makes its number the selected edge for the next drawing.
            if (property.FocusedItem is KonturPropertyGridViewModel)
            {
                KonturPropertyGridViewModel konturp = property.FocusedItem as KonturPropertyGridViewModel;
                _num = konturp.Num;
            }

            // The bottom area always gets a new image control that shows the focused item's
            // picture under the key IMAGE.
            InteractiveControlBottom = new ImageControlViewModel();
            InteractiveControlBottom.Refresh(new InteractiveControlProperty[] { new InteractiveControlProperty() { Key = "IMAGE", Value = image } });

            // Resetting the painter, setting it to null and notifying before assigning the same
            // instance again makes the bound view register a change instead of keeping the old
            // state.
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
        /// erstellt Properties für ein interaktives Control, besetzt diese mit aktuellen Werten und gibt sie zurück.
        /// </summary>
        private InteractiveControlProperty[] elementeControlParameters()
        {
            // Keys take the form CONTELEM[n].FIELD, with n counting from 0 in _elements order.
            // CNAME is added once per element without an index. With three elements the keys run
            // from CONTELEM[0] to CONTELEM[2] and CONTELEM_COUNT is "3". When _elements is null
            // the array is empty, with no count and no selected edge.
            IList<InteractiveControlProperty> properties = new List<InteractiveControlProperty>();

            int num = 0;
            IList<IContelem> konteleme = new List<IContelem>();

            if (_elements != null)
            {
                foreach (KonturPropertyGridViewModel kPropertyGrid in _elements)
                {
                    konteleme.Add(kPropertyGrid.Contelem);
                }

                foreach (IContelem contelem in konteleme)
                {
                    string root = "CONTELEM[" + num.ToString();
                    properties.Add(new InteractiveControlProperty() { Key = "CNAME", Value = contelem.CName });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].CONTTYPE", Value = contelem.Conttype });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].DEFTYPE", Value = contelem.Deftype });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].DIRECTION", Value = contelem.Direction });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].ENDPOINTR", Value = contelem.Endpointr });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].ENDPOINTXG", Value = contelem.Endpointxg });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].ENDPOINTYG", Value = contelem.Endpointyg });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].LENDIAG", Value = contelem.Lendiag });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].POINT2R", Value = contelem.Point2r });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].POINT2XG", Value = contelem.Point2xg });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].POINT2YG", Value = contelem.Point2yg });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].PROFILE", Value = contelem.Profile });
                    // Each S-prefixed key sends the string field if it is set, otherwise the float
                    // in invariant culture, so the painter always gets a dot as the decimal
                    // separator.
                    properties.Add(new InteractiveControlProperty() { Key = root + "].SENDANGLE", Value = string.IsNullOrEmpty(contelem.Sendangle) ? contelem.Endangle.ToString(NumberFormatInfo.InvariantInfo) : contelem.Sendangle });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].SENDPOINTX", Value = string.IsNullOrEmpty(contelem.Sendpointx) ? contelem.Endpointx.ToString(NumberFormatInfo.InvariantInfo) : contelem.Sendpointx });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].SENDPOINTY", Value = string.IsNullOrEmpty(contelem.Sendpointy) ? contelem.Endpointy.ToString(NumberFormatInfo.InvariantInfo) : contelem.Sendpointy });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].SFILLETRAD", Value = string.IsNullOrEmpty(contelem.Sfilletrad) ? contelem.Filletrad.ToString(NumberFormatInfo.InvariantInfo) : contelem.Sfilletrad });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].SLENDIA", Value = string.IsNullOrEmpty(contelem.Slendia) ? contelem.Lendia.ToString(NumberFormatInfo.InvariantInfo) : contelem.Slendia });
                    // SLENRAD falls back to half of Lendia; for example, Lendia 50 sends "25".
                    properties.Add(new InteractiveControlProperty() { Key = root + "].SLENRAD", Value = string.IsNullOrEmpty(contelem.Slenrad) ? (contelem.Lendia / 2).ToString(NumberFormatInfo.InvariantInfo) : contelem.Slenrad });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].SPOINT2X", Value = string.IsNullOrEmpty(contelem.Spoint2x) ? contelem.Point2x.ToString(NumberFormatInfo.InvariantInfo) : contelem.Spoint2x });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].SPOINT2Y", Value = string.IsNullOrEmpty(contelem.Spoint2y) ? contelem.Point2y.ToString(NumberFormatInfo.InvariantInfo) : contelem.Spoint2y });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].SSTARTANGL", Value = string.IsNullOrEmpty(contelem.Sstartangl) ? contelem.Startangle.ToString(NumberFormatInfo.InvariantInfo) : contelem.Sstartangl });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].SWIDTH", Value = contelem.Swidth });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].TYPE", Value = contelem.Type });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].XLIN", Value = contelem.Xlin });
                    properties.Add(new InteractiveControlProperty() { Key = root + "].YLIN", Value = contelem.Ylin });
                    num++;
                }

                properties.Add(new InteractiveControlProperty() { Key = "CONTELEM_COUNT", Value = konteleme.Count.ToString() });
                // _num comes from the children's Num values, which createElements numbers from 1
                // counting every row, while the CONTELEM indexes start at 0 and count only built
                // items.
                properties.Add(new InteractiveControlProperty() { Key = "DRAWING.SELECTED_EDGE", Value = _num.ToString() });
            }
            return properties.ToArray();
        }

        /// <summary>
        /// Callback für das OnRefresh-Event der Elemente; aktualisiert die Werte aller Elemente.
        /// </summary>
        private void uiVsDbConverter_OnRefresh(object sender, EventArgs e)
        {
            RefreshElementValues();
        }

        /// <summary>
        /// Refreshes only the displayed values of the existing children; it does not rebuild or
        /// reorder them. Without elements it does nothing.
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
        /// Items are taken from _uiVsDbConverter.ConCollection. num counts every row and becomes
        /// the child's Num, while i counts only built children and indexes expand and listChanged.
        /// For example, rows S, X, L give S num 1 at i 0, skip X, and give L num 3 at i 1. Rows
        /// whose Type is not S, L or A produce no child.
        /// </summary>
        private void createElements(IEnumerable<IContelem> collection, IList<bool> expand, IList<IList<Values>> listChanged)
        {
            int num = 1;
            int i = 0;

            foreach (IContelem items in _uiVsDbConverter.ConCollection)
            {
                KonturPropertyGridViewModel newItem = null;
                switch (items.Type)
                {
                    case "S":
                        // The start row with Id 0 also becomes the main record; the cast requires
                        // it to be a Contelem. Both branches build the same child.
                        if (items.Id == 0)
                        {
                            _contelem = (Contelem)items;
                            newItem = new StartpunktPropertyGridViewModel(items, num, _uiVsDbConverter);
                            newItem.ImosGenPainterControl = _imosGenPainterControl;
                            newItem.OnSelectedSection += newItem_OnSelectedSection;
                        }
                        else
                        {
                            newItem = new StartpunktPropertyGridViewModel(items, num, _uiVsDbConverter);
                            newItem.ImosGenPainterControl = _imosGenPainterControl;
                            newItem.OnSelectedSection += newItem_OnSelectedSection;
                        }
                        newItem.OnRefresh += uiVsDbConverter_OnRefresh;
                        break;
                    case "L":
                        newItem = new LiniePropertyGridViewModel(items, num, _uiVsDbConverter);
                        newItem.ImosGenPainterControl = _imosGenPainterControl;
                        newItem.OnSelectedSection += newItem_OnSelectedSection;
                        newItem.OnRefresh += uiVsDbConverter_OnRefresh;
                        // Only line items get the linear division click, which DestroyElements
                        // removes for them again.
                        newItem.OnLinearDivisionClick += newItem_OnLinearDivisionClick;

                        break;
                    case "A":
                        newItem = new BogenPropertyGridViewModel(items, num, _uiVsDbConverter);
                        newItem.ImosGenPainterControl = _imosGenPainterControl;
                        newItem.OnSelectedSection += newItem_OnSelectedSection;
                        newItem.OnRefresh += uiVsDbConverter_OnRefresh;
                        break;
                }

                if (newItem != null)
                {
                    newItem.OnCollectOldValues += newItem_OnCollectOldValues;

                    // The expand list is indexed by built position and must have an entry for
                    // every built child once it is non-empty.
                    if (expand != null && expand.Count > 0)
                    {
                        newItem.IsExpanded = expand[i];
                    }

                    // With a non-empty snapshot, each new child's change flags are restored from
                    // the previous values at the same position.
                    if (listChanged != null && listChanged.Count > 0)
                    {
                        compareOldAndNewValues(i, newItem, listChanged);
                    }
                    i++;

                    _groupElemente.Properties.Add(newItem);
                    _elements.Add(newItem);
                }
                num++;
            }
        }

        /// <summary>
        /// compare old values with new values
        /// </summary>
        private void compareOldAndNewValues(int i, KonturPropertyGridViewModel newItem, IList<IList<Values>> listChanged)
        {
            {

                int i2 = 0;
                int minCount = Math.Min(listChanged[i].Count, newItem.Properties.Count);
                for (i2 = 0; i2 < minCount; i2++)
                {
                    var item = newItem.Properties[i2];

                    if (item is NumVarTextBoxPropertyViewModel)
                    {
                        NumVarTextBoxPropertyViewModel ele = (NumVarTextBoxPropertyViewModel)item;
                        if (listChanged[i][i2].Value != ele.Value)
                        {
                            item.IsChanged = true;
                        }
                        else
                        {
                            item.IsChanged = listChanged[i][i2].IsChanged;
                        }

                    }
                    else if (item is NumTextBoxPropertyViewModel)
                    {
                        NumTextBoxPropertyViewModel ele = (NumTextBoxPropertyViewModel)item;
                        if (listChanged[i][i2].Value != ele.Value)
                        {
                            item.IsChanged = true;
                        }
                        else
                        {
                            item.IsChanged = listChanged[i][i2].IsChanged;
                        }
                    }
                    else if (item is FavoriteEditableComboBoxPropertyViewModel)
                    {
                        FavoriteEditableComboBoxPropertyViewModel ele = (FavoriteEditableComboBoxPropertyViewModel)item;
                        if (listChanged[i][i2].Value != ele.Value)
                        {
                            item.IsChanged = true;
                        }
                        else
                        {
                            item.IsChanged = listChanged[i][i2].IsChanged;
                        }
                    }
                    else if (item is ComboBoxPropertyViewModel)
                    {
                        ComboBoxPropertyViewModel ele = (ComboBoxPropertyViewModel)item;
                        // For a combo box in the first position, a different key marks it changed
                        // and returns, so the remaining properties of this child keep their flags
                        // as created.
                        if (i2 == 0)
                        {

                            if (listChanged[i][i2].Value != ele.SelectedItem.Key)
                            {
                                item.IsChanged = true;
                                return;
                            }
                            else
                            {
                                item.IsChanged = listChanged[i][i2].IsChanged;
                            }
                        }
                        else
                        {
                            if (listChanged[i][i2].Value != ele.SelectedItem.Key)
                            {
                                item.IsChanged = true;
                            }
                            else
                            {
                                item.IsChanged = listChanged[i][i2].IsChanged;
                            }

                        }


                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole snapshot from the current children. Only the four handled property
        /// kinds are recorded, using the selected key for plain combo boxes and the value for the
        /// others. Without elements the snapshot stays empty.
        /// </summary>
        private void newItem_OnCollectOldValues(object sender, EventArgs e)
        {
            this._listChanged.Clear();

            if (_elements == null)
            {
                return;
            }

            foreach (KonturPropertyGridViewModel item in _elements)
            {
                IList<Values> g = new List<Values>();
                foreach (var item2 in item.Properties)
                {
                    if (item2 is NumVarTextBoxPropertyViewModel)
                    {
                        NumVarTextBoxPropertyViewModel ele = (NumVarTextBoxPropertyViewModel)item2;
                        g.Add(new Values { IsChanged = ele.IsChanged, Value = ele.Value });
                    }
                    else if (item2 is NumTextBoxPropertyViewModel)
                    {
                        NumTextBoxPropertyViewModel ele = (NumTextBoxPropertyViewModel)item2;
                        g.Add(new Values { IsChanged = ele.IsChanged, Value = ele.Value });
                    }
                    else if (item2 is FavoriteEditableComboBoxPropertyViewModel)
                    {
                        FavoriteEditableComboBoxPropertyViewModel ele = (FavoriteEditableComboBoxPropertyViewModel)item2;
                        g.Add(new Values { IsChanged = ele.IsChanged, Value = ele.Value });
                    }
                    else if (item2 is ComboBoxPropertyViewModel)
                    {
                        ComboBoxPropertyViewModel ele = (ComboBoxPropertyViewModel)item2;
                        g.Add(new Values { IsChanged = ele.IsChanged, Value = ele.SelectedItem.Key });
                    }
                }

                _listChanged.Add(g);
            }
        }

        
        /// <summary>
        /// Maps only the linear division favourite type to its navigation type; every other type
        /// gives null.
        /// </summary>
        private SelectedObjItemType? getRight(FavoriteListType type)
        {
            SelectedObjItemType? _right = null;

            switch (type)
            {
                case FavoriteListType.LINEAR_DIVISION_DEFINITION:
                    _right = SelectedObjItemType.LINEAR_DIVISION_DEFINITION;
                    break;
            }

            return _right;
        }

        /// <summary>
        /// The sender must be the favourite combo box, because its FavoriteType is read before the
        /// null check. A leading '#' is stripped from the current value to get the folder item; for
        /// example, "#ABC" becomes "ABC".
        /// </summary>
        void newItem_OnLinearDivisionClick(object sender, EventArgs e)
        {
            FavoriteEditableComboBoxPropertyViewModel holder = sender as FavoriteEditableComboBoxPropertyViewModel;

            SelectedObjItemType? _right = HistoryTranslation.GetRight(holder.FavoriteType);
            if (holder != null && _right.HasValue && _messageBroker != null)
            {
                string item = string.Empty;
                if (!string.IsNullOrEmpty(holder.Value))
                {
                    item = holder.Value;
                    if (item[0] == '#')
                    {
                        item = item.Substring(1);
                    }
                }

                NavigateItemMessage navMessage = new NavigateItemMessage()
                {
                    HistoryTreeCallbackHandler = holder,
                    CurrentType = _right.Value,
                    FieldId = holder.FieldId,
                    FolderItem = item
                };
                // The navigation asks for a new item, and the holder is remembered so that
                // SetPropertyGrid can put the chosen name back into it.
                navMessage.NewOne = true;
                _linearDivision = holder;

                _messageBroker.TryReceive<INavigateItemMessage>(navMessage);
            }
        }

        // Abarbeitung des Events mit der Umwandlung von SectionEventArgs   
        void newItem_OnSelectedSection(object sender, EventArgs e)
        {
            // e must be a SectionEventArgs; only the selected edge is stored, and the drawing is
            // not refreshed here.
            SectionEventArgs args = e as SectionEventArgs;
            _num = args.Num;
        }

        /// <summary>
        /// Handles only the return from linear division navigation by writing the chosen name into
        /// the remembered combo box; fieldId is not used, and any other type is ignored.
        /// </summary>
        public override void SetPropertyGrid(SelectedObjItemType type, string name, string fieldId)
        {
            if (type == SelectedObjItemType.LINEAR_DIVISION_DEFINITION)
            {
                if (_linearDivision != null)
                {
                    _linearDivision.SetValueAndActualizeFavorites(name);
                }
            }
        }
        #endregion

        #region Hilfs-Method
        /// <summary>
        /// Rebuilds the children from the converter while keeping their expansion state and,
        /// through _listChanged, their change flags. The old children are marked as Updating and
        /// their handlers removed before the list and the group are cleared.
        /// </summary>
        [Obsolete("use method RefreshElementValues() instead")]
        private void updateUI()
        {
            IList<bool> expand = new List<bool>();
            foreach (KonturPropertyGridViewModel item in _elements)
            {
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
        #endregion

        /// <summary>
        /// Keys of the two preset dimension boxes; GetStringValue, SetStringValue and GetImage
        /// handle no other values.
        /// </summary>
        private enum FIELD_ID
        {
            MASS_X,
            MASS_Y,
        }
    }
}
