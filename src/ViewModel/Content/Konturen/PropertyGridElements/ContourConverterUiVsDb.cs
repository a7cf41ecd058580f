using System;
using System.Collections.Generic;
using System.Globalization;
using imos.Base;
using imos.Data; 
using imos.Data.Model.Basisdaten; 
using WPFFramework.Services;

namespace ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements
{
    /// <summary>
    /// Class for converting the contelem's value.
    /// Convert value from db to ui or from ui to db.
    /// Change formats abs and rel coords.
    ///
    /// Intern all calculations are made with pure doubles.
    /// </summary>
    internal class ContourConverterUiVsDb : IContourConverterUiVsDb
    {
        #region Property
        private IEnumerable<IContelem> _conCollection;
        private IContelem _startpoint;
        private string _conttype;
        private IimosAPIInterface _imosInterface;
        public IEnumerable<IContelem> ConCollection
        {
            get
            {
                return _conCollection;
            }
            set
            {
                _conCollection = value; 
            }
        }
        #endregion // Property

        #region Constructors
        /// <summary>
        /// The start point is the first element of type "S"; its Conttype selects the scaling rule
        /// and its Point2 values give the total size, so a collection without one falls back to an
        /// empty type and default sizes.
        /// </summary>
        internal ContourConverterUiVsDb(IEnumerable<IContelem> conCollection)
        {
            _conCollection = conCollection;
            _startpoint = null;
            foreach (var ile in conCollection)
            {
                if (ile.Type == "S")
                {
                    _startpoint = ile;
                    break;
                }
            }
            if (_startpoint != null)
            {
                _conttype = _startpoint.Conttype;
            }
            else
            {
                _conttype = "";
            }
            // Without a resolved interface every formula evaluation fails, which makes sums and
            // factors fail and leaves values unconverted.
            if (! imos.MVVMHelper.ServiceLocator.TryResolve ( out _imosInterface))
            {
                _imosInterface = null;
            }
        }
        #endregion // Constructors

        #region IContourConverterUiVsDb
        /// <summary>
        /// Converts the value from Db to ui format.
        /// </summary>
        /// <param name="res">Value to convert.</param>
        /// <param name="contelem">Contour element containing the value.</param>
        /// <param name="coord">Coordinate to convert, one of endpoint X, endpoint Y, point2 X and point2 Y.</param>
        public void ConvertDbToUi(ref string res, IContelem contelem, ContourConverterCoordEnum coord)
        {
            double value = 0.0;
            // Absolute values and text that does not parse as an invariant number, such as a
            // formula, pass through unchanged.
            if (GetRelAbs(contelem, coord) == "R" && GetCoordinateValue(out value, res))                        // format value only if is relative
            {
                double factor = 1.0;
                if (CalculateFactor(out factor, coord))
                {
                    // Example for a non A/P contour with total x size 700: factor is 0.7, so a
                    // stored relative 500 shows as 350.00.
                    value *= factor;
                    res = ToString(value);
                }
            }
        }
        /// <summary>
        /// Converts the value from the ui to the db format.
        /// </summary>
        /// <param name="newValue">Value to transform from ui to db.</param>
        /// <param name="contelem">Contour element containing the value.</param>
        /// <param name="coord">Coordinate to convert, one of endpoint X, endpoint Y, point2 X and point2 Y.</param>
        public void ConvertUiToDb(ref string newValue, IContelem contelem, ContourConverterCoordEnum coord)
        {
            double value = 0.0;
            if (GetRelAbs(contelem, coord) == "R" && GetCoordinateValue(out value, newValue))                   // Format value if is relative 
            {
                // For the coordinate along which an A or P contour is shared out, the entered
                // value takes part in the remaining size, so a plain division by the current
                // factor would not return the stored relative share.
                if ((_conttype == "A" && coord == ContourConverterCoordEnum.ENDPOINT_X)
                 || (_conttype == "P" && coord == ContourConverterCoordEnum.ENDPOINT_Y))
                {
                    double totalSize = CalculateTotalSize(coord);
                    double sumRel = 0.0;
                    double sumAbs = 0.0;
                    double valHidden = 0.0;       // The Value to the subtracted
                    if (CalculateSumOfAbsolutes(out sumAbs, coord) && CalculateSumOfRelatives(out sumRel, coord) && CalculateValue(out valHidden, contelem, coord))
                    {
                        // Example: total 700, absolutes 200, entered 100 gives remain 400; with
                        // relatives 10 and the element's own share 4 the stored value becomes 100
                        // * 6 / 400 = 1.5.
                        double remainSize = totalSize - sumAbs - value;
                        // A remaining size of zero would divide by zero, so the entered text is
                        // kept as typed.
                        if (! IsZero(remainSize))
                        {
                            value *= (sumRel - valHidden) / remainSize;
                            newValue = ToString(value);
                        }
                    }
                }
                else
                {
                    double factor = 1.0;
                    if (CalculateFactor(out factor, coord))
                    {
                        // A zero factor arises from a zero sum of relatives never reaching here,
                        // but a zero total size can, so division is guarded.
                        if (!IsZero(factor))
                        {
                            value /= factor;
                            newValue = ToString(value);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Changes the given coordinate from rel into abs or vice versa.
        /// </summary>
        /// <param name="newValue">New value, either A or R.</param>
        /// <param name="contelem">Contour element.</param>
        /// <param name="coord">Coordinate to change.</param>
        public void ChangeRelAbs(string newValue, IContelem contelem, ContourConverterCoordEnum coord)
        {
            // GetRelAbs returns "" for an unknown coordinate, so any newValue then counts as a
            // change.
            if (GetRelAbs(contelem, coord) != newValue)                         // Do nothing if no change in coordinate type
            {
                double value = 0.0;
                // A formula in the field does not parse, so formula-driven coordinates are left as
                // they are.
                if (GetCoordinateValue(out value, GetCoordinateText(contelem, coord)))
                {
                    double factor = 1.0;
                    if (CalculateFactor(out factor, coord))
                    {
                        if (! IsZero(factor))
                        {
                            // Switching to absolute multiplies by the factor, switching to
                            // relative divides, matching the display conversion.
                            if (newValue == "A")
                            {
                                value *= factor;
                            }
                            else
                            {
                                value /= factor;
                            }
                            // Writing the number also clears the formula text of that coordinate.
                            SetCoordinateValue(contelem, coord, value);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Changes the relative coordinate value by changing the reference point.
        /// </summary>
        /// <param name="newValue">New corner value.</param>
        /// <param name="contelem">Contour element.</param>
        /// <param name="coord">Coordinate to change.</param>
        public void ChangeCorner(string newValue, IContelem contelem, ContourConverterCoordEnum coord)
        {
            // An empty corner means no reference designation, in which case nothing is changed.
            string oldValue = GetCorner(contelem, coord);            // Get the actual picker value, that might be different (e.g. ID in db equals D, but Combobox shows R)
            if (oldValue != "" && oldValue != newValue)              // Change setting only if different to old one
            {                                                        // New and old value the same means one of CLPD
                                                                     // Change from one designation into other designation with same reference point
                string sText = GetCoordinateText(contelem, coord);
                // The stored value is first brought to display units so both reference points work
                // on the same scale as the total size.
                ConvertDbToUi(ref sText, contelem, coord);
                double res = 0.0;
                if (GetCoordinateValue(out res, sText))
                {
                    double sizeOld = 0.0;		// Zero, if reference to L-Point
                    double factorOld = 1.0;
                    double sizeNew = 0.0;		// Zero, if reference to L-Point
                    double factorNew = 1.0;
                    double totalSize = CalculateTotalSize(coord);
                    GetRefPoint(out sizeOld, out factorOld, contelem, coord, oldValue, totalSize);
                    GetRefPoint(out sizeNew, out factorNew, contelem, coord, newValue, totalSize);
                    // Moves the value into absolute position from the old reference, then
                    // expresses it from the new one. Example: size 700, old corner "1" on x, value
                    // 100: old ref gives 100 * -1 + 700 = 600; new corner "L" with previous
                    // endpoint 0 gives 600.
                    double dNEWVALUE = (res * factorOld + sizeOld - sizeNew) * factorNew;
                    // Full precision keeps the round trip back to database form from losing digits
                    // to the two-decimal display format.
                    string sNewText = ToString(dNEWVALUE, true);
                    ConvertUiToDb(ref sNewText, contelem, coord);
                    if (GetCoordinateValue(out dNEWVALUE, sNewText))
                    {
                        SetCoordinateValue(contelem, coord, dNEWVALUE);
                    }
                }
            }
        }
        #endregion // IContourConverterUiVsDb

        #region CornerDesignation
        /// <summary>
        /// Calculate the reference point for the coordinate.
        /// </summary>
        /// <param name="refPoint">Reference point to calculate.</param>
        /// <param name="refDir">Reference direction to calculate.</param>
        /// <param name="contelem">Contour element.</param>
        /// <param name="coord">Coordinate to change.</param>
        /// <param name="newValue">New corner value.</param>
        /// <param name="size">Size of drawer element.</param>
        private void GetRefPoint(out double refPoint, out double refDir, IContelem contelem, ContourConverterCoordEnum coord, string newValue, double size)
        {
            // Corners other than "1", "2", "3" and "L" keep reference zero and direction +1.
            refPoint = 0.0;                 // Zero, if reference to L-Point
            refDir = 1.0;                   // From -1 to 1, depending on SizeSumEp
            // Corner "2" flips both axes, "1" only x and "3" only y; a flipped axis is measured
            // back from the full size.
            if ((newValue == "1" && IsXCoordinate(coord)) || newValue == "2" || (newValue == "3" && !IsXCoordinate(coord)))
            {                               // 1 for x, 2 for x and y, 3 for y
                refPoint = size;
                refDir = -1.0;
            }
            else if (newValue == "L")      // Value with respect to previous point
            {
                // "L" measures from the previous element's endpoint on the same axis; the first
                // element gets zero.
                GetPreviousEndpoint(out refPoint, contelem, IsXCoordinate(coord), size);
            }
        }
        /// <summary>
        /// Get the endpoint of previous contour element.
        /// </summary>
        /// <param name="refPoint">Point to calculate.</param>
        /// <param name="contelem">Current contour element.</param>
        /// <param name="xCoordinate">Read x coordinates, if set</param>
        /// <param name="size">Size of drawer element.</param>
        private void GetPreviousEndpoint(out double refPoint, IContelem contelem, bool xCoordinate, double size)
        {
            refPoint = 0.0;
            IContelem previous = GetPrevious(contelem);
            if (previous != null)
            {
                // This recurses through GetEndpoint, so an "L" chain walks back over all earlier
                // elements.
                GetEndpoint(out refPoint, previous, xCoordinate, size);
            }
        }
        /// <summary>
        /// Calculate the endpoint of the given contour element.
        /// </summary>
        /// <param name="ep">Point to calculate.</param>
        /// <param name="contelem">Current contour element.</param>
        /// <param name="xCoordinate">Read x coordinates, if set</param>
        /// <param name="size">Size of drawer element.</param>
        private void GetEndpoint(out double ep, IContelem contelem, bool xCoordinate, double size)
        {
            ep = 0.0;
            ContourConverterCoordEnum coord = (xCoordinate) ? ContourConverterCoordEnum.ENDPOINT_X : ContourConverterCoordEnum.ENDPOINT_Y;
            string coordVal = GetCoordinateText(contelem, coord);
            ConvertDbToUi(ref coordVal, contelem, coord);
            double res = 0.0;
            if (GetCoordinateValue(out res, coordVal))
            {
                string corner = GetCorner(contelem, coord);
                if (corner != "")
                {
                    double refPoint = 0.0;		// Zero, if reference to L-Point
                    double refFactor = 1.0;		// From -1 to 1, depending on SizeSumEp
                    GetRefPoint(out refPoint, out refFactor, contelem, coord, corner, size);
                    // An element without a corner designation yields endpoint zero.
                    ep = res * refFactor + refPoint;
                }
            }
        }
        /// <summary>
        /// Find the previous contour element of the given and returns it.
        /// If the given one is the first one, the function returns null.
        /// </summary>
        /// <param name="contelem">Contour element for which the predecessor is wanted.</param>
        /// <returns>Predecessing contour element or null for the first contour element.</returns>
        private IContelem GetPrevious(IContelem contelem)
        {
            IContelem previous = null;
            IContelem current = null;
            foreach (var item in _conCollection)
            {
                // Comparison is by reference, so the element must be the same instance held in the
                // collection.
                if (item == contelem)
                {
                    previous = current; 
                    break;
                }
                current = item;
            }
            return previous;
        }
        /// <summary>
        /// Check whether given coordinate is x coordinate.
        /// </summary>
        /// <param name="coord">Coordinate to check.</param>
        /// <returns>True, if coordinate is x coordinate, else otherwise.</returns>
        private bool IsXCoordinate(ContourConverterCoordEnum coord)
        {
            if (coord == ContourConverterCoordEnum.ENDPOINT_X || coord == ContourConverterCoordEnum.POINT2_X)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the current corner designation of the given coordinate.
        /// </summary>
        /// <param name="contelem">Contour element to get.</param>
        /// <param name="coord">Coordinate to get construction.</param>
        /// <returns>Construction of the corner, i.e. R, D or C.</returns>
        private string GetCorner(IContelem contelem, ContourConverterCoordEnum coord)
        {
            string res = "";
            switch (coord)
            {
                case ContourConverterCoordEnum.ENDPOINT_X:
                case ContourConverterCoordEnum.ENDPOINT_Y:
                    res = contelem.Endpointr;
                    break;
                case ContourConverterCoordEnum.POINT2_X:
                case ContourConverterCoordEnum.POINT2_Y:
                    res = contelem.Point2r;
                    break;
            }
            return res;
        }
        #endregion // CornerDesignation

        #region Calculation
        /// <summary>
        /// Calculate the factor to format the given coordinate.
        /// </summary>
        /// <param name="factor">Calculated format factor.</param>
        /// <param name="coord">Coordinate to check.</param>
        /// <returns>True, if factor could be calculated, else otherwise.</returns>
        private bool CalculateFactor(out double factor, ContourConverterCoordEnum coord)
        {
            bool ret = false;
            factor = 1.0;
            if (_conttype == "A" || _conttype == "P")
            {
                // For A and P contours the factor always comes from one axis, endpoint y for P and
                // endpoint x otherwise, whatever coordinate was asked for.
                coord = (_conttype == "P" ? ContourConverterCoordEnum.ENDPOINT_Y: ContourConverterCoordEnum.ENDPOINT_X);
                double totalSize = CalculateTotalSize(coord);
                double sumRel = 0.0;
                double sumAbs = 0.0;
                // With no relative values there is no share to scale, so the call reports failure
                // and callers keep the value.
                if (CalculateSumOfAbsolutes(out sumAbs, coord) && CalculateSumOfRelatives(out sumRel, coord) && !IsZero(sumRel))
                {
                    ret = true;
                    // Example: total 700, absolutes 200, relatives summing 10 give factor 50, so
                    // relative 2 means 100.
                    factor = (totalSize - sumAbs) / sumRel;
                }
            }
            else
            {
                ret = true;
                double totalSize = CalculateTotalSize(coord);
                // Otherwise relative values are per mille of the total size; x size 700 gives
                // factor 0.7.
                factor = totalSize / 1000.0; // in mm
            }
            return ret;
        }
        /// <summary>
        /// Calculates the sum of all absolute coordinates in the given drawer element.
        /// The coordinate to sum are set with the enum.
        /// For arc element sums absolute endpoint x and y for all co-axial arcs.
        /// </summary>
        /// <param name="value">Sum to calculate.</param>
        /// <param name="coord">Coordinate to sum.</param>
        /// <returns>True, if calculation was successfully, else otherwise.</returns>
        private bool CalculateSumOfAbsolutes(out double value, ContourConverterCoordEnum coord)
        {
            return CalculateSumOf(out value, "A", coord);
        }
        /// <summary>
        /// Calculates the sum of all relative coordinates in the given drawer element.
        /// The coordinate to sum are set with the enum.
        /// For arc element sums relative endpoint x and y for all co-axial arcs.
        /// </summary>
        /// <param name="value">Sum to calculate.</param>
        /// <param name="coord">Coordinate to sum.</param>
        /// <returns>True, if calculation was successfully, else otherwise.</returns>
        private bool CalculateSumOfRelatives(out double value, ContourConverterCoordEnum coord)
        {
            return CalculateSumOf(out value, "R", coord);
        }
        /// <summary>
        /// Calculates the sum of all elements in given drawer element of given relative/absolute type.
        /// The coordinate to sum are set with the enum.
        /// </summary>
        /// <param name="value">Sum to calculate.</param>
        /// <param name="relabs">Answer, if absolute or relative coordinates are summed.</param>
        /// <param name="coord">Coordinate to sum.</param>
        /// <returns>True, if calculation was successfully, else otherwise.</returns>
        private bool CalculateSumOf(out double value, string relabs, ContourConverterCoordEnum coord)
        {
            bool ret = true;
            value = 0.0;
            foreach (var item in _conCollection)
            {
                // The start point is skipped because its Point2 values hold the total size, not a
                // contour step.
                if (item.Type != "S")
                {
                    // Radius-defined arcs contribute the chord between start and end angle, since
                    // their endpoint fields are not summed.
                    if (item.Type == "A" && item.Deftype == "R")
                    {               // For arcs sum only endpoint
                        if (item.Lendiag == relabs)
                        {
                            double diameter = 0.0;
                            double angleStart = 0.0;
                            double angleStop = 0.0;

                            bool ok = true;
                            ok = CalculateValue(out diameter, item.Lendia, item.Slendia) && ok;
                            ok = CalculateValue(out angleStart, item.Startangle, item.Sstartangl) && ok;
                            ok = CalculateValue(out angleStop, item.Endangle, item.Sendangle) && ok;

                            // The stored length is a diameter; the chord needs the radius.
                            // Example: diameter 200, 0 to 90 degrees gives x -100 and y +100.
                            diameter /= 2.0;
                            angleStart *= Math.PI / 180.0;   // In radians
                            angleStop *= Math.PI / 180.0;    // In radians
                            ret = ok && ret;
                            double value2 = 0.0;
                            if (coord == ContourConverterCoordEnum.ENDPOINT_X)
                            {
                                value2 = (Math.Cos(angleStop) - Math.Cos(angleStart)) * diameter;
                            }
                            else if (coord == ContourConverterCoordEnum.ENDPOINT_Y)
                            {
                                value2 = (Math.Sin(angleStop) - Math.Sin(angleStart)) * diameter;
                            }
                            value += value2;
                        }
                    }
                    else if (item.Type == "L" && item.Deftype == "L")
                    {               // For angle lines convert to normal coordinates
                        if (item.Lendiag == relabs)
                        {
                            double length = 0.0;
                            double angle = 0.0;
                            bool ok = true;
                            ok = CalculateValue(out length, item.Lendia, item.Slendia) && ok;
                            ok = CalculateValue(out angle, item.Startangle, item.Sstartangl) && ok;
                            angle *= Math.PI / 180.0;     // In radians
                            ret = ok && ret;
                            double value2 = 0.0;
                            if (coord == ContourConverterCoordEnum.ENDPOINT_X)
                            {
                                value2 = Math.Cos(angle) * length;
                            }
                            else if (coord == ContourConverterCoordEnum.ENDPOINT_Y)
                            {
                                value2 = Math.Sin(angle) * length;
                            }
                            value += value2;
                        }
                    }
                    else if (GetRelAbs(item, coord) == relabs)
                    {
                        double value2 = 0.0;
                        ret = CalculateValue(out value2, item, coord) && ret;
                        value += value2;
                    }
                }
                // The first failed formula stops the sum and the whole result is reported as
                // failed.
                if (! ret) { break; }
            }
            return ret;
        }
        /// <summary>
        /// Calculate the contents of the given string, i.e convert it into double.
        /// </summary>
        /// <param name="res">The calculated result.</param>
        /// <param name="value">Value to convert.</param>
        /// <param name="formula">Calculation formula.</param>
        /// <returns>True if calculation was successful, false otherwise.</returns>
        private bool CalculateValue(out double res, float value, string formula)
        {
            bool ok = true;
            // An empty formula means the stored number is authoritative.
            if (formula == "")
            {
                res = value;
            }
            else
            {
                ok = CalculateFormula(out res, formula);
            }
            return ok;
        }
        /// <summary>
        /// Calculate the contents of the given coordinate in the given drawer element, i.e convert it into double.
        /// </summary>
        /// <param name="value">The calculated result.</param>
        /// <param name="elem">Drawer element.</param>
        /// <param name="coord">Coordinate to calculate.</param>
        /// <returns>True if calculation was successful, false otherwise.</returns>
        private bool CalculateValue(out double value, IContelem elem, ContourConverterCoordEnum coord)
        {
            bool ret = false;
            string formula = GetCoordinateFormula(elem, coord);
            if (formula == "")
            {
                value = GetCoordinateDoubleValue(elem, coord);
                ret = true;
            }
            else
            {
                ret = CalculateFormula(out value, formula);
            }
            return ret;
        }
        /// <summary>
        /// Calculate the given formula.
        /// </summary>
        /// <param name="value">Variable to receive the calculated result.</param>
        /// <param name="form">The calculation formula.</param>
        /// <returns>True if calculation was successful, false otherwise.</returns>
        private bool CalculateFormula(out double value, string form)
        {
            bool ret = false;
            value = 0.0;
            if (_imosInterface != null)
            {
                ret = _imosInterface.GetFormulaValue(out value, form);
            }
            return ret;
        }

        /// <summary>
        /// Calculate the total sizes of the given coordinate of the given drawer element.
        /// </summary>
        /// <param name="coord">Coordinate to calculate.</param>
        /// <returns>Total size.</returns>
        private double CalculateTotalSize(ContourConverterCoordEnum coord)
        {
            double ret = 0.0;
            if (_startpoint != null)
            {
                if (IsYCoordinate(coord))
                {
                    ret = _startpoint.Point2y;
                }
                else
                {
                    ret = _startpoint.Point2x;
                }
            }
            // A zero total size from the start point, or no start point, falls back to 500 for y
            // and 700 for x so factors never divide by zero.
            if (ret == 0.0)
            {
                if (IsYCoordinate(coord))
                {
                    ret = 500; 
                }
                else
                {
                    ret = 700; 
                }
            }
            return ret;
        }
        #endregion // Calculation

        #region Helper
        /// <summary>
        /// Checks whether the coordinate is y coordinate.
        /// </summary>
        /// <param name="coord">Coordinate to check.</param>
        /// <returns>True, if coordinate is y coordinate, false otherwise.</returns>
        private static bool IsYCoordinate(ContourConverterCoordEnum coord)
        {
            return coord == ContourConverterCoordEnum.ENDPOINT_Y || coord == ContourConverterCoordEnum.POINT2_Y;
        }
        /// <summary>
        /// Determines whether the given double value is zero or nearly zero.
        /// </summary>
        /// <param name="sR">Double value to check.</param>
        /// <returns>True, if the value is zero, false otherwise.</returns>
        private static bool IsZero(double sR)
        {
            // Tolerance for values treated as zero before dividing by them.
            const double SMALLREALFORZERO = 0.0000000001;
            return Math.Abs(sR) < SMALLREALFORZERO;
        }
        /// <summary>
        /// Convert the given text into double using the invariant culture setting.
        /// </summary>
        /// <param name="value">The double value parsed.</param>
        /// <param name="valueText">String value to parse.</param>
        /// <returns>True, if value was parsed successfully, false otherwise.</returns>
        private static bool GetCoordinateValue(out double value, string valueText)
        {
            // Invariant culture matches the strings written by ToString, so a comma decimal
            // separator does not fail to parse.
            bool ret = double.TryParse(valueText, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out value);
            if (!ret)
            {
                value = 0.0;
            }
            return ret;
        }
        /// <summary>
        /// Gets the content of the given coordinate in the given drawer element.
        /// </summary>
        /// <param name="contelem">Drawer element.</param>
        /// <param name="coord">Coordinate to get.</param>
        /// <returns>Formula of the coordinate or its value as text.</returns>
        private static string GetCoordinateText(IContelem contelem, ContourConverterCoordEnum coord)
        {
            string ret = "";
            ret = GetCoordinateFormula(contelem, coord);
            if (ret == "")
            {
                // Full precision so that a number read back does not lose digits.
                ret = ToString(GetCoordinateDoubleValue(contelem, coord), true);
            }
            return ret;
        }
        /// <summary>
        /// Converts the given double to a string using the invariant culture.
        /// </summary>
        /// <param name="retDbl">The double to convert.</param>
        /// <param name="all">True to print all digits, otherwise only two digits are printed.</param>
        /// <returns>Double as string.</returns>
        private static string ToString(double retDbl, bool all = false)
        {
            if (all)
            {
                return retDbl.ToString(NumberFormatInfo.InvariantInfo);
            }
            else
            {
                // Display form keeps two decimals; this is lossy and not fit for storing.
                return retDbl.ToString("F2", CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        /// Sets the value contelem field. Either of x endpoint, y endpoint, x point2 and y point2.
        /// </summary>
        /// <param name="contelem">Contelem to set.</param>
        /// <param name="coord">Coordinate to set.</param>
        /// <param name="value">Value to set.</param>
        private static void SetCoordinateValue(IContelem contelem, ContourConverterCoordEnum coord, double value)
        {
            switch (coord)
            {
                case ContourConverterCoordEnum.ENDPOINT_X:
                    // The float cast drops precision beyond single precision.
                    contelem.Endpointx = (float)value;
                    contelem.Sendpointx = "";
                    break;
                case ContourConverterCoordEnum.ENDPOINT_Y:
                    contelem.Endpointy = (float)value;
                    contelem.Sendpointy = "";
                    break;
                case ContourConverterCoordEnum.POINT2_X:
                    contelem.Point2x = (float)value;
                    contelem.Spoint2x = "";
                    break;
                case ContourConverterCoordEnum.POINT2_Y:
                    contelem.Point2y = (float)value;
                    contelem.Spoint2y = "";
                    break;
            }
        }
        /// <summary>
        /// Gets the value of contelem field. Either of x endpoint, y endpoint, x point2 and y point2.
        /// </summary>
        /// <param name="contelem">Contelem to get.</param>
        /// <param name="coord">Which field to get.</param>
        /// <returns>Value.</returns>
        private static double GetCoordinateDoubleValue(IContelem contelem, ContourConverterCoordEnum coord)
        {
            double res = 0.0;
            switch (coord)
            {
                case ContourConverterCoordEnum.ENDPOINT_X:
                    res = contelem.Endpointx;
                    break;
                case ContourConverterCoordEnum.ENDPOINT_Y:
                    res = contelem.Endpointy;
                    break;
                case ContourConverterCoordEnum.POINT2_X:
                    res = contelem.Point2x;
                    break;
                case ContourConverterCoordEnum.POINT2_Y:
                    res = contelem.Point2y;
                    break;
            }
            return res;
        }
        /// <summary>
        /// Gets the formula of the contelem field. Either of x endpoint, y endpoint, x point2 and y point2.
        /// </summary>
        /// <param name="contelem">Contelem to get.</param>
        /// <param name="coord">Field to get.</param>
        /// <returns>Value.</returns>
        private static string GetCoordinateFormula(IContelem contelem, ContourConverterCoordEnum coord)
        {
            string res = "";
            switch (coord)
            {
                case ContourConverterCoordEnum.ENDPOINT_X:
                    res = contelem.Sendpointx;
                    break;
                case ContourConverterCoordEnum.ENDPOINT_Y:
                    res = contelem.Sendpointy;
                    break;
                case ContourConverterCoordEnum.POINT2_X:
                    res = contelem.Spoint2x;
                    break;
                case ContourConverterCoordEnum.POINT2_Y:
                    res = contelem.Spoint2y;
                    break;
            }
            return res;
        }
        /// <summary>
        /// Gets the format of given field.
        /// </summary>
        /// <param name="contelem">Contour element to check.</param>
        /// <param name="coord">Coordinate to check.</param>
        /// <returns>Format type.</returns>
        private static string GetRelAbs(IContelem contelem, ContourConverterCoordEnum coord)
        {
            string res = "";
            switch (coord)
            {
                case ContourConverterCoordEnum.ENDPOINT_X:
                    res = contelem.Endpointxg;
                    break;
                case ContourConverterCoordEnum.ENDPOINT_Y:
                    res = contelem.Endpointyg;
                    break;
                case ContourConverterCoordEnum.POINT2_X:
                    res = contelem.Point2xg;
                    break;
                case ContourConverterCoordEnum.POINT2_Y:
                    res = contelem.Point2yg;
                    break;
            }
            return res;
        }
        #endregion // Helper
    }
}
