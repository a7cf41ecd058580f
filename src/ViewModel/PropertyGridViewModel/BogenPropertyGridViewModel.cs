/*
 * Builds the property grid for an arc contour element. It creates one editor view model per arc
 * field, groups the editors into ordered lists keyed by contour type plus definition type, and
 * shows only the list that matches the element's current combination, placed after a fixed Typ
 * combo. Each editor is wired through PropertyGridHelperClass to the getter and setter methods
 * here, which switch on FIELD_ID to read or write the matching IContelem columns. Coordinate
 * values pass through the IContourConverterUiVsDb on the way in and out. Changing the Typ combo
 * converts the element to the new definition and rebuilds the visible list. Changing an
 * absolute/relative or reference combo asks the converter to recompute stored coordinates before
 * the new flag is written, and both setters call UpdateOldValues first and UpdateKonturen last.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;
using System.Windows.Media;
using WPFFramework.ViewModel;
using System.Linq;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Relies on inherited members such as Contelem, Properties, Label, Image, Translate,
    /// UpdateOldValues, UpdateKonturen and RefreshInteractiveControl. The base constructor runs
    /// before any field declared here is assigned.
    /// </summary>
    public class BogenPropertyGridViewModel : KonturPropertyGridViewModel
    {
        /// <summary>
        /// Editor for the arc definition type. It is always the first entry in Properties and
        /// survives every rebuild by Clear. Its name differs only in case from _typCombo, which
        /// holds the item list this combo shows.
        /// </summary>
        private ComboBoxPropertyViewModel _typcombo { get; set; }
        /// <summary>
        /// End point coordinate editors, writing Endpointx and Endpointy. The lists for definitions
        /// M, 2, S and T contain them.
        /// </summary>
        private NumVarTextBoxPropertyViewModel _endPunktX { get; set; }
        private NumVarTextBoxPropertyViewModel _endPunktY { get; set; }
        /// <summary>
        /// Centre point editors. They write the same Point2x/Point2y columns as the arc-point
        /// editors below, so both pairs always show the same stored values. Only the M lists
        /// contain them.
        /// </summary>
        private NumVarTextBoxPropertyViewModel _mittelPunktX { get; set; }
        private NumVarTextBoxPropertyViewModel _mittelPunktY { get; set; }
        /// <summary>
        /// Point-on-arc editors, shown only in the lists for definition 2. They share storage with
        /// the centre point editors.
        /// </summary>
        private NumVarTextBoxPropertyViewModel _bogenPunktX { get; set; }
        private NumVarTextBoxPropertyViewModel _bogenPunktY { get; set; }
        /// <summary>
        /// Fillet radius at the segment end, stored in Filletrad. Every list leaves it out when
        /// this element is the last one in the contour.
        /// </summary>
        private NumVarTextBoxPropertyViewModel _radius { get; set; }
        /// <summary>
        /// Arc radius editor. The value is kept in Lendia as a diameter: it is halved when read and
        /// doubled when written.
        /// </summary>
        private NumVarTextBoxPropertyViewModel _radius2 { get; set; }
        /// <summary>
        /// Absolute/relative combo shown next to the arc radius. FillPropertGrid disables it and
        /// presets it to absolute, and its branches in the getter and setter leave the element
        /// untouched.
        /// </summary>
        private ComboBoxPropertyViewModel _radius2Typ { get; set; }
        private NumVarTextBoxPropertyViewModel _lange { get; set; }
        private NumVarTextBoxPropertyViewModel _winkel { get; set; }
        /// <summary>
        /// Start and end angle editors. The start angle shares the Startangle/Sstartangl columns
        /// with _winkel.
        /// </summary>
        private NumVarTextBoxPropertyViewModel _startWinkel { get; set; }
        private NumVarTextBoxPropertyViewModel _endWinkel { get; set; }
        private ComboBoxPropertyViewModel _winkelTyp { get; set; }
        private ComboBoxPropertyViewModel _startWinkelTyp { get; set; }
        /// <summary>
        /// Absolute/relative selectors, one per coordinate. The centre and arc-point selectors for
        /// the same axis write the same Point2xg or Point2yg flag.
        /// </summary>
        private ComboBoxPropertyViewModel _punktTypX { get; set; }
        private ComboBoxPropertyViewModel _punktTypY { get; set; }
        private ComboBoxPropertyViewModel _mittelTypX { get; set; }
        private ComboBoxPropertyViewModel _mittelTypY { get; set; }
        private ComboBoxPropertyViewModel _bogenTypX { get; set; }
        private ComboBoxPropertyViewModel _bogenTypY { get; set; }
        /// <summary>
        /// Rotation direction combo stored in Direction. GetImage has icons for the codes "+" and
        /// "-".
        /// </summary>
        private ComboBoxPropertyViewModel _drehrichtung { get; set; }
        private ComboBoxPropertyViewModel _bezug { get; set; }
        private ComboBoxPropertyViewModel _bezug2 { get; set; }

        /// <summary>
        /// Items offered by the Typ combo. The field stays null when Conttype is none of A, G, I, P
        /// or Q.
        /// </summary>
        private ObservableCollection<DataListElement> _typCombo { get; set; }
        public ObservableCollection<DataListElement> TypCombo { get { return _typCombo; } set { _typCombo = value; } }

        /// <summary>
        /// True when this element is the last one in the converter's contour collection. When it is
        /// true, createDic adds the fillet radius editor to no list.
        /// </summary>
        private bool _last { get; set; }
        /// <summary>
        /// Identifies each editable field. Every getter, setter and image lookup switches on this
        /// value, and each editor is registered with it through SetUniqueId.
        /// </summary>
        private enum FIELD_ID
        {
            TYP = 0,
            ENDPUNKT_X = 1,
            ENDPUNKT_Y = 2,
            RADIUS = 3,
            PUNKTTYP_X = 4,
            PUNKTTYP_Y = 5,
            LANGE = 6,
            WINKEL = 7,
            WINKEL_TYP = 8,
            STARTWINKEL = 9,
            STARTWINKEL_TYP = 10,
            MITTELPUNKT_X = 11,
            MITTELPUNKT_Y = 12,
            MITTELTYP_X = 13,
            MITTELTYP_Y = 14,
            DREHRICHTUNG = 15,
            ENDWINKEL = 16,
            RADIUS2TYP = 17,
            RADIUS2 = 18,
            BOGENPUNKT_X = 19,
            BOGENPUNKT_Y = 20,
            BOGENTYP_X = 21,
            BOGENTYP_Y = 22,
            BEZUG = 23,
            BEZUG2 = 24
        }

        /// <summary>
        /// The order here is the order in which createDic visits the definitions. Each character is
        /// also the second half of a dictionary key and a Deftype code that GetImage matches.
        /// </summary>
        private static char[] keys = { 'M', 'R', '2', 'S', 'B', 'T' }; //keys for different defintion types
        /// <summary>
        /// Maps a two-character key, Conttype followed by Deftype, to the ordered editors for that
        /// combination. For example "G" plus "M" gives "GM". createDic fills it once.
        /// </summary>
        private Dictionary<string, ObservableCollection<BasePropertyViewModel>> _dic;//observable collection with all properties
        /// <summary>
        /// Converter between stored and displayed values. The constructor casts it to
        /// ContourConverterUiVsDb, so any other implementation makes that cast throw
        /// InvalidCastException.
        /// </summary>
        private IContourConverterUiVsDb _converter;

        /// <summary>
        /// The order of steps matters. _converter and _last must be set before FillPropertGrid
        /// reaches createDic, and createTypComboCollection must run first so the Typ combo receives
        /// its item list rather than null.
        /// </summary>
        public BogenPropertyGridViewModel(IContelem contelem, int num, IContourConverterUiVsDb converter)
            : base(contelem, num)
        {
            _converter = converter;
            // Worked example: with 4 elements in ConCollection and num 4, _last is true; with num
            // 3 it is false. Count() here is the LINQ extension over the collection.
            _last = ((ContourConverterUiVsDb)_converter).ConCollection.Count() == num;
            _dic = new Dictionary<string, ObservableCollection<BasePropertyViewModel>>();

            Label = Translate(4520, "Bogen");
            Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_BOGEN);
            createTypComboCollection();
            FillPropertGrid();
        }

        /// <summary>
        /// Disposes each editor field and sets it to null. The null checks let a second call pass
        /// without error. base.Deinitialize runs only after every field here has been released.
        /// </summary>
        protected override void Deinitialize()
        {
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
            if (_mittelPunktX != null)
            {
                _mittelPunktX.Dispose();
                _mittelPunktX = null;
            }
            if (_mittelPunktY != null)
            {
                _mittelPunktY.Dispose();
                _mittelPunktY = null;
            }
            if (_bogenPunktX != null)
            {
                _bogenPunktX.Dispose();
                _bogenPunktX = null;
            }
            if (_bogenPunktY != null)
            {
                _bogenPunktY.Dispose();
                _bogenPunktY = null;
            }
            if (_radius != null)
            {
                _radius.Dispose();
                _radius = null;
            }
            if (_radius2 != null)
            {
                _radius2.Dispose();
                _radius2 = null;
            }
            if (_radius2Typ != null)
            {
                _radius2Typ.Dispose();
                _radius2Typ = null;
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
            if (_endWinkel != null)
            {
                _endWinkel.Dispose();
                _endWinkel = null;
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
            if (_mittelTypX != null)
            {
                _mittelTypX.Dispose();
                _mittelTypX = null;
            }
            if (_mittelTypY != null)
            {
                _mittelTypY.Dispose();
                _mittelTypY = null;
            }
            if (_bogenTypX != null)
            {
                _bogenTypX.Dispose();
                _bogenTypX = null;
            }
            if (_bogenTypY != null)
            {
                _bogenTypY.Dispose();
                _bogenTypY = null;
            }
            if (_drehrichtung != null)
            {
                _drehrichtung.Dispose();
                _drehrichtung = null;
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
            base.Deinitialize();
        }

        /// <summary>
        /// Chooses the Typ combo items by Conttype. All five known types load the same
        /// TYP_BOGEN_KONTURELEM_LIST, and any other type leaves _typCombo null.
        /// </summary>
        private void createTypComboCollection()
        {
            switch (Contelem.Conttype)
            {
                case "A":
                    _typCombo = DataList.GetList(IMOSDATALIST_TYPE.TYP_BOGEN_KONTURELEM_LIST);
                    break;
                case "G":
                    _typCombo = DataList.GetList(IMOSDATALIST_TYPE.TYP_BOGEN_KONTURELEM_LIST);
                    break;
                case "I":
                    _typCombo = DataList.GetList(IMOSDATALIST_TYPE.TYP_BOGEN_KONTURELEM_LIST);
                    break;
                case "P":
                    _typCombo = DataList.GetList(IMOSDATALIST_TYPE.TYP_BOGEN_KONTURELEM_LIST);
                    break;
                case "Q":
                    _typCombo = DataList.GetList(IMOSDATALIST_TYPE.TYP_BOGEN_KONTURELEM_LIST);
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// Creates every editor but adds only the Typ combo directly, then builds the dictionary
        /// and lets UpdateBogen append the list for the current definition. The three data lists
        /// are loaded once and shared by all combos of the same kind.
        /// </summary>
        public void FillPropertGrid()
        {
            // absRelList backs all absolute/relative combos. bezugList backs both reference
            // combos. The rotation list is held in the local named startpointList.
            ObservableCollection<DataListElement> absRelList = DataList.GetList(IMOSDATALIST_TYPE.ABSREL_KONTUR_LIST);
            ObservableCollection<DataListElement> bezugList = DataList.GetList(IMOSDATALIST_TYPE.BEZUG_KONTUR_LIST);
            ObservableCollection<DataListElement> startpointList = DataList.GetList(IMOSDATALIST_TYPE.DREHRICHTUNG_KONTUR_LIST);

            _typcombo = GetComboBoxProperty(1040, "Typ", FIELD_ID.TYP, _typCombo);
            // A three-argument call binds to the GetNumVarTextBoxProperty overload without the
            // optional parameter, because C# prefers a candidate that needs no default argument.
            // That overload passes MM_MM, which the next line replaces with MM_INCH.
            _endPunktX = GetNumVarTextBoxProperty(5143, "Endpunkt X", FIELD_ID.ENDPUNKT_X);
            _endPunktX.ConversionType = NumBasePropertyViewModel.CONV_TYPE.MM_INCH;
            // Both end point editors use message 5143, so the appended axis letter is what tells
            // them apart in the grid.
            _endPunktX.Label += " X";
            _endPunktY = GetNumVarTextBoxProperty(5143, "Endpunkt Y", FIELD_ID.ENDPUNKT_Y);
            _endPunktY.ConversionType = NumBasePropertyViewModel.CONV_TYPE.MM_INCH;
            _endPunktY.Label += " Y";
            _mittelPunktX = GetNumVarTextBoxProperty(5175, "MittelPunkt X", FIELD_ID.MITTELPUNKT_X);
            _mittelPunktX.ConversionType = NumBasePropertyViewModel.CONV_TYPE.MM_INCH;
            _mittelPunktX.Label += " X";
            _mittelPunktY = GetNumVarTextBoxProperty(5175, "MittelPunkt X", FIELD_ID.MITTELPUNKT_Y        );
            _mittelPunktY.ConversionType = NumBasePropertyViewModel.CONV_TYPE.MM_INCH;
            _mittelPunktY.Label += " Y";
            _bogenPunktX = GetNumVarTextBoxProperty(5174, "Punkt auf dem Bogen", FIELD_ID.BOGENPUNKT_X);
            _bogenPunktX.ConversionType = NumBasePropertyViewModel.CONV_TYPE.MM_INCH;
            _bogenPunktX.Label += " X";
            _bogenPunktY = GetNumVarTextBoxProperty(5174, "Punkt auf dem Bogen", FIELD_ID.BOGENPUNKT_Y);
            _bogenPunktY.ConversionType = NumBasePropertyViewModel.CONV_TYPE.MM_INCH;
            _bogenPunktY.Label += " Y";
            // Passing MM_INCH explicitly selects the overload with the conversion parameter, and
            // the following line assigns the same value again.
            _radius = GetNumVarTextBoxProperty(5189, "Abrundungsradius am Ende des Kontursegmentes", FIELD_ID.RADIUS, NumBasePropertyViewModel.CONV_TYPE.MM_INCH);
            _radius.ConversionType = NumBasePropertyViewModel.CONV_TYPE.MM_INCH;
            _lange = GetNumVarTextBoxProperty(5165, "Länge", FIELD_ID.LANGE);
            _lange.ConversionType = NumBasePropertyViewModel.CONV_TYPE.MM_INCH;
            // _winkel, _startWinkel and _endWinkel keep the MM_MM conversion of the three-argument
            // overload, while _radius2 gets MM_INCH through its fourth argument.
            _winkel = GetNumVarTextBoxProperty(5166, "Winkel", FIELD_ID.WINKEL);
            _radius2 = GetNumVarTextBoxProperty(5170, "Radius", FIELD_ID.RADIUS2, NumBasePropertyViewModel.CONV_TYPE.MM_INCH);
            // The preset selection is a new DataListElement with key "A" rather than an item taken
            // from absRelList. IsChanged is reset afterwards so the preset does not count as an
            // edit.
            _radius2Typ = GetComboBoxProperty(19739, "Absolut / relativ", FIELD_ID.RADIUS2TYP, absRelList); ;
            _radius2Typ.Enabled = false;
            _radius2Typ.SelectedItem = new DataListElement() { Key = "A" ,Name = Translate(5167, "Absolut") };
            _radius2Typ.IsChanged = false;
            _winkelTyp = GetComboBoxProperty(19739, "Absolut / relativ", FIELD_ID.WINKEL_TYP, absRelList);
            _startWinkel = GetNumVarTextBoxProperty(5171, "Startwinkel", FIELD_ID.STARTWINKEL);
            _endWinkel = GetNumVarTextBoxProperty(5172, "Endwinkel", FIELD_ID.ENDWINKEL);
            _startWinkelTyp = GetComboBoxProperty(19739, "Absolut / relativ", FIELD_ID.STARTWINKEL_TYP, absRelList);
            _punktTypX = GetComboBoxProperty(19739, "Absolut / relativ", FIELD_ID.PUNKTTYP_X, absRelList);
            _punktTypY = GetComboBoxProperty(19739, "Absolut / relativ", FIELD_ID.PUNKTTYP_Y, absRelList);
            _bogenTypX = GetComboBoxProperty(19739, "Absolut / relativ", FIELD_ID.BOGENTYP_X, absRelList);
            _bogenTypY = GetComboBoxProperty(19739, "Absolut / relativ", FIELD_ID.BOGENTYP_Y, absRelList);
            _mittelTypX = GetComboBoxProperty(19739, "Absolut / relativ", FIELD_ID.MITTELTYP_X, absRelList);
            _mittelTypY = GetComboBoxProperty(19739, "Absolut / relativ", FIELD_ID.MITTELTYP_Y, absRelList);
            _drehrichtung = GetComboBoxProperty(8142, "Drehrichtung", FIELD_ID.DREHRICHTUNG, startpointList);
            // Both reference combos get an empty default label and share bezugList.
            _bezug = GetComboBoxProperty(5169, "", FIELD_ID.BEZUG, bezugList);
            _bezug2 = GetComboBoxProperty(5169, "", FIELD_ID.BEZUG2, bezugList);
            // Only the Typ combo is added here. It sits at index 0, which Clear leaves in place.
            Properties.Add(_typcombo);
            // createDic stores references to the editors, so every editor must exist before it
            // runs. UpdateBogen in turn needs the filled dictionary.
            createDic();
            UpdateBogen();
            // Variable support is shown on a coordinate editor only while its absolute/relative
            // flag is "A". The centre and arc-point editors both follow Point2xg/Point2yg, so they
            // always agree.
            updateImosVaribalen(_endPunktX, Contelem.Endpointxg);
            updateImosVaribalen(_endPunktY, Contelem.Endpointyg);
            updateImosVaribalen(_bogenPunktX, Contelem.Point2xg);
            updateImosVaribalen(_bogenPunktY, Contelem.Point2yg);
            updateImosVaribalen(_mittelPunktX, Contelem.Point2xg);
            updateImosVaribalen(_mittelPunktY, Contelem.Point2yg);
        }

        /// <summary>
        /// Builds six lists, one per definition key, for the current Conttype only, so _dic holds
        /// at most six entries. Editors are shared by reference, so one instance can appear in
        /// several lists. The R and B lists have the same content for every Conttype.
        /// Dictionary.Add is used, so a second run on the same instance, for example through
        /// another call to the public FillPropertGrid, throws ArgumentException on the duplicate
        /// key.
        /// </summary>
        private void createDic()
        {
            switch (Contelem.Conttype)
            {
                case "A":
                    foreach (char key in keys)
                    {
                        ObservableCollection<BasePropertyViewModel> tmpList = new ObservableCollection<BasePropertyViewModel>();
                        switch (key)
                        {
                            case 'M':
                                tmpList.Add(_endPunktX);
                                tmpList.Add(_punktTypX);
                                tmpList.Add(_endPunktY);
                                tmpList.Add(_punktTypY);
                                tmpList.Add(_mittelPunktX);
                                tmpList.Add(_mittelTypX);
                                tmpList.Add(_mittelPunktY);
                                tmpList.Add(_mittelTypY);
                                tmpList.Add(_drehrichtung);
                                // In every list the fillet radius is appended last, and only when
                                // this element is not the last one.
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("AM", tmpList);
                                break;
                            case 'R':
                                tmpList.Add(_radius2);
                                tmpList.Add(_radius2Typ);
                                tmpList.Add(_startWinkel);
                                tmpList.Add(_endWinkel);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("AR", tmpList);
                                break;
                            // Lists for definition 2 have no rotation direction editor: they hold
                            // the end point, the point on the arc and, when allowed, the fillet
                            // radius.
                            case '2':
                                tmpList.Add(_endPunktX);
                                tmpList.Add(_punktTypX);
                                tmpList.Add(_endPunktY);
                                tmpList.Add(_punktTypY);
                                tmpList.Add(_bogenPunktX);
                                tmpList.Add(_bogenTypX);
                                tmpList.Add(_bogenPunktY);
                                tmpList.Add(_bogenTypY);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("A2", tmpList);
                                break;
                            case 'S':
                                tmpList.Add(_radius2);
                                tmpList.Add(_radius2Typ);
                                tmpList.Add(_endPunktX);
                                tmpList.Add(_punktTypX);
                                tmpList.Add(_endPunktY);
                                tmpList.Add(_punktTypY);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("AS", tmpList);
                                break;
                            case 'B':
                                tmpList.Add(_radius2);
                                tmpList.Add(_radius2Typ);
                                tmpList.Add(_startWinkel);
                                tmpList.Add(_endWinkel);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("AB", tmpList);
                                break;
                            // Lists for definition T begin with the start angle, placed before the
                            // end point.
                            case 'T':
                                tmpList.Add(_startWinkel);
                                tmpList.Add(_endPunktX);
                                tmpList.Add(_punktTypX);
                                tmpList.Add(_endPunktY);
                                tmpList.Add(_punktTypY);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("AT", tmpList);
                                break;
                            default:
                                break;

                        }
                    }
                    break;
                // G lists add _bezug right after the end point pair and _bezug2 right after the
                // second-point pair. Each reference combo therefore sits below the coordinates
                // whose corner it converts in SetComboBoxValue.
                case "G":
                    foreach (char key in keys)
                    {
                        ObservableCollection<BasePropertyViewModel> tmpList = new ObservableCollection<BasePropertyViewModel>();
                        switch (key)
                        {
                            case 'M':
                                tmpList.Add(_endPunktX);
                                tmpList.Add(_punktTypX);
                                tmpList.Add(_endPunktY);
                                tmpList.Add(_punktTypY);
                                tmpList.Add(_bezug);
                                tmpList.Add(_mittelPunktX);
                                tmpList.Add(_mittelTypX);
                                tmpList.Add(_mittelPunktY);
                                tmpList.Add(_mittelTypY);
                                tmpList.Add(_bezug2);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("GM", tmpList);
                                break;
                            case 'R':
                                tmpList.Add(_radius2);
                                tmpList.Add(_radius2Typ);
                                tmpList.Add(_startWinkel);
                                tmpList.Add(_endWinkel);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("GR", tmpList);
                                break;
                            case '2':
                                tmpList.Add(_endPunktX);
                                tmpList.Add(_punktTypX);
                                tmpList.Add(_endPunktY);
                                tmpList.Add(_punktTypY);
                                tmpList.Add(_bezug);
                                tmpList.Add(_bogenPunktX);
                                tmpList.Add(_bogenTypX);
                                tmpList.Add(_bogenPunktY);
                                tmpList.Add(_bogenTypY);
                                tmpList.Add(_bezug2);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("G2", tmpList);
                                break;
                            case 'S':
                                tmpList.Add(_radius2);
                                tmpList.Add(_radius2Typ);
                                tmpList.Add(_endPunktX);
                                tmpList.Add(_punktTypX);
                                tmpList.Add(_endPunktY);
                                tmpList.Add(_punktTypY);
                                tmpList.Add(_bezug);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("GS", tmpList);
                                break;
                            case 'B':
                                tmpList.Add(_radius2);
                                tmpList.Add(_radius2Typ);
                                tmpList.Add(_startWinkel);
                                tmpList.Add(_endWinkel);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("GB", tmpList);
                                break;
                            case 'T':
                                tmpList.Add(_startWinkel);
                                tmpList.Add(_endPunktX);
                                tmpList.Add(_punktTypX);
                                tmpList.Add(_endPunktY);
                                tmpList.Add(_punktTypY);
                                tmpList.Add(_bezug);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("GT", tmpList);
                                break;
                            default:
                                break;

                        }
                    }
                    break;
                // Same layout as the G lists, with keys prefixed "I".
                case "I":
                    foreach (char key in keys)
                    {
                        ObservableCollection<BasePropertyViewModel> tmpList = new ObservableCollection<BasePropertyViewModel>();
                        switch (key)
                        {
                            case 'M':
                                tmpList.Add(_endPunktX);
                                tmpList.Add(_punktTypX);
                                tmpList.Add(_endPunktY);
                                tmpList.Add(_punktTypY);
                                tmpList.Add(_bezug);
                                tmpList.Add(_mittelPunktX);
                                tmpList.Add(_mittelTypX);
                                tmpList.Add(_mittelPunktY);
                                tmpList.Add(_mittelTypY);
                                tmpList.Add(_bezug2);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("IM", tmpList);
                                break;
                            case 'R':
                                tmpList.Add(_radius2);
                                tmpList.Add(_radius2Typ);
                                tmpList.Add(_startWinkel);
                                tmpList.Add(_endWinkel);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("IR", tmpList);
                                break;
                            case '2':
                                tmpList.Add(_endPunktX);
                                tmpList.Add(_punktTypX);
                                tmpList.Add(_endPunktY);
                                tmpList.Add(_punktTypY);
                                tmpList.Add(_bezug);
                                tmpList.Add(_bogenPunktX);
                                tmpList.Add(_bogenTypX);
                                tmpList.Add(_bogenPunktY);
                                tmpList.Add(_bogenTypY);
                                tmpList.Add(_bezug2);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("I2", tmpList);
                                break;
                            case 'S':
                                tmpList.Add(_radius2);
                                tmpList.Add(_radius2Typ);
                                tmpList.Add(_endPunktX);
                                tmpList.Add(_punktTypX);
                                tmpList.Add(_endPunktY);
                                tmpList.Add(_punktTypY);
                                tmpList.Add(_bezug);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("IS", tmpList);
                                break;
                            case 'B':
                                tmpList.Add(_radius2);
                                tmpList.Add(_radius2Typ);
                                tmpList.Add(_startWinkel);
                                tmpList.Add(_endWinkel);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("IB", tmpList);
                                break;
                            case 'T':
                                tmpList.Add(_startWinkel);
                                tmpList.Add(_endPunktX);
                                tmpList.Add(_punktTypX);
                                tmpList.Add(_endPunktY);
                                tmpList.Add(_punktTypY);
                                tmpList.Add(_bezug);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("IT", tmpList);
                                break;
                            default:
                                break;

                        }
                    }
                    break;
                // Same layout as the A lists, without any reference combos.
                case "P":
                    foreach (char key in keys)
                    {
                        ObservableCollection<BasePropertyViewModel> tmpList = new ObservableCollection<BasePropertyViewModel>();
                        switch (key)
                        {
                            case 'M':
                                tmpList.Add(_endPunktX);
                                tmpList.Add(_punktTypX);
                                tmpList.Add(_endPunktY);
                                tmpList.Add(_punktTypY);
                                tmpList.Add(_mittelPunktX);
                                tmpList.Add(_mittelTypX);
                                tmpList.Add(_mittelPunktY);
                                tmpList.Add(_mittelTypY);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("PM", tmpList);
                                break;
                            case 'R':
                                tmpList.Add(_radius2);
                                tmpList.Add(_radius2Typ);
                                tmpList.Add(_startWinkel);
                                tmpList.Add(_endWinkel);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("PR", tmpList);
                                break;
                            case '2':
                                tmpList.Add(_endPunktX);
                                tmpList.Add(_punktTypX);
                                tmpList.Add(_endPunktY);
                                tmpList.Add(_punktTypY);
                                tmpList.Add(_bogenPunktX);
                                tmpList.Add(_bogenTypX);
                                tmpList.Add(_bogenPunktY);
                                tmpList.Add(_bogenTypY);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("P2", tmpList);
                                break;
                            case 'S':
                                tmpList.Add(_radius2);
                                tmpList.Add(_radius2Typ);
                                tmpList.Add(_endPunktX);
                                tmpList.Add(_punktTypX);
                                tmpList.Add(_endPunktY);
                                tmpList.Add(_punktTypY);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("PS", tmpList);
                                break;
                            case 'B':
                                tmpList.Add(_radius2);
                                tmpList.Add(_radius2Typ);
                                tmpList.Add(_startWinkel);
                                tmpList.Add(_endWinkel);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("PB", tmpList);
                                break;
                            case 'T':
                                tmpList.Add(_startWinkel);
                                tmpList.Add(_endPunktX);
                                tmpList.Add(_punktTypX);
                                tmpList.Add(_endPunktY);
                                tmpList.Add(_punktTypY);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("PT", tmpList);
                                break;
                            default:
                                break;

                        }
                    }
                    break;
                case "Q":
                    foreach (char key in keys)
                    {
                        ObservableCollection<BasePropertyViewModel> tmpList = new ObservableCollection<BasePropertyViewModel>();
                        switch (key)
                        {
                            case 'M':
                                tmpList.Add(_endPunktX);
                                tmpList.Add(_punktTypX);
                                tmpList.Add(_endPunktY);
                                tmpList.Add(_punktTypY);
                                tmpList.Add(_bezug);
                                tmpList.Add(_mittelPunktX);
                                tmpList.Add(_mittelTypX);
                                tmpList.Add(_mittelPunktY);
                                tmpList.Add(_mittelTypY);
                                tmpList.Add(_bezug2);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("QM", tmpList);
                                break;
                            case 'R':
                                tmpList.Add(_radius2);
                                tmpList.Add(_radius2Typ);
                                tmpList.Add(_startWinkel);
                                tmpList.Add(_endWinkel);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("QR", tmpList);
                                break;
                            case '2':
                                tmpList.Add(_endPunktX);
                                tmpList.Add(_punktTypX);
                                tmpList.Add(_endPunktY);
                                tmpList.Add(_punktTypY);
                                tmpList.Add(_bezug);
                                tmpList.Add(_bogenPunktX);
                                tmpList.Add(_bogenTypX);
                                tmpList.Add(_bogenPunktY);
                                tmpList.Add(_bogenTypY);
                                tmpList.Add(_bezug2);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("Q2", tmpList);
                                break;
                            case 'S':
                                tmpList.Add(_radius2);
                                tmpList.Add(_radius2Typ);
                                tmpList.Add(_endPunktX);
                                tmpList.Add(_punktTypX);
                                tmpList.Add(_endPunktY);
                                tmpList.Add(_punktTypY);
                                tmpList.Add(_bezug);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("QS", tmpList);
                                break;
                            case 'B':
                                tmpList.Add(_radius2);
                                tmpList.Add(_radius2Typ);
                                tmpList.Add(_startWinkel);
                                tmpList.Add(_endWinkel);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("QB", tmpList);
                                break;
                            case 'T':
                                tmpList.Add(_startWinkel);
                                tmpList.Add(_endPunktX);
                                tmpList.Add(_punktTypX);
                                tmpList.Add(_endPunktY);
                                tmpList.Add(_punktTypY);
                                tmpList.Add(_bezug);
                                tmpList.Add(_drehrichtung);
                                if (!_last)
                                {
                                    tmpList.Add(_radius);
                                }
                                _dic.Add("QT", tmpList);
                                break;
                            default:
                                break;

                        }
                    }
                    break;
                // Any other Conttype leaves _dic empty, so UpdateBogen can show only the Typ
                // combo.
                default:
                    break;
            }
        }

        #region GetProperties
        #region GetComboBoxProperty
        /// <summary>
        /// Resolves the label through Translate, using the message number and the default text,
        /// then delegates to the string overload.
        /// </summary>
        ComboBoxPropertyViewModel GetComboBoxProperty(int msg, string label, FIELD_ID type, ObservableCollection<DataListElement> list)
        {
            string name = Translate(msg, label);
            return GetComboBoxProperty(name, type, list);
        }

        /// <summary>
        /// Wires a combo editor to this element. The getter and setter lambdas capture type, so
        /// each editor reads and writes only its own field through GetComboBoxValue and
        /// SetComboBoxValue. The image callback goes through GetImage with the same id, and
        /// SetUniqueId registers that id on the editor.
        /// </summary>
        ComboBoxPropertyViewModel GetComboBoxProperty(string name, FIELD_ID type, ObservableCollection<DataListElement> list)
        {
            var result = PropertyGridHelperClass.GetComboBoxProperty(name, Contelem, list,
                modelObject =>
                {
                    return GetComboBoxValue(modelObject, type);
                },
                (modelObject, newValue) =>
                {
                    SetComboBoxValue(modelObject, type, newValue);
                });

            result.SetImage(Contelem, modelObject => { return GetImage(modelObject, type); });
            result.SetUniqueId(type, true);

            return result;
        }
        #endregion

        #region GetNumTextBoxProperty
        /// <summary>
        /// Same wiring for a plain numeric text box. GetStringLength supplies the length callback.
        /// </summary>
        NumTextBoxPropertyViewModel GetNumTextBoxProperty(int msg, string label, FIELD_ID type)
        {
            string name = Translate(msg, label);
            return GetNumTextBoxProperty(name, type);
        }

        NumTextBoxPropertyViewModel GetNumTextBoxProperty(string name, FIELD_ID type)
        {
            var result = PropertyGridHelperClass.GetNumTextBoxProperty(name, Contelem,
                modelObject =>
                {
                    return GetStringValue(modelObject, type);
                },
                (modelObject, newValue) =>
                {
                    SetStringValue(modelObject, type, newValue);
                },
                modelObject =>
                {
                    return GetStringLength(modelObject, type);
                });

            result.SetImage(Contelem, modelObject => { return GetImage(modelObject, type); });
            result.SetUniqueId(type, true);

            return result;
        }
        #endregion

        #region GetNumVarTextBoxProperty
        NumVarTextBoxPropertyViewModel GetNumVarTextBoxProperty(int msg, string label, FIELD_ID type)
        {
            string name = Translate(msg, label);
            return GetNumVarTextBoxProperty(name, type);
        }

        /// <summary>
        /// Same wiring as the combo version, plus the length callback. This two-argument form
        /// always passes MM_MM as the conversion type.
        /// </summary>
        NumVarTextBoxPropertyViewModel GetNumVarTextBoxProperty(string name, FIELD_ID type)
        {
            var result = PropertyGridHelperClass.GetNumVarTextBoxProperty(name, Contelem,
                modelObject =>
                {
                    return GetStringValue(modelObject, type);
                },
                (modelObject, newValue) =>
                {
                    SetStringValue(modelObject, type, newValue);
                },
                modelObject =>
                {
                    return GetStringLength(modelObject, type);
                }, NumBasePropertyViewModel.CONV_TYPE.MM_MM);

            result.SetImage(Contelem, modelObject => { return GetImage(modelObject, type); });
            result.SetUniqueId(type, true);

            return result;

        }

        /// <summary>
        /// Callers that pass only three arguments reach the overload without the optional
        /// parameter, so this one is chosen only when a conversion type is given explicitly.
        /// </summary>
        NumVarTextBoxPropertyViewModel GetNumVarTextBoxProperty(int msg, string label, FIELD_ID type, NumBasePropertyViewModel.CONV_TYPE conversionType = NumBasePropertyViewModel.CONV_TYPE.MM_MM)
        {
            string name = Translate(msg, label);
            return GetNumVarTextBoxProperty(name, type, conversionType);
        }

        NumVarTextBoxPropertyViewModel GetNumVarTextBoxProperty(string name, FIELD_ID type, NumBasePropertyViewModel.CONV_TYPE conversionType = NumBasePropertyViewModel.CONV_TYPE.MM_MM)
        {
            var result = PropertyGridHelperClass.GetNumVarTextBoxProperty(name, Contelem,
                modelObject =>
                {
                    return GetStringValue(modelObject, type);
                },
                (modelObject, newValue) =>
                {
                    SetStringValue(modelObject, type, newValue);
                },
                modelObject =>
                {
                    return GetStringLength(modelObject, type);
                }, conversionType);

            result.SetImage(Contelem, modelObject => { return GetImage(modelObject, type); });
            result.SetUniqueId(type, true);

            return result;
        }
        #endregion
        #endregion


        /// <summary>
        /// Returns the icon for a field, or null when the field has no icon or its stored code is
        /// not listed. The codes are read from this view model's Contelem; the fields argument is
        /// only type-checked. UpdateNum is called on every request, whichever image is returned.
        /// The method throws NotSupportedException when type is not a FIELD_ID or fields is not an
        /// IContelem.
        /// </summary>
        protected ImageSource GetImage<T>(IimosData fields, T type)
        {
            // For any T other than FIELD_ID, including other enums, this yields null, and the
            // check below then throws.
            FIELD_ID? eType = type as FIELD_ID?;
            ImageSource image = null;

            if (!eType.HasValue || !(fields is IContelem))
            {
                throw new NotSupportedException();
            }

            switch (eType.Value)
            {
                case FIELD_ID.ENDPUNKT_X:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ENDPUNKT_X);
                    break;
                case FIELD_ID.ENDPUNKT_Y:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ENDPUNKT_Y);
                    break;
                // Centre and arc-point coordinates share the point-on-arc icons.
                case FIELD_ID.MITTELPUNKT_X:
                case FIELD_ID.BOGENPUNKT_X:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_P_AUF_B_X);
                    break;
                case FIELD_ID.MITTELPUNKT_Y:
                case FIELD_ID.BOGENPUNKT_Y:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_P_AUF_B_Y);
                    break;
                // Absolute/relative icons follow the stored flag. Only "A" and "R" are matched,
                // and any other value leaves the image null.
                case FIELD_ID.WINKEL_TYP:
                    switch (Contelem.Lendiag)
                    {
                        case "A":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ABSOLUT);
                            break;
                        case "R":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_RELATIV);
                            break;
                    }
                    break;
                case FIELD_ID.PUNKTTYP_X:
                    switch (Contelem.Endpointxg)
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
                    switch (Contelem.Endpointyg)
                    {
                        case "A":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ABSOLUT);
                            break;
                        case "R":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_RELATIV);
                            break;
                    }
                    break;

                case FIELD_ID.MITTELTYP_X:
                case FIELD_ID.BOGENTYP_X:
                    switch (Contelem.Point2xg)
                    {
                        case "A":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ABSOLUT);
                            break;
                        case "R":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_RELATIV);
                            break;
                    }
                    break;

                case FIELD_ID.MITTELTYP_Y:
                case FIELD_ID.BOGENTYP_Y:
                    switch (Contelem.Point2yg)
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

                // The Typ icon follows Deftype, with one picture for each of the six definition
                // codes in keys. An unknown code gives null.
                case FIELD_ID.TYP:
                    switch (Contelem.Deftype)
                    {
                        case "M":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ENDUNDMITTELPUNKT);
                            break;
                        case "R":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_RADIUSUNDWINKEL);
                            break;
                        case "2":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ZWEIPUNKTE);
                            break;
                        case "S":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_RADIUSUNDENDPUNKT);
                            break;
                        case "B":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_RADIUSUNDTANGENTE);
                            break;
                        case "T":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_TANGENTEUNDENDPUNKT);
                            break;
                    }
                    break;
                // Only the Direction codes "+" and "-" have icons.
                case FIELD_ID.DREHRICHTUNG:
                    switch (Contelem.Direction)
                    {
                        case "+":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_DREHRICHTUNGLINKS);
                            break;
                        case "-":
                            image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_DREHRICHTUNGRECHTS);
                            break;
                    }
                    break;

                case FIELD_ID.STARTWINKEL:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_WINKEL_STARTWINKEL);
                    break;

                case FIELD_ID.ENDWINKEL:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_WINKEL_ENDWINKEL);
                    break;

                case FIELD_ID.RADIUS2:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_RADIUS);
                    break;

                // Each reference code "L", "0", "1", "2" and "3" has its own icon, and any other
                // code gives null. BEZUG2 repeats the same mapping for Point2r.
                case FIELD_ID.BEZUG:
                    switch (Contelem.Endpointr)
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
                    case FIELD_ID.BEZUG2:
                    switch (Contelem.Point2r)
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
            }
            UpdateNum();
            return image;
        }

        /// <summary>
        /// Returns the stored code for a combo field, or string.Empty for fields without a branch,
        /// including RADIUS2TYP. Centre and arc-point type combos both return Point2xg/Point2yg, so
        /// they always show the same choice.
        /// </summary>
        protected object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? eType = type as FIELD_ID?;
            if (!eType.HasValue || !(fields is IContelem))
            {
                throw new NotSupportedException();
            }

            object result = string.Empty;
            IContelem contour = (IContelem)fields;

            switch (eType.Value)
            {
                case FIELD_ID.TYP:
                    result = contour.Deftype;
                    break;
                case FIELD_ID.PUNKTTYP_X:
                    result = contour.Endpointxg;
                    break;
                case FIELD_ID.PUNKTTYP_Y:
                    result = contour.Endpointyg;
                    break;
                case FIELD_ID.MITTELTYP_X:
                    result = contour.Point2xg;
                    break;
                case FIELD_ID.MITTELTYP_Y:
                    result = contour.Point2yg;
                    break;
                case FIELD_ID.WINKEL_TYP:
                    result = contour.Lendiag;
                    break;
                case FIELD_ID.DREHRICHTUNG:
                    result = contour.Direction;
                    break;
                case FIELD_ID.BOGENTYP_X:
                    result = contour.Point2xg;
                    break;
                case FIELD_ID.BOGENTYP_Y:
                    result = contour.Point2yg;
                    break;
                case FIELD_ID.BEZUG:
                    result = contour.Endpointr;
                    break;
                case FIELD_ID.BEZUG2:
                    result = contour.Point2r;
                    break;
                case FIELD_ID.LANGE:
                case FIELD_ID.WINKEL:
                case FIELD_ID.ENDWINKEL:
                case FIELD_ID.RADIUS2TYP:
                case FIELD_ID.RADIUS2:
                case FIELD_ID.BOGENPUNKT_X:
                case FIELD_ID.BOGENPUNKT_Y:
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Repeatedly removes index 1 until only the first entry is left. Example: with 9
        /// properties it removes eight times, leaving just the Typ combo. An empty or one-item
        /// collection is left unchanged.
        /// </summary>
        private void Clear()
        {
            while (Properties.Count >= 2)
                Properties.RemoveAt(1);
        }
        //updates combined defintion and bogen type (key of dictionary) to show the right properties
        private void UpdateBogen()
        {
            // When Contelem is null nothing happens, not even Clear. A key with no entry, such as
            // one built from an unknown code, leaves only the Typ combo. Example: Conttype "Q"
            // with Deftype "S" gives "QS", which shows radius, radius type, end point, reference
            // and direction, plus the fillet radius unless _last.
            if (Contelem != null)
            {
                Clear();
                string key = Contelem.Conttype + Contelem.Deftype;
                if (_dic.ContainsKey(key))
                {
                    foreach (BasePropertyViewModel x in _dic[key])
                    {
                        Properties.Add(x);
                    }
                }
            }
        }
        /// <summary>
        /// Builds the display text for a numeric field. Coordinates use
        /// ConvertToStringWithAllDigits and other values use ConvertToString, each reading the
        /// float column together with its S-prefixed string column. The result then passes
        /// ConvertDbToUi with the coordinate from GetCoord, which is NONESENSE for non-coordinate
        /// fields. Fields without a branch start from string.Empty. An invalid type or fields
        /// argument throws NotSupportedException.
        /// </summary>
        protected string GetStringValue<T>(IimosData fields, T type)
        {

            FIELD_ID? eType = type as FIELD_ID?;
            if (!eType.HasValue || !(fields is IContelem))
            {
                throw new NotSupportedException();
            }
            string result = string.Empty;
            IContelem contour = (IContelem)fields;
            switch (eType.Value)
            {
                case FIELD_ID.ENDPUNKT_X:
                    result = DataFieldConverter.ConvertToStringWithAllDigits(contour.Endpointx, contour.Sendpointx);
                    break;
                case FIELD_ID.ENDPUNKT_Y:
                    result = DataFieldConverter.ConvertToStringWithAllDigits(contour.Endpointy, contour.Sendpointy);
                    break;
                case FIELD_ID.MITTELPUNKT_X:
                    result = DataFieldConverter.ConvertToStringWithAllDigits(contour.Point2x, contour.Spoint2x);
                    break;
                case FIELD_ID.MITTELPUNKT_Y:
                    result = DataFieldConverter.ConvertToStringWithAllDigits(contour.Point2y, contour.Spoint2y);
                    break;
                case FIELD_ID.RADIUS:
                    result = DataFieldConverter.ConvertToString(contour.Filletrad, contour.Sfilletrad);
                    break;
                case FIELD_ID.LANGE:
                    result = DataFieldConverter.ConvertToString(contour.Lendia, contour.Slendia);
                    break;
                case FIELD_ID.WINKEL:
                    result = DataFieldConverter.ConvertToString(contour.Startangle, contour.Sstartangl);
                    break;
                case FIELD_ID.STARTWINKEL:
                    result = DataFieldConverter.ConvertToString(contour.Startangle, contour.Sstartangl);
                    break;
                case FIELD_ID.ENDWINKEL:
                    result = DataFieldConverter.ConvertToString(contour.Endangle, contour.Sendangle);
                    break;
                case FIELD_ID.RADIUS2:
                    // Lendia holds a diameter, so a stored 50 displays as 25. The string column
                    // read here is Slenrad.
                    result = DataFieldConverter.ConvertToString(contour.Lendia / 2, contour.Slenrad);
                    break;
                case FIELD_ID.BOGENPUNKT_X:
                    result = DataFieldConverter.ConvertToStringWithAllDigits(contour.Point2x, contour.Spoint2x);
                    break;
                case FIELD_ID.BOGENPUNKT_Y:
                    result = DataFieldConverter.ConvertToStringWithAllDigits(contour.Point2y, contour.Spoint2y);
                    break;
                default:
                    break;
            }
            _converter.ConvertDbToUi(ref result, contour, GetCoord(eType.Value));
            return result;
        }
        /// <summary>
        /// Maps a field to the converter coordinate it affects. End point fields and their type
        /// combos map to ENDPOINT_X/Y, and centre and arc-point fields and their type combos map to
        /// POINT2_X/Y. Every other field, including the explicitly listed radius and angle ids,
        /// returns NONESENSE.
        /// </summary>
        private Content.Konturen.PropertyGridElements.ContourConverterCoordEnum GetCoord(FIELD_ID field_id)
        {
            Content.Konturen.PropertyGridElements.ContourConverterCoordEnum coord = Content.Konturen.PropertyGridElements.ContourConverterCoordEnum.NONESENSE;

            switch (field_id)
            {
                case FIELD_ID.ENDPUNKT_X:
                case FIELD_ID.PUNKTTYP_X:
                    coord = Content.Konturen.PropertyGridElements.ContourConverterCoordEnum.ENDPOINT_X;
                    break;
                case FIELD_ID.ENDPUNKT_Y:
                case FIELD_ID.PUNKTTYP_Y:
                    coord = Content.Konturen.PropertyGridElements.ContourConverterCoordEnum.ENDPOINT_Y;
                    break;
                case FIELD_ID.MITTELPUNKT_X:
                case FIELD_ID.MITTELTYP_X:
                case FIELD_ID.BOGENPUNKT_X:
                    coord = Content.Konturen.PropertyGridElements.ContourConverterCoordEnum.POINT2_X;
                    break;
                case FIELD_ID.MITTELPUNKT_Y:
                case FIELD_ID.MITTELTYP_Y:
                case FIELD_ID.BOGENPUNKT_Y:
                    coord = Content.Konturen.PropertyGridElements.ContourConverterCoordEnum.POINT2_Y;
                    break;
                case FIELD_ID.RADIUS:
                    break;
                case FIELD_ID.LANGE:
                    break;
                case FIELD_ID.WINKEL:
                    break;
                case FIELD_ID.WINKEL_TYP:
                    break;
                case FIELD_ID.STARTWINKEL:
                    break;
                case FIELD_ID.STARTWINKEL_TYP:
                    break;
                default:
                    break;
            }

            return coord;
        }

        /// <summary>
        /// Returns the column size of the string column behind a numeric field, looked up by column
        /// name through GetFieldInfo. Any field without a branch, including every combo, gets -1.
        /// WINKEL and STARTWINKEL both look up SSTARTANGL.
        /// </summary>
        protected int GetStringLength<T>(IimosData fields, T type)
        {
            FIELD_ID? eType = type as FIELD_ID?;
            if (!eType.HasValue || !(fields is IContelem))
            {
                throw new NotSupportedException();
            }
            IContelem contour = (IContelem)fields;
            int result = -1;

            switch (eType.Value)
            {
                case FIELD_ID.ENDPUNKT_X:
                    result = contour.GetFieldInfo("SENDPOINTX").ColumnSize;
                    break;
                case FIELD_ID.ENDPUNKT_Y:
                    result = contour.GetFieldInfo("SENDPOINTY").ColumnSize;
                    break;
                case FIELD_ID.MITTELPUNKT_X:
                    result = contour.GetFieldInfo("SPOINT2X").ColumnSize;
                    break;
                case FIELD_ID.MITTELPUNKT_Y:
                    result = contour.GetFieldInfo("SPOINT2Y").ColumnSize;
                    break;
                case FIELD_ID.RADIUS:
                    result = contour.GetFieldInfo("SFILLETRAD").ColumnSize;
                    break;
                case FIELD_ID.LANGE:
                    result = contour.GetFieldInfo("SLENDIA").ColumnSize;
                    break;
                case FIELD_ID.WINKEL:
                    result = contour.GetFieldInfo("SSTARTANGL").ColumnSize;
                    break;
                case FIELD_ID.STARTWINKEL:
                    result = contour.GetFieldInfo("SSTARTANGL").ColumnSize;
                    break;
                case FIELD_ID.ENDWINKEL:
                    result = contour.GetFieldInfo("SENDANGLE").ColumnSize;
                    break;
                case FIELD_ID.RADIUS2:
                    result = contour.GetFieldInfo("SFILLETRAD").ColumnSize;
                    break;
                case FIELD_ID.BOGENPUNKT_X:
                    result = contour.GetFieldInfo("SPOINT2X").ColumnSize;
                    break;
                case FIELD_ID.BOGENPUNKT_Y:
                    result = contour.GetFieldInfo("SPOINT2Y").ColumnSize;
                    break;
            }


            return result;
        }

        /// <summary>
        /// Applies a combo choice to the element. UpdateOldValues runs before any change and
        /// UpdateKonturen after the switch, even for fields whose branch does nothing. An invalid
        /// type or fields argument throws before either call.
        /// </summary>
        protected void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? eType = type as FIELD_ID?;
            if (!eType.HasValue || !(fields is IContelem))
            {
                throw new NotSupportedException();
            }
            IContelem contour = (IContelem)fields;

            UpdateOldValues();

            // For the six absolute/relative combos, the converter receives the new key while the
            // element still holds the old flag. The flag itself is written in the switch below, so
            // the converter sees both the old and the new value.
            if (eType.Value == FIELD_ID.PUNKTTYP_X || eType.Value == FIELD_ID.PUNKTTYP_Y
                || eType.Value == FIELD_ID.MITTELTYP_X || eType.Value == FIELD_ID.MITTELTYP_Y
                || eType.Value == FIELD_ID.BOGENTYP_X || eType.Value == FIELD_ID.BOGENTYP_Y)
            {
                _converter.ChangeRelAbs(newValue.Key, contour, GetCoord(eType.Value));
            }

            switch (eType.Value)
            {
                // GetContourElementData supplies two points and a radius through out parameters.
                // Only when it reports success is an Arc built from them; otherwise null goes to
                // the converter. ContourConverterDefinitionType then converts the element to the
                // new definition key. After that, UpdateBogen rebuilds the visible editors from
                // Conttype and Deftype, and the interactive control is refreshed.
                case FIELD_ID.TYP:
                    double pFirstX;
                    double pFirstY;
                    double pSecondX;
                    double pSecondY;
                    double editingRadius;
                    bool tmpBool = GetContourElementData(out pFirstX, out pFirstY, out pSecondX, out pSecondY, out editingRadius);
                    Content.Konturen.PropertyGridElements.ContourConverterDefinitionType.Arc arc = null;
                    if (tmpBool)
                    {
                        arc = new Content.Konturen.PropertyGridElements.ContourConverterDefinitionType.Arc(pFirstX,
                                                                                    pFirstY,
                                                                                    pSecondX,
                                                                                    pSecondY,
                                                                                    editingRadius);

                    }
                    Content.Konturen.PropertyGridElements.ContourConverterDefinitionType cdt = new Content.Konturen.PropertyGridElements.ContourConverterDefinitionType(contour, arc, newValue.Key);
                    cdt.Convert();
                    UpdateBogen();
                    _typcombo.Image = null;
                    RefreshInteractiveControl(true);
                    break;
                // After storing the flag, the matching coordinate editor's variable support is
                // switched by updateImosVaribalen: on for "A", off otherwise.
                case FIELD_ID.PUNKTTYP_X:
                    contour.Endpointxg = newValue.Key;
                    _punktTypX.Image = null;
                    updateImosVaribalen(_endPunktX, contour.Endpointxg);
                    break;
                case FIELD_ID.PUNKTTYP_Y:
                    contour.Endpointyg = newValue.Key;
                    _punktTypY.Image = null;
                    updateImosVaribalen(_endPunktY, contour.Endpointyg);
                    break;
                case FIELD_ID.MITTELTYP_X:
                    contour.Point2xg = newValue.Key;
                    _mittelTypX.Image = null;
                    updateImosVaribalen(_mittelPunktX, contour.Point2xg);
                    break;
                case FIELD_ID.MITTELTYP_Y:
                    contour.Point2yg = newValue.Key;
                    updateImosVaribalen(_mittelPunktY, contour.Point2yg);
                    break;
                case FIELD_ID.WINKEL_TYP:
                    contour.Lendiag = newValue.Key;
                    _winkelTyp.Image = null;
                    break;
                case FIELD_ID.DREHRICHTUNG:
                    contour.Direction = newValue.Key;
                    _drehrichtung.Image = null;
                    break;
                // BOGENTYP_X writes the same Point2xg flag as MITTELTYP_X, and BOGENTYP_Y the same
                // Point2yg flag as MITTELTYP_Y.
                case FIELD_ID.BOGENTYP_X:
                    contour.Point2xg = newValue.Key;
                    _bogenTypX.Image = null;
                    updateImosVaribalen(_bogenPunktX, contour.Point2xg);
                    break;
                case FIELD_ID.BOGENTYP_Y:
                    contour.Point2yg = newValue.Key;
                    _bogenTypY.Image = null;
                    updateImosVaribalen(_bogenPunktY, contour.Point2yg);
                    break;
                // ChangeCorner recomputes the X and then the Y coordinate for the new reference
                // before Endpointr is overwritten, so both calls see the element's old reference.
                // BEZUG2 does the same for the second point and Point2r.
                case FIELD_ID.BEZUG:
                    _converter.ChangeCorner(newValue.Key, contour, Content.Konturen.PropertyGridElements.ContourConverterCoordEnum.ENDPOINT_X); // convert
                    _converter.ChangeCorner(newValue.Key, contour, Content.Konturen.PropertyGridElements.ContourConverterCoordEnum.ENDPOINT_Y);
                    contour.Endpointr = newValue.Key;
                    _bezug.Image = null;
                    break;
                case FIELD_ID.BEZUG2:
                    _converter.ChangeCorner(newValue.Key, contour, Content.Konturen.PropertyGridElements.ContourConverterCoordEnum.POINT2_X);
                    _converter.ChangeCorner(newValue.Key, contour, Content.Konturen.PropertyGridElements.ContourConverterCoordEnum.POINT2_Y);
                    contour.Point2r = newValue.Key;
                    _bezug2.Image = null;
                    break;
                // These fields have no combo on this path and leave the element unchanged,
                // although UpdateKonturen still runs afterwards.
                case FIELD_ID.LANGE:
                    break;
                case FIELD_ID.WINKEL:
                    break;
                case FIELD_ID.ENDWINKEL:
                    break;
                case FIELD_ID.RADIUS2TYP:
                    break;
                case FIELD_ID.RADIUS2:
                    break;
                case FIELD_ID.BOGENPUNKT_X:
                    break;
                case FIELD_ID.BOGENPUNKT_Y:
                    break;
            }

            UpdateKonturen();
        }

        /// <summary>
        /// Shows variable support only for the code "A". Any other code, including "R" or null,
        /// hides it, and a null editor is skipped.
        /// </summary>
        private void updateImosVaribalen(NumVarTextBoxPropertyViewModel field , string type)
        {
            if (field != null)
            { 
                if (type == "A")
                {
                    field.ImosVariablenVisibility = true;
                }
                else
                {
                    field.ImosVariablenVisibility = false;
                }
            }
        }

        /// <summary>
        /// Writes an edited numeric text. The text first passes ConvertUiToDb for the field's
        /// coordinate, which is NONESENSE for non-coordinate fields.
        /// DataFieldConverter.ConvertFloatFromString then feeds the setter lambdas for the field's
        /// float and string columns. UpdateOldValues runs before and UpdateKonturen after, and a
        /// field without a branch still triggers both.
        /// </summary>
        protected void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? eType = type as FIELD_ID?;
            if (!eType.HasValue || !(fields is IContelem))
            {
                throw new NotSupportedException();
            }
            IContelem contelem = (IContelem)fields;

            UpdateOldValues();

            _converter.ConvertUiToDb(ref newValue, contelem, GetCoord(eType.Value));
            switch (eType.Value)
            {
                case FIELD_ID.ENDPUNKT_X:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Endpointx = f, s => contelem.Sendpointx = s);
                    break;
                case FIELD_ID.ENDPUNKT_Y:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Endpointy = f, s => contelem.Sendpointy = s);
                    break;
                case FIELD_ID.MITTELPUNKT_X:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Point2x = f, s => contelem.Spoint2x = s);
                    break;
                case FIELD_ID.MITTELPUNKT_Y:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Point2y = f, s => contelem.Spoint2y = s);
                    break;
                case FIELD_ID.RADIUS:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Filletrad = f, s => contelem.Sfilletrad = s);
                    break;
                case FIELD_ID.LANGE:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Lendia = f, s => contelem.Slendia = s);
                    break;
                // WINKEL and STARTWINKEL write the same Startangle/Sstartangl columns.
                case FIELD_ID.WINKEL:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Startangle = f, s => contelem.Sstartangl = s);
                    break;
                case FIELD_ID.STARTWINKEL:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Startangle = f, s => contelem.Sstartangl = s);
                    break;
                case FIELD_ID.ENDWINKEL:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Endangle = f, s => contelem.Sendangle = s);
                    break;
                // The editor shows a radius, but Lendia stores the diameter. The text "25" parses
                // to 25, is turned into the string for 50, and Lendia receives 50, which
                // GetStringValue halves back to 25. Text that does not parse as a number is passed
                // on without doubling.
                case FIELD_ID.RADIUS2:
                    
                    float radius;
                    if(TryParseInvariantCulture(newValue, out radius, true))
                    {
                        newValue = DataFieldConverter.ConvertToString(2 * radius, null);
                        DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Lendia = f, s => contelem.Slenrad = s);
                    }
                    else 
                        DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Lendia = f, s => contelem.Slenrad = s);
                    break;
                // Arc-point coordinates write the same Point2 columns as the centre point editors.
                case FIELD_ID.BOGENPUNKT_X:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Point2x = f, s => contelem.Spoint2x = s);
                    break;
                case FIELD_ID.BOGENPUNKT_Y:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => contelem.Point2y = f, s => contelem.Spoint2y = s);
                    break;
                default:
                    break;
            }


            UpdateKonturen();
        }
    }


}
