/*
 * Edits one section geometry, stored as contour rows of type SEC_GEO_DEF, in a property grid with
 * a matching drawing. CreateProperies builds a group of default dimensions and, unless IsImport is
 * set, a group of contour elements read from the database. createElements wraps each row in a
 * per-segment view model wired back to this class. The start row with Id 0 becomes _contelem,
 * which holds Mass X/Y and is bound by the dimension text boxes, so the elements group must be
 * built before the dimension group. Every refresh flattens the rows into key/value pairs for the
 * painter control, and _num carries the selected edge into the drawing. _listChanged holds a
 * snapshot of field values and change flags.
 */
#region Namespaces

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
using WPFFramework.ViewModel;

#endregion Namespaces

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Property grid view model for one named section geometry, whose rows are read, saved and
    /// deleted under that name.
    /// </summary>
    public class QuerschnittsgeometrienPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Favorite list resolved from the ServiceLocator; stays null when no implementation is
        /// registered.
        /// </summary>
        private IimosFavoriteList _favouriteList;
        public bool IsImport { get; set; }

        /// <summary>
        /// Favorite combo box whose linear-division button was clicked last; SetPropertyGrid writes
        /// the chosen division back into it.
        /// </summary>
        private FavoriteEditableComboBoxPropertyViewModel _linearDivision;
        public BaseInteracviteControlViewModel InteractiveControlTop { get; set; }

        private BaseInteracviteControlViewModel _interactiveControlBottom;

        public BaseInteracviteControlViewModel InteractiveControlBottom
        {
            get { return _interactiveControlBottom; }
            set { _interactiveControlBottom = value; OnPropertyChanged(() => InteractiveControlBottom); }
        }

        /// <summary>
        /// Text shown for Mass X while the stored Point2x is 0.
        /// </summary>
        private string DEFAULT_MASS_X = "700.00";
        /// <summary>
        /// Text shown for Mass Y while the stored Point2y is 0.
        /// </summary>
        private string DEFAULT_MASS_Y = "500.00";
        private NumTextBoxPropertyViewModel _massX;
        private NumTextBoxPropertyViewModel _massY;
        private IimosDataList _dataList;

        /// <summary>
        /// Keys passed as the generic type argument to GetImage, GetStringValue and SetStringValue
        /// to select the edited field.
        /// </summary>
        private enum FIELD_ID
        {
            MASS_X,
            MASS_Y,
        }

        /// <summary>
        /// Start row with Id 0, found by createElements. It carries the default dimensions and is
        /// inserted first on save. GetMainDataBaseItem creates an empty one on demand.
        /// </summary>
        protected imos.Data.Model.Basisdaten.Contelem _contelem;
        ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements.ContourConverterUiVsDb _uiVsDbConverter;
        /// <summary>
        /// Per-segment view models in contour order. Null before the first build and after
        /// DestroyElements, which the methods check before use.
        /// </summary>
        private ObservableCollection<KonturPropertyGridViewModel> _elements;
        private GroupPropertyViewModel _groupElemente;
        private ImosGenPainterControlViewModel _imosGenPainterControl;
        /// <summary>
        /// Snapshot taken by newItem_OnCollectOldValues: one list per element with each recorded
        /// property's value and IsChanged flag, in property order.
        /// </summary>
        private IList<IList<ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements.Values>> _listChanged;
        /// <summary>
        /// 1-based position of the selected contour item, sent to the painter as
        /// DRAWING.SELECTED_EDGE; starts at the first item.
        /// </summary>
        private int _num;

        /// <summary>
        /// Services are resolved with TryResolve, so _dataList and _favouriteList may stay null.
        /// The painter is created once here and reused across every rebuild until Deinitialize
        /// disposes it.
        /// </summary>
        public QuerschnittsgeometrienPropertyGridViewModel()
        {
            _num = 1;
            _listChanged = new List<IList<ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements.Values>>();
            ServiceLocator.TryResolve<IimosDataList>(out _dataList);
            ServiceLocator.TryResolve<IimosFavoriteList>(out _favouriteList);

            _imosGenPainterControl = new ImosGenPainterControlViewModel("SECTION_GEOMETRY");
            InteractiveControlTop = _imosGenPainterControl;
        }

        /// <summary>
        /// Registers for refresh messages so other parts of the UI can redraw the painter.
        /// Deinitialize removes the same handler.
        /// </summary>
        protected override void Initialize()
        {
            if (this._messageBroker != null)
            {
                this._messageBroker.AddReceiver<IRefreshInteractiveControlMessage>(RefreshInteractiveControlTop);
            }

            base.Initialize();
        }

        /// <summary>
        /// Detaches every handler this class attached in createElements and clears each item's
        /// painter reference before disposing it. Otherwise disposed items could still call back
        /// into this view model or hold the shared painter.
        /// </summary>
        private void DestroyElements()
        {
            if (this._elements != null)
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
                this._elements.Clear();
                this._elements = null;
            }
        }

        /// <summary>
        /// Elements are torn down first while the painter still exists. The painter is disposed
        /// last because each element only holds a reference to it.
        /// </summary>
        protected override void Deinitialize()
        {
            DestroyElements();

            if (this._messageBroker != null)
            {
                this._messageBroker.RemoveReceiver<IRefreshInteractiveControlMessage>(RefreshInteractiveControlTop);
            }

            if (_imosGenPainterControl != null)
            {
                this._imosGenPainterControl.Dispose();
                this._imosGenPainterControl = null;
            }

            base.Deinitialize();
        }

        /// <summary>
        /// Name must be set before CreateProperies, because FillGroupPropertyElemente queries the
        /// rows by Name.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            Name = name;
            CreateProperies();

            InteractiveControlTop = _imosGenPainterControl;
            RefreshInteractiveControlTop();
        }

        /// <summary>
        /// The elements group is built before the dimension group because createElements sets
        /// _contelem, which FillGroupPropertyVorgabemasse then binds to the Mass X/Y boxes. When
        /// IsImport is true, neither the elements nor _contelem are reloaded, and only the
        /// dimension and used-by groups are shown.
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> propertiesFillGroup = new ObservableCollection<BasePropertyViewModel>();

            GroupPropertyViewModel groupElemente = null;
            if (!IsImport)
            {
                DestroyElements();
                groupElemente = FillGroupPropertyElemente();
                groupElemente.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            }

            GroupPropertyViewModel groupVorgabemasse = FillGroupPropertyVorgabemasse();
            groupVorgabemasse.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPSAMPLEDIMENSION_16);

            propertiesFillGroup.Add(groupVorgabemasse);
            if (!IsImport)
            {
                propertiesFillGroup.Add(groupElemente);
            }

            AddDbUsedByGroup(propertiesFillGroup, _contelem);

            // The old properties are destroyed only after the new collection is complete, then
            // swapped in and announced to the view.
            DestroyProperties();
            this.Properties = propertiesFillGroup;
            OnPropertyChanged(() => this.Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// Builds the default-dimension group with Mass X and Mass Y text boxes bound to _contelem
        /// through FIELD_ID keys. Their values pass through GetStringValue and SetStringValue.
        /// </summary>
        public GroupPropertyViewModel FillGroupPropertyVorgabemasse()
        {
            GroupPropertyViewModel groupVorgabemasse = new GroupPropertyViewModel();

            groupVorgabemasse.Label = Translate(5078, "Vorgabemaße");
            groupVorgabemasse.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_VORG);

            _massX = CreateNumTextBox(9130, "Mass X", FIELD_ID.MASS_X, _contelem, NumBasePropertyViewModel.CONV_TYPE.NONE);
            _massY = CreateNumTextBox(9131, "Mass Y", FIELD_ID.MASS_Y, _contelem, NumBasePropertyViewModel.CONV_TYPE.NONE);
            groupVorgabemasse.Properties.Add(_massX);
            groupVorgabemasse.Properties.Add(_massY);
            groupVorgabemasse.Properties.Add(new EmptyPropertyViewModel());
            return groupVorgabemasse;
        }

        /// <summary>
        /// Reads all SEC_GEO_DEF rows for Name and wraps them in a ContourConverterUiVsDb, which
        /// the element view models share. The snapshot is cleared, so the fresh build does not
        /// compare against values from an earlier contour.
        /// </summary>
        public GroupPropertyViewModel FillGroupPropertyElemente()
        {
            _groupElemente = new ElementePropertyGridViewModel();

            _groupElemente.Label = Translate(5107, "Elemente");
            _groupElemente.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ELEMENTE);

            ContelemCollection contelemCollection = new ContelemCollection(_sqlConnect);
            _elements = new ObservableCollection<KonturPropertyGridViewModel>();

            var elements = contelemCollection.GetimosDataCollection(Name, ContelemCollection.CONTTYPE.SEC_GEO_DEF);
            _uiVsDbConverter = new Content.Konturen.PropertyGridElements.ContourConverterUiVsDb(elements);

            _listChanged.Clear();
            createElements(_uiVsDbConverter.ConCollection, null, _listChanged);

            return _groupElemente;
        }

        /// <summary>
        /// Reports the data as write-protected when any element's row has Sys set; an element
        /// without a row counts as not protected.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags status = ContentBaseItemViewModel.StatusFlags.NONE;

            if (_elements.Any(item => item.Contelem != null ? item.Contelem.Sys : false))
            {
                status |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }

            return status;
        }

        /// <summary>
        /// Replaces the stored contour. All rows of type SEC_GEO_DEF under Name are deleted, then
        /// _contelem is inserted, then each other row. Rows with Id 0 are skipped in the loop,
        /// because the start row with Id 0 is the one held in _contelem and already inserted.
        /// Nothing happens before the elements are built.
        /// </summary>
        public void SaveData()
        {
            if (this._elements != null && this._contelem != null)
            {
                ContelemCollection.DeleteContelemeByCnameType(_sqlConnect, this.Name, ContelemCollection.CONTTYPE.SEC_GEO_DEF.ToString());
                this._contelem.Insert();

                foreach (KonturPropertyGridViewModel item in this._elements)
                {
                    if (item.Contelem.Id != 0)
                    {
                        item.Contelem.Insert();
                    }
                }
            }
        }

        /// <summary>
        /// Writes copies under newName by renaming the in-memory rows and inserting them, with the
        /// same Id 0 rule as SaveData. No rows are deleted, and afterwards this view model's rows
        /// carry newName.
        /// </summary>
        public void SaveAs(string newName)
        {
            if (this._elements != null && this._contelem != null)
            {
                this._contelem.CName = newName;
                this._contelem.Insert();

                foreach (KonturPropertyGridViewModel item in this._elements)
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
        /// Removes every SEC_GEO_DEF row stored under itemName and, if a favorite list is
        /// registered, its SEC_GEO favorite entry. It is static, so it works without a loaded view
        /// model.
        /// </summary>
        public static void DeleteData(ISQLConnect _sqlConnect, string itemName, bool p)
        {
            ContelemCollection.DeleteContelemeByCnameType(_sqlConnect, itemName, ContelemCollection.CONTTYPE.SEC_GEO_DEF.ToString());

            IimosFavoriteList favoriteList;
            if (ServiceLocator.TryResolve<IimosFavoriteList>(out favoriteList))
            {
                favoriteList.RemoveFavourite(EnumShare.FavoriteListType.SEC_GEO, itemName);
            }
        }

        /// <summary>
        /// Lazily creates an empty Contelem with empty fields read, so callers always get a
        /// non-null row even before any contour is loaded.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (this._contelem == null)
            {
                this._contelem = new imos.Data.Model.Basisdaten.Contelem(_sqlConnect);
                this._contelem.ReadEmptyFields();
            }

            return this._contelem;
        }

        /// <summary>
        /// Only FIELD_ID keys on an IContelem are accepted; any other key type or data object
        /// throws NotSupportedException.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? pgItemType = type as FIELD_ID?;
            ImageSource imageSource = null;

            if (!pgItemType.HasValue || !(fields is IContelem))
            {
                throw new NotSupportedException();
            }

            switch (pgItemType.Value)
            {
                case FIELD_ID.MASS_X:
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_VORGX);
                    break;

                case FIELD_ID.MASS_Y:
                    imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_VORGY);
                    break;

                default:
                    break;
            }

            return imageSource;
        }

        /// <summary>
        /// Null data yields an empty string, while a wrong key or data type throws. A stored 0 is
        /// shown as the default text, so Point2x = 0 displays "700.00" although 0 stays in the row
        /// until the user edits it.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            string result = string.Empty;

            if (fields == null)
            {
                return result;
            }

            FIELD_ID? pgItemType = type as FIELD_ID?;
            if (!pgItemType.HasValue || !(fields is IContelem))
            {
                throw new NotSupportedException();
            }
            imos.Data.Model.Basisdaten.IContelem contelem = (imos.Data.Model.Basisdaten.IContelem)fields;

            switch (pgItemType.Value)
            {
                case FIELD_ID.MASS_X:
                    {
                        // The converter gets both the numeric value and its string form Spoint2x;
                        // which of them it shows is decided inside DataFieldConverter.
                        result = DataFieldConverter.ConvertToString(contelem.Point2x, contelem.Spoint2x);
                        if (contelem.Point2x == 0f)
                        {
                            result = DEFAULT_MASS_X.ToString();
                        }
                    }
                    break;

                case FIELD_ID.MASS_Y:
                    {
                        result = DataFieldConverter.ConvertToString(contelem.Point2y, contelem.Spoint2y);
                        if (contelem.Point2y == 0f)
                        {
                            result = DEFAULT_MASS_Y.ToString();
                        }
                    }
                    break;

                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Before writing, the current values of all elements are snapshotted into _listChanged. A
        /// parsed result of 0 is rejected: the previous number is put back and the box is marked
        /// unchanged. Any other value refreshes every element group, so values derived from the
        /// dimensions are recalculated.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            if (fields == null)
            {
                return;
            }

            FIELD_ID? pgItemType = type as FIELD_ID?;
            if (!pgItemType.HasValue || !(fields is IContelem))
            {
                throw new NotSupportedException();
            }
            imos.Data.Model.Basisdaten.IContelem contelem = (imos.Data.Model.Basisdaten.IContelem)fields;
            newItem_OnCollectOldValues(null, null);
            float oldValue;
            switch (pgItemType.Value)
            {
                case FIELD_ID.MASS_X:
                    {
                        oldValue = contelem.Point2x;
                        DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Point2x = f, s => contelem.Spoint2x = s);
                        if (contelem.Point2x == 0f)
                        {
                            contelem.Point2x = oldValue;
                            _massX.IsChanged = false;
                        }
                        else
                        {
                            RefreshElementValues();
                        }
                    }
                    break;

                case FIELD_ID.MASS_Y:
                    {
                        oldValue = contelem.Point2y;
                        DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Point2y = f, s => contelem.Spoint2y = s);
                        if (contelem.Point2y == 0f)
                        {
                            contelem.Point2y = oldValue;
                            _massY.IsChanged = false;
                        }
                        else
                        {
                            RefreshElementValues();
                        }
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the painter parameters from the current elements. When InteractiveControlTop is
        /// null, CheckBool logs an error and nothing is drawn. The optional message parameter lets
        /// this serve both as the broker receiver and as a direct call.
        /// </summary>
        protected void RefreshInteractiveControlTop(IRefreshInteractiveControlMessage message = null)
        {
            if (imosLogging.CheckBool(InteractiveControlTop != null, CoderE.OTHER_ERROR, SeverityE.ERROR, "QuerschnittsgeometrienPropertyGridViewModel.RefreshInteractiveControlTop(IRefreshInteractiveControlMessage): InteractiveControlTop == null"))
            {
                InteractiveControlTop.Refresh(elementeControlParameters());
                OnPropertyChanged(() => InteractiveControlTop);
            }
        }

        /// <summary>
        /// Shows the focused property's image in the bottom control. If a contour element has
        /// focus, its Num becomes the selected edge. The painter's properties are reset and the top
        /// control is cleared, announced, reassigned and refreshed, so the drawing is rebuilt with
        /// the new selection.
        /// </summary>
        protected override void OnFocusedItem(object selected)
        {
            WPFFramework.Services.Message.PropertyItemFocusedMessage focusedItem = selected as WPFFramework.Services.Message.PropertyItemFocusedMessage;
            ImageSource imageSource = focusedItem.FocusedItem.Image;

            if (focusedItem.FocusedItem is KonturPropertyGridViewModel)
            {
                KonturPropertyGridViewModel whichItem = focusedItem.FocusedItem as KonturPropertyGridViewModel;
                _num = whichItem.Num;
            }

            InteractiveControlBottom = new ImageControlViewModel();
            InteractiveControlBottom.Refresh(
                        new InteractiveControlProperty()
                        {
                            Key = "IMAGE",
                            Value = imageSource
                        });

            if (this.InteractiveControlTop != null)
            {
                this.InteractiveControlTop.ResetProperties();
                this.InteractiveControlTop = null;
                OnPropertyChanged(() => InteractiveControlTop);
            }

            this.InteractiveControlTop = _imosGenPainterControl;
            RefreshInteractiveControlTop();
        }

        /// <summary>
        /// Flattens the elements into painter parameters. Each row i gets keys such as
        /// "CONTELEM[0].CONTTYPE", and CNAME is added once per row without an index. Two summary
        /// keys follow: CONTELEM_COUNT and DRAWING.SELECTED_EDGE. With no elements, the array is
        /// empty and carries no count.
        /// </summary>
        private InteractiveControlProperty[] elementeControlParameters()
        {
            IList<InteractiveControlProperty> listProperties = new List<InteractiveControlProperty>();

            int i = 0;
            IList<IContelem> myList = new List<IContelem>();
            if (_elements != null)
            {
                foreach (KonturPropertyGridViewModel item in _elements)
                {
                    myList.Add(item.Contelem);
                }

                foreach (IContelem item in myList)
                {
                    string indexStr = "CONTELEM[" + i.ToString();
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = "CNAME",
                        Value = item.CName
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].CONTTYPE",
                        Value = item.Conttype
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].DEFTYPE",
                        Value = item.Deftype
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].DIRECTION",
                        Value = item.Direction
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].ENDPOINTR",
                        Value = item.Endpointr
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].ENDPOINTXG",
                        Value = item.Endpointxg
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].ENDPOINTYG",
                        Value = item.Endpointyg
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].LENDIAG",
                        Value = item.Lendiag
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].POINT2R",
                        Value = item.Point2r
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].POINT2XG",
                        Value = item.Point2xg
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].POINT2YG",
                        Value = item.Point2yg
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].PROFILE",
                        Value = item.Profile
                    });
                    // String fields fall back to their numeric counterpart, formatted with the
                    // invariant culture so the decimal separator is always a point. For example,
                    // an empty Sendangle with Endangle 45.5 sends "45.5".
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].SENDANGLE",
                        Value = (string.IsNullOrEmpty(item.Sendangle)) ? item.Endangle.ToString(NumberFormatInfo.InvariantInfo) : item.Sendangle
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].SENDPOINTX",
                        Value = (string.IsNullOrEmpty(item.Sendpointx)) ? item.Endpointx.ToString(NumberFormatInfo.InvariantInfo) : item.Sendpointx
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].SENDPOINTY",
                        Value = (string.IsNullOrEmpty(item.Sendpointy)) ? item.Endpointy.ToString(NumberFormatInfo.InvariantInfo) : item.Sendpointy
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].SFILLETRAD",
                        Value = (string.IsNullOrEmpty(item.Sfilletrad)) ? item.Filletrad.ToString(NumberFormatInfo.InvariantInfo) : item.Sfilletrad
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].SLENDIA",
                        Value = (string.IsNullOrEmpty(item.Slendia)) ? item.Lendia.ToString(NumberFormatInfo.InvariantInfo) : item.Slendia
                    });
                    // SLENRAD has no separate numeric field and falls back to half of Lendia, for
                    // example Lendia 40 gives "20".
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].SLENRAD",
                        Value = (string.IsNullOrEmpty(item.Slenrad)) ? (item.Lendia / 2).ToString(NumberFormatInfo.InvariantInfo) : item.Slenrad
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].SPOINT2X",
                        Value = (string.IsNullOrEmpty(item.Spoint2x)) ? item.Point2x.ToString(NumberFormatInfo.InvariantInfo) : item.Spoint2x
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].SPOINT2Y",
                        Value = (string.IsNullOrEmpty(item.Spoint2y)) ? item.Point2y.ToString(NumberFormatInfo.InvariantInfo) : item.Spoint2y
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].SSTARTANGL",
                        Value = (string.IsNullOrEmpty(item.Sstartangl)) ? item.Startangle.ToString(NumberFormatInfo.InvariantInfo) : item.Sstartangl
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].SWIDTH",
                        Value = item.Swidth
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].TYPE",
                        Value = item.Type
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].XLIN",
                        Value = item.Xlin
                    });
                    listProperties.Add(new InteractiveControlProperty()
                    {
                        Key = indexStr + "].YLIN",
                        Value = item.Ylin
                    });
                    i++;
                }

                listProperties.Add(new InteractiveControlProperty() { Key = "CONTELEM_COUNT", Value = myList.Count.ToString() });
                listProperties.Add(new InteractiveControlProperty() { Key = "DRAWING.SELECTED_EDGE", Value = _num.ToString() });
            }

            return listProperties.ToArray();
        }

        private void uiVsDbConverter_OnRefresh(object sender, EventArgs e)
        {
            RefreshElementValues();
        }

        /// <summary>
        /// Asks every element to re-read its displayed values. It is used after a dimension change
        /// and when any element raises OnRefresh.
        /// </summary>
        private void RefreshElementValues()
        {
            if (_elements == null)
            {
                return;
            }
            foreach (KonturPropertyGridViewModel item in _elements)
            {
                item.RefreshGroupProperties();
            }
        }

        /// <summary>
        /// i counts every row and is passed as the element's Num, while j counts only the view
        /// models created and indexes expand and listChanged. Example: rows S, X, L give S Num 1
        /// with j 0, and L Num 3 with j 1. When expand or listChanged is non-empty, it must hold an
        /// entry for each created element.
        /// </summary>
        private void createElements(IEnumerable<IContelem> collection, IList<bool> expand, IList<IList<ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements.Values>> listChanged)
        {
            int i = 1;
            int j = 0;

            foreach (IContelem item in _uiVsDbConverter.ConCollection)
            {
                KonturPropertyGridViewModel newItem = null;
                switch (item.Type)
                {
                    case "S":
                        {
                            // Only the start row with Id 0 becomes _contelem, and it is the row
                            // that carries the default dimensions.
                            if (item.Id == 0)
                            {
                                _contelem = (imos.Data.Model.Basisdaten.Contelem)item;
                            }
                            newItem = new StartpunktPropertyGridViewModel(item, i, _uiVsDbConverter);
                            newItem.ImosGenPainterControl = _imosGenPainterControl;
                            newItem.OnSelectedSection += newItem_OnSelectedSection;
                            newItem.OnRefresh += uiVsDbConverter_OnRefresh;
                        }
                        break;

                    case "L":
                        {
                            newItem = new LiniePropertyGridViewModel(item, i, _uiVsDbConverter);
                            newItem.ImosGenPainterControl = _imosGenPainterControl;
                            // Only line elements offer the linear-division button, so only they
                            // get this handler, and DestroyElements removes it only from them.
                            newItem.OnLinearDivisionClick += newItem_OnLinearDivisionClick;
                            newItem.OnSelectedSection += newItem_OnSelectedSection;
                            newItem.OnRefresh += uiVsDbConverter_OnRefresh;
                        }
                        break;

                    case "A":
                        {
                            newItem = new BogenPropertyGridViewModel(item, i, _uiVsDbConverter);
                            newItem.ImosGenPainterControl = _imosGenPainterControl;
                            newItem.OnSelectedSection += newItem_OnSelectedSection;
                            newItem.OnRefresh += uiVsDbConverter_OnRefresh;
                        }
                        break;
                }

                if (newItem != null)
                {
                    // Each element snapshots all elements through this handler before it changes,
                    // so compareOldAndNewValues can mark what differs.
                    newItem.OnCollectOldValues += newItem_OnCollectOldValues;

                    if (expand != null && expand.Count > 0)
                        newItem.IsExpanded = expand[j];

                    if (listChanged != null && listChanged.Count > 0)
                        compareOldAndNewValues(j, newItem, listChanged);

                    j++;

                    _groupElemente.Properties.Add(newItem);
                    this._elements.Add(newItem);
                }

                i++;
            }
        }

        /// <summary>
        /// Compares snapshot row i with newItem's properties position by position, up to the
        /// shorter of the two lists. A differing value marks the property changed; an equal value
        /// restores the snapshot's flag.
        /// </summary>
        private void compareOldAndNewValues(int i, KonturPropertyGridViewModel newItem, IList<IList<ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements.Values>> listChanged)
        {
            BasePropertyViewModel pgItem;

            int j = 0;
            int min = Math.Min(listChanged[i].Count, newItem.Properties.Count);
            while (j < min)
            {
                pgItem = newItem.Properties[j];

                if (pgItem is NumVarTextBoxPropertyViewModel)
                {
                    NumVarTextBoxPropertyViewModel textBox = (NumVarTextBoxPropertyViewModel)pgItem;
                    if (listChanged[i][j].Value != textBox.Value)
                    {
                        pgItem.IsChanged = true;
                    }
                    else
                    {
                        pgItem.IsChanged = listChanged[i][j].IsChanged;
                    }
                }
                else if (pgItem is NumTextBoxPropertyViewModel)
                {
                    NumTextBoxPropertyViewModel textBox = (NumTextBoxPropertyViewModel)pgItem;
                    if (listChanged[i][j].Value != textBox.Value)
                    {
                        pgItem.IsChanged = true;
                    }
                    else
                    {
                        pgItem.IsChanged = listChanged[i][j].IsChanged;
                    }
                }
                else if (pgItem is FavoriteEditableComboBoxPropertyViewModel)
                {
                    FavoriteEditableComboBoxPropertyViewModel comboBox = (FavoriteEditableComboBoxPropertyViewModel)pgItem;
                    if (listChanged[i][j].Value != comboBox.Value)
                    {
                        pgItem.IsChanged = true;
                    }
                    else
                    {
                        pgItem.IsChanged = listChanged[i][j].IsChanged;
                    }
                }
                else if (pgItem is ComboBoxPropertyViewModel)
                {
                    ComboBoxPropertyViewModel comboBox = (ComboBoxPropertyViewModel)pgItem;
                    // A differing combo box in the first position marks it changed and stops the
                    // loop, so the later properties of that element keep their fresh flags.
                    if (j == 0)
                    {
                        if (listChanged[i][j].Value != comboBox.SelectedItem.Key)
                        {
                            pgItem.IsChanged = true;
                            break;
                        }
                        else
                        {
                            pgItem.IsChanged = listChanged[i][j].IsChanged;
                        }
                    }
                    else if (listChanged[i][j].Value != comboBox.SelectedItem.Key)
                    {
                        pgItem.IsChanged = true;
                    }
                    else
                    {
                        pgItem.IsChanged = listChanged[i][j].IsChanged;
                    }
                }

                j++;
            }
        }

        /// <summary>
        /// Records, for every element, the value and IsChanged flag of each numeric text box and
        /// combo box in property order; combo boxes store their selected key. Other property types
        /// are not recorded. The snapshot is cleared first, so with no elements it ends empty.
        /// </summary>
        private void newItem_OnCollectOldValues(object sender, EventArgs e)
        {
            _listChanged.Clear();
            if (_elements == null)
            {
                return;
            }

            foreach (KonturPropertyGridViewModel kont in _elements)
            {
                IList<ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements.Values> list = new List<ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements.Values>();
                foreach (BasePropertyViewModel pgItem in kont.Properties)
                {
                    if (pgItem is NumVarTextBoxPropertyViewModel)
                    {
                        NumVarTextBoxPropertyViewModel textBox = (NumVarTextBoxPropertyViewModel)pgItem;
                        list.Add(new ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements.Values()
                        {
                            IsChanged = textBox.IsChanged,
                            Value = textBox.Value
                        });
                    }
                    else if (pgItem is NumTextBoxPropertyViewModel)
                    {
                        NumTextBoxPropertyViewModel textBox = (NumTextBoxPropertyViewModel)pgItem;
                        list.Add(new ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements.Values()
                        {
                            IsChanged = textBox.IsChanged,
                            Value = textBox.Value
                        });
                    }
                    else if (pgItem is FavoriteEditableComboBoxPropertyViewModel)
                    {
                        FavoriteEditableComboBoxPropertyViewModel comboBox = (FavoriteEditableComboBoxPropertyViewModel)pgItem;
                        list.Add(new ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements.Values()
                        {
                            IsChanged = comboBox.IsChanged,
                            Value = comboBox.Value
                        });
                    }
                    else if (pgItem is ComboBoxPropertyViewModel)
                    {
                        ComboBoxPropertyViewModel comboBox = (ComboBoxPropertyViewModel)pgItem;
                        list.Add(new ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements.Values()
                        {
                            IsChanged = comboBox.IsChanged,
                            Value = comboBox.SelectedItem.Key
                        });
                    }
                }
                _listChanged.Add(list);
            }
        }

        /// <summary>
        /// Maps only LIN_DIVISION to the DIVISION item type and returns null for every other
        /// favorite type.
        /// </summary>
        private EnumShare.SelectedObjItemType? getRight(EnumShare.FavoriteListType type)
        {
            EnumShare.SelectedObjItemType? right = null;
            if (type == EnumShare.FavoriteListType.LIN_DIVISION)
            {
                right = EnumShare.SelectedObjItemType.DIVISION;
            }

            return right;
        }

        /// <summary>
        /// Opens navigation for choosing a linear division. A leading '#' is removed from the
        /// current value, so "#abc" becomes folder item "abc". The combo box is kept in
        /// _linearDivision so SetPropertyGrid can later write the chosen name back.
        /// </summary>
        private void newItem_OnLinearDivisionClick(object sender, EventArgs e)
        {
            FavoriteEditableComboBoxPropertyViewModel comboBox = sender as FavoriteEditableComboBoxPropertyViewModel;
            EnumShare.SelectedObjItemType? right = HistoryTranslation.GetRight(comboBox.FavoriteType);
            if (comboBox != null && right.HasValue
                && this._messageBroker != null)
            {
                string folderItem = string.Empty;
                if (!string.IsNullOrEmpty(comboBox.Value))
                {
                    folderItem = comboBox.Value;
                    if (folderItem[0] == '#')
                    {
                        folderItem = folderItem.Substring(1);
                    }
                }

                NavigateItemMessage msg = new NavigateItemMessage()
                {
                    HistoryTreeCallbackHandler = comboBox,
                    CurrentType = right.Value,
                    FieldId = comboBox.FieldId,
                    FolderItem = folderItem,
                    NewOne = true
                };
                _linearDivision = comboBox;

                this._messageBroker.TryReceive<INavigateItemMessage>(msg);
            }
        }

        /// <summary>
        /// Elements raise this event with SectionEventArgs, and its Num becomes the selected edge
        /// for the next drawing refresh.
        /// </summary>
        private void newItem_OnSelectedSection(object sender, EventArgs e)
        {
            SectionEventArgs args = e as SectionEventArgs;
            _num = args.Num;
        }

        /// <summary>
        /// Handles only DIVISION results, passing the chosen name to the combo box that started
        /// navigation, which also updates its favorites.
        /// </summary>
        public override void SetPropertyGrid(EnumShare.SelectedObjItemType type, string name, string fieldId)
        {
            if (type == EnumShare.SelectedObjItemType.DIVISION)
            {
                if (this._linearDivision != null)
                {
                    this._linearDivision.SetValueAndActualizeFavorites(name);
                }
            }
        }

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
    }
}
