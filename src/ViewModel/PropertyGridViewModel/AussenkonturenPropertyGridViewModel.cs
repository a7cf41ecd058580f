/*
 * Builds and runs the property grid for one outside contour set: a group of preset dimensions, a
 * group with one row per contour element, and a painter control at the top that draws the contour.
 * FillPropertyGrid sets Name and calls CreateProperies, which loads all rows of the set and lets
 * createElements split them into the header record (_contelem) and element view models. Edits in
 * the grid flow back through SetStringValue or element events; a snapshot of the old row values is
 * taken first, then the element groups and the painter are refreshed. SaveData, SaveAs and
 * DeleteData write the header and element records back to the database.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements;
using ElementManagerControl.ViewModel.InteractiveControls;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;
using WPFFramework.Services.Message;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    // ------------------------------------------------------------------------
    /// <summary>
    /// ViewModel to provide Properties for Aussenkonturen
    /// </summary>
    public class AussenkonturenPropertyGridViewModel : BasePropertyGridViewModel
    {
        private IimosFavoriteList _favouriteList;
        private BaseInteracviteControlViewModel _interactiveControlBottom;
        private ContourConverterUiVsDb _uiVsDbConverter;
        /// <summary>
        /// Element view models built by createElements, in contour order; null before the first
        /// load and after DestroyElements, and never filled in import mode.
        /// </summary>
        private ObservableCollection<KonturPropertyGridViewModel> _elements;
        private GroupPropertyViewModel _groupElemente;
        private IimosDataList _dataList;
        /// <summary>
        /// Painter shown at the top of the grid; the same instance is handed to every element view
        /// model and is disposed in Deinitialize.
        /// </summary>
        private ImosGenPainterControlViewModel _imosGenPainterControl;
        /// <summary>
        /// Header record of the contour set, taken from the row with Type "S" and Id 0; its Point2x
        /// and Point2y hold the preset dimensions, and it is written before the elements on save.
        /// </summary>
        protected Contelem _contelem;
        /// <summary>
        /// Number of the selected edge, sent to the painter as DRAWING.SELECTED_EDGE; it uses the
        /// same 1-based numbering that createElements gives to the elements.
        /// </summary>
        private int _num;
        /// <summary>
        /// Snapshot of the grid values taken before an edit, one inner list per element and one
        /// Values entry per supported property, in property order.
        /// </summary>
        private IList<IList<Values>> _listChanged;

        /// <summary>
        /// Interactive control displed at the top of property grid
        /// </summary>
        public BaseInteracviteControlViewModel InteractiveControlTop { get; set; }

        /// <summary>
        /// Indicates, if IMPORT data is available
        /// </summary>
        public bool IsImport { get; set; }

        /// <summary>
        /// Interactive control displayed by default at the buttom of the property grid. May be overriden for individual properties.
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

        //Testdaten
        private string DEFAULT_MASS_X = "700.00";
        /// <summary>
        /// Returned by GetStringValue as the shown Y dimension while Point2y is 0, just as
        /// DEFAULT_MASS_X is for X.
        /// </summary>
        private string DEFAULT_MASS_Y = "500.00";

        // ---------------------------------------------------------------------
        /// <summary>
        /// c'tor
        /// </summary>
        public AussenkonturenPropertyGridViewModel()
        {
            // prepare for UI new creation
            ServiceLocator.TryResolve(out _dataList);
            // Both lookups may fail and leave their field null; nothing in this class depends on
            // them succeeding.
            ServiceLocator.TryResolve(out _favouriteList);
            // Selected edge starts at the first element number.
            _num = 1;
            _listChanged = new List<IList<Values>>();
            //UI (top) - Palette
            _imosGenPainterControl = new ImosGenPainterControlViewModel("OUTSIDE_CONTOUR");
            this.InteractiveControlTop = _imosGenPainterControl;
        }

        // ---------------------------------------------------------------------
        protected override void Initialize()
        {
            // Lets other parts of the program ask this grid to redraw its painter through the
            // message broker.
            if (_messageBroker != null)
            {
                _messageBroker.AddReceiver<IRefreshInteractiveControlMessage>(this.RefreshInteractiveControlTop);
            }
            // The receiver is added before the base initialization runs.
            base.Initialize();
        }

        // ---------------------------------------------------------------------
        protected override void Deinitialize()
        {
            // Elements are torn down first so their handlers are detached and they are disposed
            // while the painter they point to still exists.
            DestroyElements();
            if(_messageBroker!=null)
            {
                // Mirrors the registration in Initialize, so a deinitialized grid no longer
                // receives refresh messages.
                _messageBroker.RemoveReceiver<IRefreshInteractiveControlMessage>(this.RefreshInteractiveControlTop);
            }
            // remove InteractiveControlTop if not moved to ContentView
            if (_imosGenPainterControl != null)
            {
                // Only disposed if it is still owned here; once set to null, a second Deinitialize
                // skips this step.
                _imosGenPainterControl.Dispose();
                _imosGenPainterControl = null;
            }
            base.Deinitialize();
        }

        // -------------------------------------------------------------------------
        /// <summary>
        /// Help method to destroy _elements
        /// </summary>
        private void DestroyElements()
        {
            if (_elements != null)
            {
                foreach (var item in _elements)
                {
                    // Handlers and the shared painter reference are removed before Dispose, so a
                    // disposed element can no longer call back into this grid.
                    item.ImosGenPainterControl = null;
                    item.OnSelectedSection -= newItem_OnSelectedSection;
                    item.OnRefresh -= uiVsDbConverter_OnRefresh;
                    item.Dispose();
                }
                // Setting the field to null afterwards is what RefreshElementValues and
                // elementeControlParameters test for to skip their work.
                _elements.Clear();
                _elements = null;
            }
        }

        // -------------------------------------------------------------------------
        /// <summary>
        /// Call to prepare the Properties for displaying data for the given contour set (name)
        /// </summary>
        /// <param name="name">The name of the contour set</param>
        public override void FillPropertyGrid(string name)
        {
            // Name must be set before CreateProperies, because FillGroupPropertyElemente queries
            // the database by this name.
            Name = name;

            // at the moment always display image in lower interactive control area
            if (InteractiveControlBottom != null)
            {
                // The old bottom control is disposed before a fresh image control replaces it, so
                // each load starts with an empty image area.
                InteractiveControlBottom.Dispose();
                InteractiveControlBottom = null;
            }
            InteractiveControlBottom = new ImageControlViewModel();

            // Builds both groups and assigns Properties; this also sets _contelem and _elements,
            // which the painter refresh below reads.
            CreateProperies();

            // Restores the painter as top control in case OnFocusedItem or another caller had
            // changed it, then pushes the freshly loaded contour into it.
            InteractiveControlTop = _imosGenPainterControl; //imosGenPaintViewModel
            RefreshInteractiveControlTop();
        }

        // -------------------------------------------------------------------------
        /// <summary>
        /// Erstellt die Anzeige in der property grid
        /// </summary>
        public void CreateProperies()
        {
            var coll = new ObservableCollection<BasePropertyViewModel>();
            // In import mode the elements group is neither rebuilt nor shown, and the existing
            // _elements and _contelem stay as they were.
            if (!IsImport)
            {
                DestroyElements();
                _groupElemente = FillGroupPropertyElemente();
                _groupElemente.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            }
            // The preset group is built after the elements group, so it reads the _contelem that
            // the element load has just set.
            var groupVorgabemasse = FillGroupPropertyVorgabemasse();
            groupVorgabemasse.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPSAMPLEDIMENSION_16);
            coll.Add(groupVorgabemasse);
            if (!IsImport)
            {
                // Display order is the preset group, then the elements group, then the used-by
                // group.
                coll.Add(_groupElemente);
            }
            // Adds the group that lists where the header record is used; it receives _contelem,
            // which can be null if no header row was found.
            AddDbUsedByGroup(coll, _contelem);
            
            // The previous property collection is released before the new one is assigned and
            // announced to the view.
            DestroyProperties();
            this.Properties = coll;
            OnPropertyChanged(() => this.Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        // -------------------------------------------------------------------------
        /// <summary>
        /// Lesen der Daten und in das ViewModell schreiben.
        /// </summary>
        public GroupPropertyViewModel FillGroupPropertyVorgabemasse()
        {
            // Group label and icon come from translation and resource lookups; the number passed
            // to Translate selects the text and the string is its fallback.
            var groupVorgabemasse = new GroupPropertyViewModel()
            {
                Label = this.Translate(5078, "Vorgabemaße"),
                Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_VORG)
            };

            // Both boxes are bound to the header record through FIELD_ID, so their values pass
            // through GetStringValue and SetStringValue with length conversion.
            var txtX = this.CreateNumTextBox(9130, "Mass X", FIELD_ID.MASS_X, _contelem, NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            var txtY = this.CreateNumTextBox(9131, "Mass Y", FIELD_ID.MASS_Y, _contelem, NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            txtY.Enabled = false;

            // The empty entry after the X box fills the second cell of the row.
            groupVorgabemasse.Properties.Add(txtX);            
            groupVorgabemasse.Properties.Add(new EmptyPropertyViewModel());

            return groupVorgabemasse;
        }

        // -------------------------------------------------------------------------
        /// <summary>
        /// Eigentliche Außenkontur mit ihren Elementen darstellen
        /// </summary>
        /// <returns></returns>
        public GroupPropertyViewModel FillGroupPropertyElemente()
        {
            _groupElemente = new ElementePropertyGridViewModel();
            _groupElemente.Label = this.Translate(5107, "Elemente");
            _groupElemente.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ELEMENTE);           

            // Loads every row of this name with the outside-contour type; the header row and the
            // elements come from the same query.
            var temp_contelem = new ContelemCollection(_sqlConnect).GetimosDataCollection(Name, ContelemCollection.CONTTYPE.AUSSENKONTUR);
            _elements = new ObservableCollection<KonturPropertyGridViewModel>();
                        
            // The converter is rebuilt from the new rows on every load, so elements never share it
            // with an earlier load.
            if (_uiVsDbConverter != null)
            {
                _uiVsDbConverter = null;
            }
            // createElements reads its rows from this converter's ConCollection, and every element
            // view model receives the same converter instance.
            _uiVsDbConverter = new ContourConverterUiVsDb(temp_contelem);
            // In this call the snapshot is emptied first, so createElements sees an empty list and
            // marks nothing as changed.
            _listChanged?.Clear();
            // No expand states are passed, so each new element keeps its default expansion.
            createElements(temp_contelem, null, _listChanged);
            return _groupElemente;
        }

        // -------------------------------------------------------------------------
        /// <summary>
        /// Methode fuer das Ermitteln des Status
        /// </summary>
        /// <returns></returns>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            var status = ContentBaseItemViewModel.StatusFlags.NONE;
            // Reports write protection as soon as any element record has Sys set; _elements must
            // already be built, which is the case after a load outside import mode.
            if (_elements.Any(item => item.Contelem?.Sys == true))
            {
                status |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }
            return status;
        }

        // -------------------------------------------------------------------------
        /// <summary>
        /// Löscht die Daten in der Datenbank, bevor neue eingetragen werden
        /// </summary>
        public void SaveData()
        {
            if (_elements != null && _contelem != null)
            {
                // Removes all stored rows for this name and type first, so the inserts below
                // replace the set instead of adding to it.
                ContelemCollection.DeleteContelemeByCnameType(_sqlConnect, Name, ContelemCollection.CONTTYPE.AUSSENKONTUR.ToString());
                _contelem.Insert();
                // The header is inserted before the elements, giving the same order in which
                // createElements reads them back.
                foreach (var item in _elements)
                {
                    item.Contelem.Insert();
                }
            }
        }
        // -------------------------------------------------------------------------
        /// <summary>
        /// Speichert die Daten unter einem angegebenen Namen
        /// </summary>
        /// <param name="newName">Neuer Name</param>
        public void SaveAs(string newName)
        {
            if (_elements != null && _contelem != null)
            {
                // The loaded records are renamed in place and inserted under the new name without
                // deleting anything, so after this call the in-memory set carries the new name.
                _contelem.CName = newName;
                _contelem.Insert();
                foreach (var item in _elements)
                {
                    item.Contelem.CName = newName;
                    item.Contelem.Insert();
                }
            }
        }

        // -------------------------------------------------------------------------
        /// <summary>
        /// Löscht die Daten zum in der DB
        /// </summary>
        /// <param name="_sqlConnect"></param>
        /// <param name="itemName">der Name welcher gelöscht werden soll</param>
        /// <param name="p">wird aktuell nicht verwendet</param>
        public static void DeleteData(ISQLConnect _sqlConnect, string itemName, bool p)
        {
            // Static, so a set can be removed without loading it into a grid; rows are matched by
            // name and outside-contour type.
            ContelemCollection.DeleteContelemeByCnameType(_sqlConnect, itemName, ContelemCollection.CONTTYPE.AUSSENKONTUR.ToString());
            IimosFavoriteList favouriteList;
            // The favourite entry is only removed when the favourite list service can be resolved;
            // otherwise just the database rows are deleted.
            if (ServiceLocator.TryResolve(out favouriteList))
            {
                favouriteList.RemoveFavourite(EnumShare.FavoriteListType.FAVORITE_OUTSIDE_CONTOUR, itemName);
            }
        }

        // -------------------------------------------------------------------------
        /// <summary>
        /// Wird beim kopieren (copy & Paste) aufgerufen, um die Parameter in die Datenbank zu schreiben
        /// </summary>
        /// <returns></returns>
        public override ImosDataBase GetMainDataBaseItem()
        {
            // Creates an empty header record when none was loaded, and keeps it in _contelem so
            // later calls return the same object.
            if (_contelem == null)
            {
                _contelem = new Contelem(_sqlConnect);
                _contelem.ReadEmptyFields();
            }
            return _contelem;
        }

        #region Abstarct Methoden
        // -------------------------------------------------------------------------
        /// <summary>
        /// Setzt das Image, wenn INDIVIDUAL_MODUL genutzt wird
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fields"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            // The generic type argument is expected to be a FIELD_ID here; other field ids leave
            // the result null.
            FIELD_ID? id_type = type as FIELD_ID?;

            ImageSource resultImage = null;

            switch (id_type.Value)
            {
                case FIELD_ID.MASS_X:
                    resultImage = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_VORGX);
                    break;
                case FIELD_ID.MASS_Y:
                    resultImage = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_VORGY);
                    break;
            }

            return resultImage;
        }

        /// <summary>
        /// Holen von Werten aus der Datenbank und speichern dieser in den string
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fields"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            string result = String.Empty;

            // With no record there is nothing to show, so an empty string is returned instead of
            // throwing.
            if (fields == null)
            {
                return result;
            }
            FIELD_ID? id_type = type as FIELD_ID?;

            // Only FIELD_ID keys on contour records are handled; any other combination is rejected
            // with NotSupportedException.
            if (!id_type.HasValue || !(fields is IContelem))
            {
                throw new NotSupportedException();
            }
            IContelem contItem = (IContelem)fields;
            switch (id_type.Value)
            {
                case FIELD_ID.MASS_X:
                    result = DataFieldConverter.ConvertToString<float>(contItem.Point2x, contItem.Spoint2x);
                    // A stored value of 0 is shown as the default text; for example, a header with
                    // Point2x 0 displays "700.00" instead of the converted zero.
                    if (contItem.Point2x == 0)
                    {
                        result = DEFAULT_MASS_X.ToString();
                    }
                    break;
                case FIELD_ID.MASS_Y:
                    result = DataFieldConverter.ConvertToString<float>(contItem.Point2y, contItem.Spoint2y);
                    if (contItem.Point2y == 0)
                    {
                        result = DEFAULT_MASS_Y.ToString();
                    }
                    break;
            }

            return result;
        }

        // -------------------------------------------------------------------------
        /// <summary>
        ///  Setzt die Werte in der Datenbank
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fields"></param>
        /// <param name="type"></param>
        /// <param name="newValue"></param>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            if (fields == null)
            {
                return;
            }
            FIELD_ID? id_type = type as FIELD_ID?;

            if (!id_type.HasValue || !(fields is IContelem))
            {
                throw new NotSupportedException();
            }
            IContelem contelem = (IContelem)fields;
            // Takes the snapshot of all element values before the record changes, so
            // compareOldAndNewValues can later see what the edit altered.
            newItem_OnCollectOldValues(null, null);

            switch (id_type.Value)
            {
                case FIELD_ID.MASS_X:
                    // Keeps the previous X value so that a result of 0 can be undone below.
                    var value = contelem.Point2x; ;
                    DataFieldConverter.ConvertFloatFromString(newValue,
                        (f) => contelem.Point2x = f,
                        (s) => contelem.Spoint2x = s);
                    // If the converted X ends up as 0 the old value returns; for example, with
                    // Point2x at 700 and an input that converts to 0, Point2x stays 700. The Y
                    // branch has no such step.
                    if (contelem.Point2x == 0)
                    {
                        contelem.Point2x = value;
                    }
                    break;
                // Y is written as converted, both the number and its text form.
                case FIELD_ID.MASS_Y:                    
                        DataFieldConverter.ConvertFloatFromString(newValue,
                        (f) => contelem.Point2y = f,

                        (s) => contelem.Spoint2y = s);
                    break;
            }

            // After every write all element groups are refreshed, so values that depend on the
            // changed preset dimensions are shown again.
            uiVsDbConverter_OnRefresh(null, null);
        }
        #endregion

        // -------------------------------------------------------------------------
        /// <summary>
        /// Aktualisieren von Breite und Höhe des Konturfensters
        /// </summary>
        /// <param name="message"></param>
        protected void RefreshInteractiveControlTop(IRefreshInteractiveControlMessage message = null)
        {
            // The refresh and change notification only run while a top control is set.
            if (imos.Base.imosLogging.CheckBool(InteractiveControlTop != null, CoderE.ELEMMGR, SeverityE.INDICATION, "AussenkonturenPropertyGridViewModel.RefreshInteractiveControlTop(IRefreshInteractiveControlMessage): InteractiveControlTop == null"))
            {
                InteractiveControlTop.Refresh(elementeControlParameters());
                OnPropertyChanged(() => InteractiveControlTop);
            }
        }

        // -------------------------------------------------------------------------
        /// <summary>
        /// Aktualisiert die Bilder im Fenster
        /// </summary>
        /// <param name="selected"></param>
        protected override void OnFocusedItem(Object selected)
        {
            // The message carries the focused property; its image is taken whatever kind of
            // property it is.
            PropertyItemFocusedMessage focusItem = selected as PropertyItemFocusedMessage;

            var imageSourceNew = focusItem.FocusedItem.Image;
            // Focusing an element row also makes that element the selected edge for the painter.
            if (focusItem.FocusedItem is KonturPropertyGridViewModel)
            {
                var item = focusItem.FocusedItem as KonturPropertyGridViewModel;
                _num = item.Num;
            }
            // A new image control is created on each focus change and filled with the focused
            // item's image under the key "IMAGE".
            InteractiveControlBottom = new ImageControlViewModel();
            InteractiveControlBottom.Refresh(
                new InteractiveControlProperty
                {
                    Key = "IMAGE",
                    Value = imageSourceNew,
                });

            // The top control is reset, set to null and announced before being set again, so bound
            // views see the control leave and return before it is refreshed with current values.
            if (InteractiveControlTop != null)
            {
                InteractiveControlTop.ResetProperties();
                InteractiveControlTop = null;
                OnPropertyChanged(() => InteractiveControlTop);
            }
            InteractiveControlTop = _imosGenPainterControl;
            RefreshInteractiveControlTop(null);
        }

        // -------------------------------------------------------------------------
        /// <summary>
        /// Übergibt die Elemente an das ContentViewModel um diese im InteractiveControl anzuzeigen zu können.
        /// </summary>
        /// <returns></returns>
        private InteractiveControlProperty[] elementeControlParameters()
        {
            // Builds the flat key/value list the painter draws from: one block of entries per
            // record, then the record count and the selected edge.
            IList<InteractiveControlProperty> paramsList = new List<InteractiveControlProperty>();
            int index = 0;
            IList<IContelem> contelemCollection = new List<IContelem>();
            // Without elements an empty array is returned, so the painter receives no contour
            // data.
            if (_elements != null)
            {
                // The header record comes first at index 0 when present, so element records start
                // at index 1; without a header they start at 0.
                if (_contelem != null)
                {
                    contelemCollection.Add(_contelem);
                }
                foreach (var item in _elements)
                {
                    contelemCollection.Add(item.Contelem);
                }
                foreach (var item in contelemCollection)
                {
                    // Keys take the form "CONTELEM[n].FIELD"; for example, the second record
                    // yields "CONTELEM[1].CONTTYPE".
                    string leadStringForElement = "CONTELEM["
                            + index.ToString();
                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = "CNAME",
                        Value = item.CName
                    });
                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].CONTTYPE",
                        Value = item.Conttype
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].DEFTYPE",
                        Value = item.Deftype
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].DIRECTION",
                        Value = item.Direction
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].ENDPOINTR",
                        Value = item.Endpointr
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].ENDPOINTXG",
                        Value = item.Endpointxg
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].ENDPOINTYG",
                        Value = item.Endpointyg
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].LENDIAG",
                        Value = item.Lendiag
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].POINT2R",
                        Value = item.Point2r
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].POINT2XG",
                        Value = item.Point2xg
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].POINT2YG",
                        Value = item.Point2yg
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].PROFILE",
                        Value = item.Profile
                    });

                    // The S-prefixed string field is sent when filled; otherwise the numeric field
                    // is formatted with invariant culture, so 12.5 always becomes "12.5" whatever
                    // the user's locale.
                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].SENDANGLE",
                        Value = String.IsNullOrEmpty(item.Sendangle) ? item.Endangle.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) : item.Sendangle
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].SENDPOINTX",
                        Value = String.IsNullOrEmpty(item.Sendpointx) ? item.Endpointx.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) : item.Sendpointx
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].SENDPOINTY",
                        Value = String.IsNullOrEmpty(item.Sendpointy) ? item.Endpointy.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) : item.Sendpointy
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].SFILLETRAD",
                        Value = String.IsNullOrEmpty(item.Sfilletrad) ? item.Filletrad.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) : item.Sfilletrad
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].SLENDIA",
                        Value = String.IsNullOrEmpty(item.Slendia) ? item.Lendia.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) : item.Slendia
                    });

                    // When the radius text is empty it is derived from the diameter; for example,
                    // Lendia 40 gives "20".
                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].SLENRAD",
                        Value = String.IsNullOrEmpty(item.Slenrad) ? (item.Lendia / 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) : item.Slenrad
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].SPOINT2X",
                        Value = String.IsNullOrEmpty(item.Spoint2x) ? item.Point2x.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) : item.Spoint2x
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].SPOINT2Y",
                        Value = String.IsNullOrEmpty(item.Spoint2y) ? item.Point2y.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) : item.Spoint2y
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].SSTARTANGL",
                        Value = String.IsNullOrEmpty(item.Sstartangl) ? item.Startangle.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) : item.Sstartangl
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].SWIDTH",
                        Value = item.Swidth
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].TYPE",
                        Value = item.Type
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].XLIN",
                        Value = item.Xlin
                    });

                    paramsList.Add(new InteractiveControlProperty()
                    {
                        Key = leadStringForElement + "].YLIN",
                        Value = item.Ylin
                    });

                    index++;
                }                

                // Counts every record sent, header included; a header with two elements gives "3".
                paramsList.Add(new InteractiveControlProperty()
                {
                    Key = "CONTELEM_COUNT",
                    Value = contelemCollection.Count.ToString()
                });

                // Sends the number kept in _num, set by section selection or by focusing an
                // element row.
                paramsList.Add(new InteractiveControlProperty()
                {
                    Key = "DRAWING.SELECTED_EDGE",
                    Value = _num.ToString()
                });                               
            }
            return paramsList.ToArray();
        }

        // -------------------------------------------------------------------------
        /// <summary>
        /// Aktualisiert die Werte im Konturfenster
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uiVsDbConverter_OnRefresh(object sender, EventArgs e)
        {
            RefreshElementValues();
        }

        // -------------------------------------------------------------------------
        /// <summary>
        /// Gibt die übergebenen Element, wie Position, Breite, Höhe, Winkel, Typ ect, weiter.
        /// </summary>
        private void RefreshElementValues()
        {
            // Does nothing while no elements exist, for example in import mode.
            if (_elements == null)
            {
                return;
            }
            // Lets each element group reread its values from its record after a change made
            // elsewhere.
            foreach (var item in _elements)
            {
                item.RefreshGroupProperties();
            }
        }

        // -------------------------------------------------------------------------
        /// <summary>
        /// erstellt alle Elemente die zu Kontur gehören
        /// </summary>
        /// <param name="temp_contelem"></param>
        /// <param name="expand"></param>
        /// <param name="listChanged"></param>
        private void createElements(IEnumerable<IContelem> temp_contelem, IList<bool> expand, IList<IList<Values>> listChanged)
        {
            // num counts every row read, index only the view models created; num becomes the
            // element's number, and index addresses the expand list and the snapshot.
            int num = 1;
            int index = 0;
            // Rows are processed in the converter's order; for example, rows S with Id 0, S with
            // Id 5, L and A give the header plus three elements numbered 2, 3 and 4 at indices 0,
            // 1 and 2.
            foreach (IContelem item in _uiVsDbConverter.ConCollection)
            {
                KonturPropertyGridViewModel newItem = null;
                switch (item.Type)
                {
                    case "L":
                        newItem = new LiniePropertyGridViewModel(item, num, _uiVsDbConverter);
                        newItem.ImosGenPainterControl = _imosGenPainterControl;
                        newItem.OnSelectedSection += newItem_OnSelectedSection;
                        break;
                    case "S":
                        // The start row with Id 0 becomes the header record and gets no view
                        // model; other start rows are shown as start points.
                        if (item.Id == 0)
                        {
                            _contelem = (Contelem)item;
                        }
                        else
                        {
                            newItem = new StartpunktPropertyGridViewModel(item, num, _uiVsDbConverter);
                            newItem.ImosGenPainterControl = _imosGenPainterControl;
                            newItem.OnSelectedSection += newItem_OnSelectedSection;
                        }
                        break;

                    case "A":
                        newItem = new BogenPropertyGridViewModel(item, num, _uiVsDbConverter);
                        newItem.ImosGenPainterControl = _imosGenPainterControl;
                        newItem.OnSelectedSection += newItem_OnSelectedSection;
                        break;

                }
                // Rows of any other type produce no view model but still advance num.
                if (newItem != null)
                {
                    newItem.OnCollectOldValues += newItem_OnCollectOldValues;
                    if (expand != null)
                    {
                        // The expand list, when given, must have at least as many entries as view
                        // models created.
                        newItem.IsExpanded = expand[index];
                    }
                    // Changed-flags are only compared when a snapshot exists, and it must hold at
                    // least index + 1 entries.
                    if (null != listChanged && listChanged.Any())
                    {
                        compareOldAndNewValues(index, newItem, listChanged);
                    }
                    // The refresh handler is attached after the comparison, and each element goes
                    // both into the visible group and into _elements.
                    index++;
                    newItem.OnRefresh += uiVsDbConverter_OnRefresh;
                    _groupElemente.Properties.Add(newItem);
                    _elements.Add(newItem);
                }
                // Advanced for every row, including the header, so numbers match the row positions
                // in the collection.
                num++;
            }
        }

        // -------------------------------------------------------------------------
        /// <summary>
        /// um das ViewModell na aktuellsten Stand zu bekommen wird die Veränderung gespeichert
        /// </summary>
        /// <param name="i"></param>
        /// <param name="newItem"></param>
        /// <param name="listChanged"></param>
        private void compareOldAndNewValues(int i, KonturPropertyGridViewModel newItem, IList<IList<Values>> listChanged)
        {
            int index = 0;
            // Compares only as many properties as both the snapshot row and the current element
            // have, pairing them by position.
            for (int item = Math.Min(listChanged[i].Count, newItem.Properties.Count); index < item; index++)
            {
                var property = newItem.Properties[index];
                if (property is NumVarTextBoxPropertyViewModel)
                {
                    NumVarTextBoxPropertyViewModel numProperty = (NumVarTextBoxPropertyViewModel)property;
                    if (listChanged[i][index].Value != numProperty.Value)
                    {
                        property.IsChanged = true;
                    }
                    else
                    {
                        property.IsChanged = listChanged[i][index].IsChanged;
                    }
                }
                else if (property is NumTextBoxPropertyViewModel)
                {
                    NumTextBoxPropertyViewModel txtProperty = (NumTextBoxPropertyViewModel)property;
                    if (listChanged[i][index].Value != txtProperty.Value)
                    {
                        property.IsChanged = true;
                    }
                    else
                    {
                        property.IsChanged = listChanged[i][index].IsChanged;
                    }
                }
                else if (property is FavoriteEditableComboBoxPropertyViewModel)
                {
                    FavoriteEditableComboBoxPropertyViewModel comboBox = (FavoriteEditableComboBoxPropertyViewModel)property;
                    if (listChanged[i][index].Value != comboBox.Value)
                    {
                        property.IsChanged = true;
                    }
                    else
                    {
                        property.IsChanged = listChanged[i][index].IsChanged;
                    }
                }
                else if(property is ComboBoxPropertyViewModel)
                {
                    ComboBoxPropertyViewModel comboBox = (ComboBoxPropertyViewModel)property;
                    // When the first property is a combo box whose key differs from the snapshot,
                    // it is marked changed and the loop ends, so the remaining properties of that
                    // element keep their flags.
                    if(index==0)
                    {
                        if(listChanged[i][index].Value != comboBox.SelectedItem.Key)
                        {
                            property.IsChanged = true;
                            // Leaves the for loop, not only the if block.
                            break;
                        }
                        else
                        {
                            property.IsChanged = listChanged[i][index].IsChanged;
                        }
                    }
                    else
                    {
                        if (listChanged[i][index].Value != comboBox.SelectedItem.Key)
                        {
                            property.IsChanged = true;
                        }
                        else
                        {
                            property.IsChanged = listChanged[i][index].IsChanged;
                        }
                    }
                }
            }
        }

        // -------------------------------------------------------------------------
        /// <summary>
        /// speichert die alte Zeilenwerte ab bevor diese verändert werden
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newItem_OnCollectOldValues(object sender, EventArgs e)
        {

            // Each snapshot replaces the previous one completely; with no elements it stays empty.
            _listChanged.Clear();
            if (_elements == null)
            {
                return;
            }
            foreach (KonturPropertyGridViewModel item in _elements)
            {
                IList<Values> valuesList = new List<Values>();
                // Only the four supported property kinds are recorded, in property order; any
                // other kind is skipped, so positions here only match the current properties while
                // the element has none of those.
                foreach (BasePropertyViewModel row in item.Properties)
                {
                    if (row is NumVarTextBoxPropertyViewModel)
                    {
                        NumVarTextBoxPropertyViewModel numProperty = (NumVarTextBoxPropertyViewModel)row;
                        valuesList.Add(new Values() { IsChanged = numProperty.IsChanged, Value = numProperty.Value });
                    }
                    else if (row is NumTextBoxPropertyViewModel)
                    {
                        NumTextBoxPropertyViewModel txtProperty = (NumTextBoxPropertyViewModel)row;
                        valuesList.Add(new Values() { IsChanged = txtProperty.IsChanged, Value = txtProperty.Value });
                    }
                    else if (row is FavoriteEditableComboBoxPropertyViewModel)
                    {
                        FavoriteEditableComboBoxPropertyViewModel comboxProperty = (FavoriteEditableComboBoxPropertyViewModel)row;
                        valuesList.Add(new Values() { IsChanged = comboxProperty.IsChanged, Value = comboxProperty.Value });
                    }
                    else if (row is ComboBoxPropertyViewModel)
                    {
                        ComboBoxPropertyViewModel comboxProperty = (ComboBoxPropertyViewModel)row;
                        valuesList.Add(new Values() { IsChanged = comboxProperty.IsChanged, Value = comboxProperty.SelectedItem.Key });
                    }

                }
                // One inner list per element, in the same order as _elements, matching the index
                // createElements uses.
                _listChanged.Add(valuesList);
            }
        }

        // -------------------------------------------------------------------------
        /// <summary>
        /// im Kontur der ausgewählte Bereich erhält eine rote Umrandung
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newItem_OnSelectedSection(object sender, EventArgs e)
        {
            SectionEventArgs arg = e as SectionEventArgs;
            // The event arguments are expected to be SectionEventArgs; the section number becomes
            // the selected edge used on the next painter refresh.
            _num = arg.Num;
        }

        // -------------------------------------------------------------------------
        private enum FIELD_ID
        {
            /// <summary>
            /// Keys for the two preset dimension boxes, mapped to Point2x and Point2y of the header
            /// record.
            /// </summary>
            MASS_X
            , MASS_Y
        }
    }
}
