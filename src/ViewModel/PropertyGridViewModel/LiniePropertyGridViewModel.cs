/*
 * Builds the property grid rows for one straight segment of a contour and ties each row to fields
 * of the contour element. The constructor creates one row view model per FIELD_ID. createDic then
 * groups these rows under a key made of the contour type and the definition type. UpdateLinie
 * shows the group matching the element below the type combo box, which stays first. Every row
 * reads and writes through switch methods keyed by FIELD_ID, which pass values through the shared
 * converter between database form and display form. Choosing a new type converts the element and
 * regroups the visible rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.LicenseManager;
using imos.MVVMHelper;
using ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Windows.Media;
using EnumShare;
using System.Windows;
using ElementManagerControl.Services;
using ElementManagerControl.Services.Message;
using ElementManagerControl.HelperClassen;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Holds one row view model per FIELD_ID for a single line element. The same row instances
    /// appear in several dictionary groups, so every group shows and edits the same objects.
    /// </summary>
    public class LiniePropertyGridViewModel : KonturPropertyGridViewModel
    {
        #region FELDER + KONSTANTEN

        /// <summary>
        /// Resolved once in the constructor. It stays null when no broker is registered, and the
        /// favorite button handler then sends nothing.
        /// </summary>
        private IMessageBroker _messageBrocker = null;

        #region VIEWMODELS

        /// <summary>
        /// Row view models are created in FillPropertGrid and disposed in Deinitialize. A row can
        /// sit in several _dic groups at once, so these fields own its disposal, not the groups.
        /// </summary>
        private ComboBoxPropertyViewModel _typ;
        private NumVarTextBoxPropertyViewModel _endPunktX;
        private NumVarTextBoxPropertyViewModel _endPunktY;
        private FavoriteEditableComboBoxPropertyViewModel _lineareTeilungX;
        private FavoriteEditableComboBoxPropertyViewModel _lineareTeilungY;
        private NumVarTextBoxPropertyViewModel _radius;
        private NumVarTextBoxPropertyViewModel _lange;
        private NumVarTextBoxPropertyViewModel _winkel;
        private NumVarTextBoxPropertyViewModel _startWinkel;
        private ComboBoxPropertyViewModel _winkelTyp;
        private ComboBoxPropertyViewModel _startWinkelTyp;
        private ComboBoxPropertyViewModel _punktTypX;
        private ComboBoxPropertyViewModel _punktTypY;
        private ComboBoxPropertyViewModel _bezug;
        private ComboBoxPropertyViewModel _bezug2;

        #endregion

        /// <summary>
        /// Choices for the type row. createTypComboCollection picks them by contour type and leaves
        /// them null for any contour type other than A, G, I, P or Q.
        /// </summary>
        private ObservableCollection<DataListElement> _typCombo;

        /// <summary>
        /// Maps a key of contour type plus definition type, such as "GX", to the ordered rows shown
        /// under the type row for that combination.
        /// </summary>
        Dictionary<string, ObservableCollection<BasePropertyViewModel>> _dic;

        IContourConverterUiVsDb _converter;

        /// <summary>
        /// True when this element's number equals the count of elements in the converter's
        /// collection. When it is set, createDic leaves the rounding radius row out of the groups
        /// that add it conditionally.
        /// </summary>
        private bool _last;

        /// <summary>
        /// Identifies each row. It is passed as the type argument to the get, set, length and image
        /// switches, used as the row's unique id, and for favorite combos its name becomes the
        /// FieldId text.
        /// </summary>
        private enum FIELD_ID
        {
            TYP,
            ENDPUNKT_X,
            ENDPUNKT_Y,
            RADIUS,
            PUNKTTYP_X,
            PUNKTTYP_Y,
            LANGE,
            WINKEL,
            WINKEL_TYP,
            STARTWINKEL,
            STARTWINKEL_TYP,
            BEZUG,
            LINEARE_TEILUNG_Y,
            LINEARE_TEILUNG_X,
            BEZUG2,
        }

        /// <summary>
        /// Tolerance ValidateDeftype uses to decide whether the start and end of the segment differ
        /// in X or in Y.
        /// </summary>
        internal const double ABW = 0.001;
        /// <summary>
        /// Definition-type letters createDic iterates; each letter with a case for the current
        /// contour type yields one dictionary group.
        /// </summary>
        private static char[] keys = new char[] { 'E', 'L', 'X', 'Y', 'D' };

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Type choices for the type row; the setter only replaces the field and raises no change
        /// notification itself.
        /// </summary>
        public ObservableCollection<DataListElement> TypCombo
        {
            get { return _typCombo; }
            set { _typCombo = value; }
        }

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// converter must be a ContourConverterUiVsDb, because the cast below throws otherwise.
        /// number is compared with the element count: with five elements in ConCollection and
        /// number 5, _last becomes true.
        /// </summary>
        public LiniePropertyGridViewModel(IContelem contelem, int number, IContourConverterUiVsDb converter)
            : base(contelem, number)
        {
            ServiceLocator.TryResolve(out _messageBrocker);
            _converter = converter;
            // Must be set before FillPropertGrid, because createDic reads _last while it builds
            // the groups.
            _last = (((ContourConverterUiVsDb)_converter).ConCollection.Count() == number);
            _dic = new Dictionary<string, ObservableCollection<BasePropertyViewModel>>();
            Label = Translate(5152, "Linie");
            Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_LINIE);
            // The type list has to exist before FillPropertGrid, which hands _typCombo to the type
            // row it creates.
            createTypComboCollection();
            FillPropertGrid();
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Disposes each row view model once through its own field and nulls it, then drops the
        /// groups. The groups only reference the same objects, so clearing _dic disposes nothing,
        /// and a row shared by several groups is not disposed twice. Base cleanup runs last.
        /// </summary>
        protected override void Deinitialize()
        {
            if (_typ != null)
            {
                _typ.Dispose();
                _typ = null;
            }

            if (_endPunktX != null)
            {
                _endPunktX.Dispose();
                _endPunktX = null;
            }

            if (_endPunktY != null)
            {
                _endPunktY.Dispose();
                _endPunktY = null;
            }

            if (_lineareTeilungX != null)
            {
                _lineareTeilungX.Dispose();
                _lineareTeilungX = null;
            }

            if (_lineareTeilungY != null)
            {
                _lineareTeilungY.Dispose();
                _lineareTeilungY = null;
            }

            if (_radius != null)
            {
                _radius.Dispose();
                _radius = null;
            }

            if (_lange != null)
            {
                _lange.Dispose();
                _lange = null;
            }

            if (_winkel != null)
            {
                _winkel.Dispose();
                _winkel = null;
            }

            if (_startWinkel != null)
            {
                _startWinkel.Dispose();
                _startWinkel = null;
            }

            if (_winkelTyp != null)
            {
                _winkelTyp.Dispose();
                _winkelTyp = null;
            }

            if (_startWinkelTyp != null)
            {
                _startWinkelTyp.Dispose();
                _startWinkelTyp = null;
            }

            if (_punktTypX != null)
            {
                _punktTypX.Dispose();
                _punktTypX = null;
            }

            if (_punktTypY != null)
            {
                _punktTypY.Dispose();
                _punktTypY = null;
            }

            if (_bezug != null)
            {
                _bezug.Dispose();
                _bezug = null;
            }

            if (_bezug2 != null)
            {
                _bezug2.Dispose();
                _bezug2 = null;
            }

            if (_dic != null)
            {
                _dic.Clear();
                _dic = null;
            }
            base.Deinitialize();
        }

        /// <summary>
        /// Chooses the data list for the type row from the element's contour type; a contour type
        /// without a case leaves _typCombo unchanged.
        /// </summary>
        private void createTypComboCollection()
        {
            switch (this.Contelem.Conttype)
            {
                case "A":
                    _typCombo = DataList.GetList(HelperClassen.IMOSDATALIST_TYPE.TYP_LINIE_KONTURELEM_AUSSEN_LIST);
                    break;
                case "G":
                    _typCombo = DataList.GetList(HelperClassen.IMOSDATALIST_TYPE.TYP_LINIE_KONTURELEM_GRUNDFORMEN_LIST);
                    break;
                case "I":
                    _typCombo = DataList.GetList(HelperClassen.IMOSDATALIST_TYPE.TYP_LINIE_KONTURELEM_INNEN_LIST);
                    break;
                case "P":
                    _typCombo = DataList.GetList(HelperClassen.IMOSDATALIST_TYPE.TYP_LINIE_KONTURELEM_PROFILE_LIST);
                    break;
                case "Q":
                    _typCombo = DataList.GetList(HelperClassen.IMOSDATALIST_TYPE.TYP_LINIE_KONTURELEM_QUERSCHNITT_LIST);
                    break;
            }
        }

        /// <summary>
        /// Creates all row view models, puts only the type row into Properties, sets the variable
        /// option of both end-point rows from their stored absolute/relative flags, then builds the
        /// groups and shows the matching one. Call it once: a second call would reach _dic.Add with
        /// keys already present, which throws ArgumentException.
        /// </summary>
        public void FillPropertGrid()
        {

            // absrelList is shared by the four absolute/relative rows, and bezug by both reference
            // rows.
            var absrelList = DataList.GetList(HelperClassen.IMOSDATALIST_TYPE.ABSREL_KONTUR_LIST);
            var bezug = DataList.GetList(HelperClassen.IMOSDATALIST_TYPE.BEZUG_KONTUR_LIST);
            this._typ = GetComboBoxProperty(1040, "Typ", FIELD_ID.TYP, this._typCombo);
            this._endPunktX = GetNumVarTextBoxProperty(5143, "Endpunkt X", FIELD_ID.ENDPUNKT_X);
            // Only the length-like rows (end points, radius, length) are marked METRIC; the angle
            // rows set no ConversionType here.
            this._endPunktX.ConversionType = NumBasePropertyViewModel.CONV_TYPE.METRIC;
            // Both end-point rows use message 5143, so the appended suffix tells them apart in the
            // grid.
            this._endPunktX.Label += " X";
            this._endPunktY = GetNumVarTextBoxProperty(5143, "Endpunkt Y", FIELD_ID.ENDPUNKT_Y);
            this._endPunktY.ConversionType = NumBasePropertyViewModel.CONV_TYPE.METRIC;
            this._endPunktY.Label += " Y";
            this._radius = GetNumVarTextBoxProperty(5189, "Abrundungsradius am Ende des Kontursegmentes", FIELD_ID.RADIUS);
            this._radius.ConversionType = NumBasePropertyViewModel.CONV_TYPE.METRIC;
            this._lange = GetNumVarTextBoxProperty(5165, "Länge", FIELD_ID.LANGE);
            this._lange.ConversionType = NumBasePropertyViewModel.CONV_TYPE.METRIC;
            this._winkel = GetNumVarTextBoxProperty(5166, "Winkel", FIELD_ID.WINKEL);
            this._winkelTyp = GetComboBoxProperty(19739, "Absolut / relativ", FIELD_ID.WINKEL_TYP, absrelList);
            this._startWinkel = GetNumVarTextBoxProperty(5171, "Startwinkel", FIELD_ID.STARTWINKEL);
            this._startWinkelTyp = GetComboBoxProperty(19739, "Absolut / relativ", FIELD_ID.STARTWINKEL_TYP, absrelList);
            this._punktTypX = GetComboBoxProperty(19739, "Absolut / relativ", FIELD_ID.PUNKTTYP_X, absrelList);
            this._punktTypY = GetComboBoxProperty(19739, "Absolut / relativ", FIELD_ID.PUNKTTYP_Y, absrelList);
            this._bezug = GetComboBoxProperty(5169, "", FIELD_ID.BEZUG, bezug);
            this._bezug2 = GetComboBoxProperty(5169, "", FIELD_ID.BEZUG2, bezug);
            // Both linear-division rows use the MASSE favorite list with favorites enabled, and
            // their button is wired to comboBoxPropertyViewModel_OnButtonClick.
            this._lineareTeilungX = GetFavoriteEditableComboBoxProperty(10304, "Lineare Teilung X", FIELD_ID.LINEARE_TEILUNG_X, FavoriteListType.MASSE, true);
            this._lineareTeilungY = GetFavoriteEditableComboBoxProperty(10305, "Lineare Teilung Y", FIELD_ID.LINEARE_TEILUNG_Y, FavoriteListType.MASSE, true);

            //Default
            Properties.Add(this._typ);

            // The type row is now Properties[0], and Clear keeps it there. Variables are offered
            // for an end point only while its flag is "A".
            updateImosVaribalen(this._endPunktX, base.Contelem.Endpointxg);
            updateImosVaribalen(this._endPunktY, base.Contelem.Endpointyg);

             // Order matters: UpdateLinie looks up _dic, so the groups must exist before it runs.
             createDic();
             UpdateLinie();
        }

        /// <summary>
        /// Builds one group per definition-type letter for the element's contour type, and the
        /// order of the Add calls is the row order in the grid. _radius is appended last unless
        /// _last is set. Example: Conttype "G" and key 'X' give GX = start angle, its
        /// absolute/relative row, end X, its absolute/relative row, reference, and radius when not
        /// last.
        /// </summary>
        private void createDic()
        {
            switch (this.Contelem.Conttype)
            {
                //Außenkontur
                case "A":

                    // Key 'D' has no case for contour type A, so no AD group exists, and a line
                    // with that definition type shows only the type row.
                    foreach (char key in keys)
                    {
                        ObservableCollection<BasePropertyViewModel> items = new ObservableCollection<BasePropertyViewModel>();
                        switch (key)
                        {
                            case 'E':
                                items.Add(this._endPunktX);
                                items.Add(this._punktTypX);
                                items.Add(this._endPunktY);
                                items.Add(this._punktTypY);
                                if(!_last)
                                    items.Add(this._radius);
                                this._dic.Add("AE", items);
                                break;
                            case 'L':
                                items.Add(this._lange);
                                items.Add(this._winkel);
                                items.Add(this._winkelTyp);
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("AL", items);
                                break;
                            case 'X':
                                items.Add(this._startWinkel);
                                items.Add(this._startWinkelTyp);
                                items.Add(this._endPunktX);
                                items.Add(this._punktTypX);
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("AX", items);
                                break;
                            case 'Y':
                                items.Add(this._startWinkel);
                                items.Add(this._startWinkelTyp);
                                items.Add(this._endPunktY);
                                items.Add(this._punktTypY);
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("AY", items);
                                break;
                        }
                    }

                    break;

                // Grundform
                case "G":

                     foreach (char key in keys)
                     {
                         ObservableCollection<BasePropertyViewModel> items = new ObservableCollection<BasePropertyViewModel>();
                        switch (key)
                        {
                            case 'E':
                                items.Add(this._endPunktX);
                                items.Add(this._punktTypX);
                                items.Add(this._endPunktY);
                                items.Add(this._punktTypY);
                                // GE, IE and QE include the reference row, while AE and PE do not.
                                items.Add(this._bezug);
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("GE", items);
                                break;
                            case 'L':
                                items.Add(this._lange);
                                items.Add(this._winkel);
                                items.Add(this._winkelTyp);
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("GL", items);
                                break;
                            case 'X':
                                items.Add(this._startWinkel);
                                items.Add(this._startWinkelTyp);
                                items.Add(this._endPunktX);
                                items.Add(this._punktTypX);
                                items.Add(this._bezug);
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("GX", items);
                                break;

                            case 'Y':
                                items.Add(this._startWinkel);
                                items.Add(this._startWinkelTyp);
                                items.Add(this._endPunktY);
                                items.Add(this._punktTypY);
                                items.Add(this._bezug);
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("GY", items);
                                break;
                            // The 'D' groups show the two linear-division rows, plus the radius
                            // when this is not the last element.
                            case 'D':
                                items.Add(this._lineareTeilungX);
                                items.Add(this._lineareTeilungY);
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("GD", items);
                                break;
                        }
                     }

                    break;

                // Innenkontur
                case "I":

                    this._typCombo = DataList.GetList(HelperClassen.IMOSDATALIST_TYPE.TYP_LINIE_KONTURELEM_AUSSEN_LIST);

                    foreach (char key in keys)
                    {
                        ObservableCollection<BasePropertyViewModel> items = new ObservableCollection<BasePropertyViewModel>();
                        switch (key)
                        {
                            case 'E':
                                items.Add(this._endPunktX);
                                items.Add(this._punktTypX);
                                items.Add(this._endPunktY);
                                items.Add(this._punktTypY);
                                items.Add(this._bezug);
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("IE", items);
                                break;
                            case 'L':
                                items.Add(this._lange);
                                items.Add(this._winkel);
                                items.Add(this._winkelTyp);
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("IL", items);
                                break;
                            case 'X':
                                items.Add(this._startWinkel);
                                items.Add(this._endPunktX);
                                items.Add(this._punktTypX);
                                items.Add(this._bezug);
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("IX", items);
                                break;
                            case 'Y':
                                items.Add(this._startWinkel);
                                items.Add(this._startWinkelTyp);
                                items.Add(this._endPunktY);
                                items.Add(this._punktTypY);
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("IY", items);
                                break;
                            case 'D':
                                items.Add(this._lineareTeilungX);
                                items.Add(this._lineareTeilungY);
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("ID", items);
                                break;
                        }
                    }
                    break;

                //Profil
                case "P":
                    this._typCombo = DataList.GetList(HelperClassen.IMOSDATALIST_TYPE.TYP_LINIE_KONTURELEM_AUSSEN_LIST);

                    foreach (char key in keys)
                    {
                        ObservableCollection<BasePropertyViewModel> items = new ObservableCollection<BasePropertyViewModel>();
                        switch (key)
                        {
                            case 'E':
                                items.Add(this._endPunktX);
                                items.Add(this._punktTypX);
                                items.Add(this._endPunktY);
                                items.Add(this._punktTypY);
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("PE", items);
                                break;
                            case 'L':
                                items.Add(this._lange);
                                items.Add(this._winkel);
                                items.Add(this._winkelTyp);
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("PL", items);
                                break;
                            case 'X':
                                // In the P groups and in QX and QY, the start angle is listed
                                // without its absolute/relative row.
                                items.Add(this._startWinkel);
                                items.Add(this._endPunktX);
                                items.Add(this._punktTypX); 
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("PX", items);
                                break;
                            case 'Y':
                                items.Add(this._startWinkel);
                                items.Add(this._endPunktY);
                                items.Add(this._punktTypY);    
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("PY", items);
                                break;
                            case 'D':
                                items.Add(this._lineareTeilungX);
                                items.Add(this._lineareTeilungY);    
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("PD", items);
                                break;
                        }
                    }
                    break;

                //Querschnitt
                case "Q":

                    this._typCombo = DataList.GetList(HelperClassen.IMOSDATALIST_TYPE.TYP_LINIE_KONTURELEM_AUSSEN_LIST);
                    foreach (char key in keys)
                    {
                        ObservableCollection<BasePropertyViewModel> items = new ObservableCollection<BasePropertyViewModel>();
                        switch (key)
                        {
                            case 'E':
                                items.Add(this._endPunktX);
                                items.Add(this._punktTypX);
                                items.Add(this._endPunktY);
                                items.Add(this._punktTypY);
                                items.Add(this._bezug);
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("QE", items);
                                break;
                            case 'L':
                                items.Add(this._lange);
                                items.Add(this._winkel);
                                items.Add(this._winkelTyp);
                                items.Add(this._radius);
                                this._dic.Add("QL", items);
                                break;
                            case 'X':
                                items.Add(this._startWinkel);
                                items.Add(this._endPunktX);
                                items.Add(this._punktTypX);
                                items.Add(this._bezug); 
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("QX", items);
                                break;
                            case 'Y':
                                items.Add(this._startWinkel);
                                items.Add(this._endPunktY);
                                items.Add(this._punktTypY);
                                items.Add(this._bezug);   
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("QY", items);
                                break;
                            case 'D':
                                items.Add(this._lineareTeilungX);
                                items.Add(this._lineareTeilungY);    
                                if (!_last)
                                    items.Add(this._radius);
                                this._dic.Add("QD", items);
                                break;
                        }
                    }
                break;
            }
        }

        /// <summary>
        /// Translates the label by message id, then builds the row with the translated name.
        /// </summary>
        private ComboBoxPropertyViewModel GetComboBoxProperty(int msg, string label, FIELD_ID type, ObservableCollection<DataListElement> list)
        {
            string name = Translate(msg, label);
            return GetComboBoxProperty(name, type, list);
        }

        /// <summary>
        /// Wraps the combo getter and setter in lambdas that capture type, so every combo row
        /// routes to the FIELD_ID switch in GetComboBoxValue and SetComboBoxValue. The image
        /// callback and the unique id are keyed the same way.
        /// </summary>
        private ComboBoxPropertyViewModel GetComboBoxProperty(string name, FIELD_ID type, ObservableCollection<DataListElement> list)
        {
            var field = PropertyGridHelperClass.GetComboBoxProperty(
                name,
                Contelem,
                list,
                (IimosData modelObject) => GetComboBoxValue(modelObject, type),
                (IimosData modelObject, DataListElement newValue) => SetComboBoxValue(modelObject, type, newValue)
                );

            field.SetImage(Contelem, (IimosData modelObject) => GetImage(modelObject, type));
            field.SetUniqueId(type);
            return field;
        }

        /// <summary>
        /// Same pattern for a plain numeric text box: its value getter, setter and column-size
        /// callback all dispatch on type.
        /// </summary>
        private NumTextBoxPropertyViewModel GetNumTextBoxProperty(int msg, string label, FIELD_ID type)
        {
            string name = Translate(msg, label);
            return GetNumTextBoxProperty(name, type);
        }

        private NumTextBoxPropertyViewModel GetNumTextBoxProperty(string name, FIELD_ID type)
        {
            var field = PropertyGridHelperClass.GetNumTextBoxProperty(
                          name,
                          Contelem,
                          (IimosData modelObject) => GetStringValue(modelObject, type),
                          (IimosData modelObject, string newValue) => SetStringValue(modelObject, type, newValue),
                          (IimosData modelObject) => GetStringLength(modelObject, type)
              );

            field.SetImage(Contelem, (IimosData modelObject) => GetImage(modelObject, type));
            field.SetUniqueId(type);
            return field;
        }

        /// <summary>
        /// favoritesEnabled is passed through unchanged, including null.
        /// </summary>
        private FavoriteEditableComboBoxPropertyViewModel GetFavoriteEditableComboBoxProperty(int msg, string label, FIELD_ID type, FavoriteListType favoriteType, bool? favoritesEnabled = null)
        {
            string name = Translate(msg, label);
            return GetFavoriteEditableComboBoxProperty(name, type, favoriteType, favoritesEnabled);
        }

        private FavoriteEditableComboBoxPropertyViewModel GetFavoriteEditableComboBoxProperty(string name, FIELD_ID type, FavoriteListType favoriteType, bool? favoritesEnabled=null)
        {
            var field = PropertyGridHelperClass.GetFavoriteVarEditableComboBoxProperty(
             name,
             Contelem,
             favoriteType,
             (IimosData modelObject) => GetStringValue(modelObject, type),
             (IimosData modelObject, string newValue) => SetStringValue(modelObject, type, newValue),
             (IimosData modelObject) => GetStringLength(modelObject, type),
             favoritesEnabled
             );

            field.OnButtonClick += comboBoxPropertyViewModel_OnButtonClick;

            field.SetImage(Contelem, (IimosData modelObject) => GetImage(modelObject, type));
            // FieldId is the enum name, such as "LINEARE_TEILUNG_X"; the button handler puts it
            // into the navigation message.
            field.FieldId = type.ToString();
            field.SetUniqueId(type);
            return field;
        }

        /// <summary>
        /// Opens history navigation for a favorite row. It maps the row's favorite list type to a
        /// selectable item type, strips one leading '#' from the current value and sends a
        /// NavigateItemMessage through the broker. Nothing is sent when the list type has no
        /// mapping or no broker was resolved.
        /// </summary>
        private void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            var field = sender as FavoriteEditableComboBoxPropertyViewModel;
            SelectedObjItemType? selObjItemType = HistoryTranslation.GetRight(field.FavoriteType);

            if (field != null && selObjItemType.HasValue && _messageBrocker != null)
            {
                string folderItem = string.Empty;
                // An empty value leaves folderItem empty. Only the first '#' is removed, so "#A1"
                // becomes "A1" and "##A1" becomes "#A1".
                if (!string.IsNullOrEmpty(field.Value))
                {
                    folderItem = field.Value;

                    if (folderItem[0] == '#')
                        folderItem = folderItem.Substring(1);
                }

                // The row itself is passed as the callback handler, so the history tree can hand a
                // chosen item back to this field.
                NavigateItemMessage nIM = new NavigateItemMessage
                    {
                       HistoryTreeCallbackHandler = field,
                       CurrentType = selObjItemType.Value,
                       FieldId = field.FieldId,
                       FolderItem = folderItem,
                    };
                nIM.NewOne = true;
                _messageBrocker.TryReceive<INavigateItemMessage>(nIM);
            }
        }

        private NumVarTextBoxPropertyViewModel GetNumVarTextBoxProperty(int msg, string label, FIELD_ID type)
        {
            string name = Translate(msg, label);
            return GetNumVarTextBoxProperty(name, type);
        }

        /// <summary>
        /// Numeric text box that also accepts variables; updateImosVaribalen turns its variable
        /// option on or off.
        /// </summary>
        private NumVarTextBoxPropertyViewModel GetNumVarTextBoxProperty(string name, FIELD_ID type)
        {
            var field = PropertyGridHelperClass.GetNumVarTextBoxProperty(
              name,
              Contelem,
              (IimosData modelObject) => GetStringValue(modelObject, type),
              (IimosData modelObject, string newValue) => SetStringValue(modelObject, type, newValue),
              (IimosData modelObject) => GetStringLength(modelObject, type)
              );

            field.SetImage(Contelem, (IimosData modelObject) => GetImage(modelObject, type));
            field.SetUniqueId(type);
            
            return field;
        }

        /// <summary>
        /// Returns the picture for a row from the element's current keys. T must be FIELD_ID and
        /// fields an IContelem, otherwise NotSupportedException is thrown. The absolute/relative,
        /// reference and type rows choose by stored key and return null for an unlisted key, while
        /// fixed rows always get the same picture.
        /// </summary>
        protected ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? field = type as FIELD_ID?;
            ImageSource image = null;

            if (field == null || !(fields is IContelem))
                throw new NotSupportedException();

            switch (field.Value)
            {
                case FIELD_ID.ENDPUNKT_X:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ENDPUNKT_X);
                    break;
                case FIELD_ID.ENDPUNKT_Y:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ENDPUNKT_Y);
                    break;
                case FIELD_ID.PUNKTTYP_X:
                    // The key is read from this.Contelem, not from the fields argument.
                    switch (this.Contelem.Endpointxg)
                    {
                        case "A":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ABSOLUT);
                            break;
                        case "R":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_RELATIV);
                            break;
                    }
                    break;
                case FIELD_ID.PUNKTTYP_Y:
                    switch (this.Contelem.Endpointyg)
                    {
                        case "A":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ABSOLUT);
                            break;
                        case "R":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_RELATIV);
                            break;
                    }
                    break;
                case FIELD_ID.LINEARE_TEILUNG_X:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_LINEARETEILUNG_X);
                    break;
                case FIELD_ID.LINEARE_TEILUNG_Y:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_LINEARETEILUNG_Y);
                    break;
                case FIELD_ID.STARTWINKEL_TYP:
                    // The start-angle type and angle type rows both read Lendiag, so they always
                    // show the same picture.
                    switch (this.Contelem.Lendiag)
                    {
                        case "A":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ABSOLUT);
                            break;
                        case "R":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_RELATIV);
                            break;
                    }
                    break;
                case FIELD_ID.RADIUS:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ABRUNDUNGSRADIUS);
                    break;
                case FIELD_ID.LANGE:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_LAENGEUNDWINKEL_LAENGE);
                    break;
                case FIELD_ID.WINKEL:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_LAENGEUNDWINKEL_WINKEL);
                    break;
                case FIELD_ID.STARTWINKEL:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_WINKEL_STARTWINKEL);
                    break;
                case FIELD_ID.WINKEL_TYP:
                    switch (this.Contelem.Lendiag)
                    {
                        case "A":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ABSOLUT);
                            break;
                        case "R":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_RELATIV);
                            break;
                    }
                    break;
                // Five reference keys are mapped; BEZUG2 has no case here, so its row gets a null
                // picture.
                case FIELD_ID.BEZUG:
                    switch (this.Contelem.Endpointr)
                    {
                        case "L":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_BEZUGLETZTERENDPUNKT);
                            break;
                        case "0":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_BEZUGUNTENLINKS);
                            break;
                        case "1":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_BEZUGUNTENRECHTS);
                            break;
                        case "2":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_BEZUGOBENRECHTS);
                            break;
                        case "3":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_BEZUGOBENLINKS);
                            break;
                    }
                    break;
                case FIELD_ID.TYP:
                    switch (Contelem.Deftype)
                    {
                        case "E":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ENDPUNKT);
                            break;
                        case "L":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_LAENGEUNDWINKEL);
                            break;
                        case "X":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_WINKELUNDX);
                            break;
                        case "Y":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_WINKELUNDY);
                            break;
                        case "D":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_LINEARETEILUNG);
                            break;
                    }
                    break;
            }
            // Runs on every image request, whatever the field.
            UpdateNum();

            return image;
        }

        /// <summary>
        /// Returns the stored key for a combo row, which the combo matches against its list. Text
        /// fields and any FIELD_ID without a case return string.Empty.
        /// </summary>
        protected object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? field = type as FIELD_ID?;
            if (field == null || !(fields is IContelem))
                throw new NotSupportedException();

            object value = string.Empty;
            var contelem = fields as IContelem;
            switch (field.Value)
            {
                case FIELD_ID.TYP:
                    value = contelem.Deftype;
                    break;
                case FIELD_ID.PUNKTTYP_X:
                    value = contelem.Endpointxg;
                    break;
                case FIELD_ID.PUNKTTYP_Y:
                    value = contelem.Endpointyg;
                    break;
                case FIELD_ID.WINKEL_TYP:
                    value = contelem.Lendiag;
                    break;
                case FIELD_ID.BEZUG:
                    value = contelem.Endpointr;
                    break;
                case FIELD_ID.BEZUG2:
                    value = contelem.Point2r;
                    break;
                case FIELD_ID.STARTWINKEL_TYP:
                    // Same Lendiag as WINKEL_TYP: the two type rows share one stored value, so
                    // changing either one changes both.
                    value = contelem.Lendiag;
                    break;
                case FIELD_ID.LINEARE_TEILUNG_Y:
                case FIELD_ID.LINEARE_TEILUNG_X:
                case FIELD_ID.LANGE:
                case FIELD_ID.WINKEL:
                case FIELD_ID.STARTWINKEL:
                    default:
                    break;
            }
            return value;
        }

        /// <summary>
        /// Removes every row after index 0 and keeps the type row. With four rows it removes index
        /// 1 three times; with one or zero rows it removes nothing.
        /// </summary>
        private void Clear()
        {
            while (this.Properties.Count >= 2)
            {
                this.Properties.RemoveAt(1);
            }
        }

        /// <summary>
        /// Rebuilds the visible rows: keeps the type row, then appends the group for Conttype plus
        /// Deftype. Example: Conttype "I" and Deftype "E" give "IE", which is five rows plus the
        /// radius when not last. A key with no group leaves only the type row, and a null Contelem
        /// changes nothing.
        /// </summary>
        private void UpdateLinie()
        {
            if (Contelem != null)
            {
                Clear();
                string key = Contelem.Conttype + Contelem.Deftype;

                if (this._dic.ContainsKey(key))
                {

                    foreach (BasePropertyViewModel item in this._dic[key])
                    {
                        this.Properties.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the display text for a text row from the element, then lets the converter adjust
        /// it by ref. Combo fields fall to default and pass string.Empty to the converter. Only end
        /// points get a real coordinate from GetCoord; every other field passes NONESENSE.
        /// </summary>
        protected string GetStringValue<T>(IimosData fields, T type)
        {
            FIELD_ID? field = type as FIELD_ID?;
            if (field == null || !(fields is IContelem))
                throw new NotSupportedException();

            string value = string.Empty;
            var contelem = fields as IContelem;
            switch (field.Value)
            {
                case FIELD_ID.ENDPUNKT_X:
                    // End points go through ConvertToStringWithAllDigits, while the other numeric
                    // rows use ConvertToString.
                    value = DataFieldConverter.ConvertToStringWithAllDigits<float>(contelem.Endpointx, contelem.Sendpointx);
                    break;
                case FIELD_ID.ENDPUNKT_Y:
                    value = DataFieldConverter.ConvertToStringWithAllDigits<float>(contelem.Endpointy, contelem.Sendpointy);
                    break;
                case FIELD_ID.RADIUS:
                    value = DataFieldConverter.ConvertToString<float>(contelem.Filletrad, contelem.Sfilletrad);
                    break;
                case FIELD_ID.LANGE:
                    value = DataFieldConverter.ConvertToString<float>(contelem.Lendia, contelem.Slendia);
                    break;
                // Angle and start angle both use Startangle and Sstartangl, so editing one row
                // changes the other.
                case FIELD_ID.WINKEL:
                    value = DataFieldConverter.ConvertToString<float>(contelem.Startangle, contelem.Sstartangl);
                    break;
                case FIELD_ID.STARTWINKEL:
                    value = DataFieldConverter.ConvertToString<float>(contelem.Startangle, contelem.Sstartangl);
                    break;
                case FIELD_ID.LINEARE_TEILUNG_X:
                    value = contelem.Xlin;
                    break;
                case FIELD_ID.LINEARE_TEILUNG_Y:
                    value = contelem.Ylin;
                    break;
                default:
                    break;
            }
            _converter.ConvertDbToUi(ref value, contelem, GetCoord(field.Value));

            return value;
        }

        /// <summary>
        /// Maps the end-point value rows and their absolute/relative rows to the matching converter
        /// coordinate; all other fields give NONESENSE.
        /// </summary>
        private ContourConverterCoordEnum GetCoord(FIELD_ID field_id)
        {
            ContourConverterCoordEnum retVal = ContourConverterCoordEnum.NONESENSE;
            switch (field_id)
            {
                case FIELD_ID.ENDPUNKT_X:
                case FIELD_ID.PUNKTTYP_X:
                    retVal = ContourConverterCoordEnum.ENDPOINT_X;
                    break;
                case FIELD_ID.ENDPUNKT_Y:
                case FIELD_ID.PUNKTTYP_Y:
                    retVal = ContourConverterCoordEnum.ENDPOINT_Y;
                    break;

            }

            return retVal;
        }

        /// <summary>
        /// Returns the column size of the string column behind a text row, handed to the row helper
        /// as its length callback. It returns -1 for any field without a case, such as the combo
        /// rows.
        /// </summary>
        protected int GetStringLength<T>(IimosData fields, T type)
        {
            int result = -1;
            FIELD_ID? field = type as FIELD_ID?;
            if (field == null || !(fields is IContelem))
                throw new NotSupportedException();

            var contelem = fields as IContelem;
            switch (field.Value)
            {
                case FIELD_ID.ENDPUNKT_X:
                    // End points, radius, length and angles look up the S-prefixed string columns,
                    // not the float columns.
                    result = ((IimosData)contelem).GetFieldInfo("SENDPOINTX").ColumnSize;
                    break;
                case FIELD_ID.ENDPUNKT_Y:
                    result = ((IimosData)contelem).GetFieldInfo("SENDPOINTY").ColumnSize;
                    break;
                case FIELD_ID.RADIUS:
                    result = ((IimosData)contelem).GetFieldInfo("SFILLETRAD").ColumnSize;
                    break;
                case FIELD_ID.LANGE:
                    result = ((IimosData)contelem).GetFieldInfo("SLENDIA").ColumnSize;
                    break;
                case FIELD_ID.WINKEL:
                    result = ((IimosData)contelem).GetFieldInfo("SSTARTANGL").ColumnSize;
                    break;
                case FIELD_ID.STARTWINKEL:
                    result = ((IimosData)contelem).GetFieldInfo("SSTARTANGL").ColumnSize;
                    break;
                case FIELD_ID.LINEARE_TEILUNG_X:
                    result = ((IimosData)contelem).GetFieldInfo("XLIN").ColumnSize;
                    break;
                case FIELD_ID.LINEARE_TEILUNG_Y:
                    result = ((IimosData)contelem).GetFieldInfo("YLIN").ColumnSize;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns the definition type to apply. When GetContourElementData succeeds, it also
        /// returns an Arc built from the start, end and fillet radius; otherwise arc is null and
        /// deftype comes back unchanged. A request for X on a line whose X does not change but
        /// whose Y does becomes Y, and the reverse. Example: start (0,0), end (0.0005,10), request
        /// X: 0.0005 &lt; 0.001 and 10 &gt; 0.001, so Y is logged and returned.
        /// </summary>
        private string ValidateDeftype(out ContourConverterDefinitionType.Arc arc, string deftype)
        {
            string retVal = deftype;
            double xa, ya, xe, ye, filletRadius;

            bool result = GetContourElementData(out xa, out ya, out xe, out ye, out filletRadius);
            if (result)
            {
                // A null deftype or any letter other than X or Y passes through unchanged.
                if (deftype != null && deftype.Equals("X") && Math.Abs(xe - xa) < ABW && Math.Abs(ye - ya) > ABW)
                {
                    imosLogging.Log(CoderE.CLASS_6, SeverityE.LOG_5, string.Format("(deftype.Equals(\"{0}\") && Math.Abs({3} - {1}) < {5} && Math.Abs({4} - {2}) > {5}) == true --> ValidateType(\"{0}\") == false", deftype, xa, ya, xe, ye, ABW));
                    retVal = "Y";
                }
                else if (deftype != null && deftype.Equals("Y") && Math.Abs(xe - xa) > ABW && Math.Abs(ye - ya) < ABW)
                {
                    imosLogging.Log(CoderE.CLASS_6, SeverityE.LOG_5, string.Format("(deftype.Equals(\"{0}\") && Math.Abs({3} - {1}) > {5} && Math.Abs({4} - {2}) < {5}) == true --> ValidateType(\"{0}\") == false", deftype, xa, ya, xe, ye, ABW));
                    retVal = "X";
                }
            }
            if (result)
                arc = new ContourConverterDefinitionType.Arc(xa, ya, xe, ye, filletRadius);
            else
                arc = null;

            return retVal;
        }
        /// <summary>
        /// Writes a combo choice to the element. UpdateOldValues runs first. Absolute/relative and
        /// corner changes reach the converter while the element still holds the previous key, and
        /// every path ends in UpdateKonturen. T must be FIELD_ID and fields an IContelem.
        /// </summary>
        protected void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? field = type as FIELD_ID?;
            if (field == null || !(fields is IContelem))
                throw new NotSupportedException();

            var contelem = fields as IContelem;
           UpdateOldValues();

            // ChangeRelAbs gets the new key and the coordinate before Endpointxg or Endpointyg is
            // overwritten below.
            if (field.Value == FIELD_ID.PUNKTTYP_X || field.Value == FIELD_ID.PUNKTTYP_Y)
                _converter.ChangeRelAbs(newValue.Key, contelem, GetCoord(field.Value));

            switch (field.Value)
            {
                case FIELD_ID.TYP:

                    ContourConverterDefinitionType.Arc arc;
                    // ValidateDeftype may swap X and Y. If the result equals the current Deftype,
                    // nothing is converted and the change is only logged; otherwise the element is
                    // converted and the rows are regrouped.
                    string ts = ValidateDeftype(out arc, newValue.Key);
                    if (ts != null && !ts.Equals(contelem.Deftype))
                    {

                        ContourConverterDefinitionType cct = new ContourConverterDefinitionType(contelem, arc, ts);
                        cct.Convert();
                        // UpdateLinie reads Contelem.Deftype to pick the group, so it runs after
                        // the conversion.
                        UpdateLinie();
                        RefreshInteractiveControl(true);
                        _typ.Image = null;
                    }
                    else
                    {
                        imosLogging.Log(CoderE.CLASS_6, SeverityE.LOG_A, string.Format("Can't change Deftype from \"{0}\" to \"{1}\"!", contelem.Deftype, newValue.Key));
                    }
                    break;

                case FIELD_ID.PUNKTTYP_X:
                    contelem.Endpointxg = newValue.Key;
                    _punktTypX.Image = null;
                    // Switching a coordinate away from "A" hides the variable option of its
                    // end-point row, and switching back to "A" shows it again.
                    updateImosVaribalen(this._endPunktX, contelem.Endpointxg);
                    break;
                case FIELD_ID.PUNKTTYP_Y:
                    contelem.Endpointyg = newValue.Key;
                    _punktTypY.Image = null;
                    updateImosVaribalen(this._endPunktY, contelem.Endpointyg);
                    break;
                case FIELD_ID.WINKEL_TYP:
                    contelem.Lendiag = newValue.Key;
                    _winkelTyp.Image = null;
                    break;
                case FIELD_ID.BEZUG:
                    // Both end-point coordinates go through the converter with the new corner
                    // before Endpointr is overwritten.
                    _converter.ChangeCorner(newValue.Key, contelem, ContourConverterCoordEnum.ENDPOINT_X);
                    _converter.ChangeCorner(newValue.Key, contelem, ContourConverterCoordEnum.ENDPOINT_Y);
                    contelem.Endpointr = newValue.Key;
                    _bezug.Image = null;
                    break;
                case FIELD_ID.BEZUG2:
                    // The second reference converts the POINT2 coordinates and then stores
                    // Point2r, in the same order as the first reference.
                    _converter.ChangeCorner(newValue.Key, contelem, ContourConverterCoordEnum.POINT2_X);
                    _converter.ChangeCorner(newValue.Key, contelem, ContourConverterCoordEnum.POINT2_Y);
                    contelem.Point2r = newValue.Key;
                    _bezug2.Image = null;
                    break;
                case FIELD_ID.STARTWINKEL_TYP:
                    contelem.Lendiag = newValue.Key;
                    _startWinkelTyp.Image = null;
                    break;
                case FIELD_ID.LINEARE_TEILUNG_Y:
                case FIELD_ID.LINEARE_TEILUNG_X:
                case FIELD_ID.LANGE:
                case FIELD_ID.WINKEL:
                case FIELD_ID.STARTWINKEL:
                    default:
                    break;
            }

            UpdateKonturen();
        }

        /// <summary>
        /// Shows the variable option only for "A"; any other value, including null, hides it. A
        /// null field is ignored.
        /// </summary>
        private void updateImosVaribalen(NumVarTextBoxPropertyViewModel field, string type)
        {
            if (field != null)
            {
                if (type == "A")
                    field.ImosVariablenVisibility = true;
                else
                    field.ImosVariablenVisibility = false;
            }
        }

        /// <summary>
        /// Parses a text row into the element. It runs UpdateOldValues, lets the converter turn the
        /// display text into database form, stores the result through the switch, then calls
        /// UpdateKonturen. Numeric fields pass a float setter and a string setter to
        /// ConvertFloatFromString, and the linear divisions are stored as text.
        /// </summary>
        protected void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? field = type as FIELD_ID?;
            if (field == null || !(fields is IContelem))
                throw new NotSupportedException();

            var contelem = fields as IContelem;
           UpdateOldValues();
            // newValue is passed by ref, so the switch below stores the converted text, not the
            // typed one.
            _converter.ConvertUiToDb(ref newValue, contelem, GetCoord(field.Value));

            switch (field.Value)
            {
                case FIELD_ID.ENDPUNKT_X:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Endpointx = f, s => contelem.Sendpointx = s);
                    break;
                case FIELD_ID.ENDPUNKT_Y:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Endpointy = f, s => contelem.Sendpointy = s);
                    break;
                case FIELD_ID.RADIUS:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Filletrad = f, s => contelem.Sfilletrad = s);
                    break;
                case FIELD_ID.LANGE:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Lendia = f, s => contelem.Slendia = s);
                    break;
                case FIELD_ID.WINKEL:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Startangle = f, s => contelem.Sstartangl = s);
                    break;
                case FIELD_ID.STARTWINKEL:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Startangle = f, s => contelem.Sstartangl = s);
                    break;
                case FIELD_ID.LINEARE_TEILUNG_X:
                    contelem.Xlin = newValue;
                    break;
                case FIELD_ID.LINEARE_TEILUNG_Y:
                    contelem.Ylin = newValue;
                    break;
                default:
                    break;
            }

            UpdateKonturen();
        }
        #endregion
    }
}
