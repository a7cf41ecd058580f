/*
 * Rewrites the stored definition of one contour element when its definition type changes,
 * computing the new parameter fields from the element's real geometry. Convert writes the new type
 * code on the IContelem, then sends lines through ConvertLine and the SetupLine methods and every
 * other element type through ConvertArc and the SetupArc methods. Each setup reads start and end
 * points from the nested Arc, plus a center or arc middle for arcs, where the bulge sign decides
 * the side the arc bows to. Small setters write the results as start-relative values, clear the
 * matching expression text and set the absolute and reference flags.
 */
using System;
using System.Globalization;
using WPFFramework.Services;
using imos.Base;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements
{
    internal class ContourConverterDefinitionType
    {
        /// <summary>
        /// Element type codes compared with contelem.Type; only the line code is tested, and any
        /// other type goes through the arc conversion.
        /// </summary>
        private const string MCE_TYPE_START_CHAR = "S";
        private const string MCE_TYPE_LINIE_CHAR = "L";
        private const string MCE_TYPE_BOGEN_CHAR = "A";

        #region MCE_DEFTYPE_XXX
        /// <summary>
        /// Definition type codes kept in contelem.Deftype; they form a separate code space from the
        /// element type codes, so "L" and "S" here do not mean line or start.
        /// </summary>
        private const string MCE_DEFTYPE_ENDPUNKTXY = "E"; //'Endpunkt'
        private const string MCE_DEFTYPE_LAENGEWINKEL = "L"; //'Länge und Winkel'
        private const string MCE_DEFTYPE_WINKELXENDPUNKT = "X"; //'Winkel und X-Endpunkt'
        private const string MCE_DEFTYPE_WINKELYENDPUNKT = "Y"; //'Winkel und Y-Endpunkt'
        private const string MCE_DEFTYPE_RADIUS_MITTELPUNKTSWINKEL = "R"; //'Radius + MittelpunktsWinkel'
        private const string MCE_DEFTYPE_ENDMITTELPUNKT = "M"; //'Endpunkt und Mittelpunkt'
        private const string MCE_DEFTYPE_ENDSECONDPOINT = "2"; //'Endpunkt und 2.Punkt'
        private const string MCE_DEFTYPE_ENDPOINTRADIUS = "S"; //'Radius + Endpunkt'
        private const string MCE_DEFTYPE_RADIUSTANGENTE = "B"; //'Tangente + Radius'
        private const string MCE_DEFTYPE_ENDPOINTTANGENTE = "T"; //'Tangente + Endpunkt
        private const string MCE_DEFTYPE_LINTEILUNG = "D"; //'Linienteilung'
        #endregion

        /// <summary>
        /// Flag codes written next to each value: "A" marks a number as absolute, and the reference
        /// code "L" is stored together with the start-relative offsets computed below.
        /// </summary>
        private const string MCE_RELATIVE_CHAR = "R";
        private const string MCE_ABSOLUT_CHAR = "A";
        private const string MCE_BEZUG_LETZTER_ENDPUNKT_CHAR = "L";
        private const string MCE_BEZUG_XMIN_YMIN_CHAR = "0";
        private const string MCE_BEZUG_XMAX_YMIN_CHAR = "1";
        private const string MCE_BEZUG_XMAX_YMAX_CHAR = "2";
        private const string MCE_BEZUG_XMIN_YMAX_CHAR = "3";

        /// <summary>
        /// Genauigkeit des Vergleichs
        /// </summary>
        private const double ABW = 0.001;

        /// <summary>
        /// Set once by the constructor: the element whose fields are rewritten, its geometry
        /// (start, end, bulge) and the target type code; contelem is null-checked in Convert,
        /// currentArc and its points before any geometry is read.
        /// </summary>
        IContelem contelem;
        Arc currentArc;
        string newDeftype;

        public ContourConverterDefinitionType(IContelem contelem, Arc currentArc, string newDeftype)
        {
            this.contelem = contelem;
            this.currentArc = currentArc;
            this.newDeftype = newDeftype;
        }

        /// <summary>
        /// Returns false and changes nothing when contelem is null or already has newDeftype.
        /// Otherwise the code is written first, because ConvertLine and ConvertArc dispatch on
        /// contelem.Deftype; if currentArc or one of its points is null, the new code stays set,
        /// the result stays true and no geometry fields are recomputed.
        /// </summary>
        public bool Convert()
        {
            bool bRet = imosLogging.CheckBool(contelem != null, CoderE.imosForms, SeverityE.Error, "class ContourConverterDefinitionType, contelem != null")
                && contelem.Deftype != newDeftype;
            if (bRet)
            {
                contelem.Deftype = newDeftype;
                if (imosLogging.CheckBool(currentArc != null, CoderE.imosForms, SeverityE.Error, "class ContourConverterDefinitionType, current != null")
                    && imosLogging.CheckBool(currentArc.Startpoint != null, CoderE.imosForms, SeverityE.Error, "class ContourConverterDefinitionType, current.Startpoint != null")
                    && imosLogging.CheckBool(currentArc.Endpoint != null, CoderE.imosForms, SeverityE.Error, "class ContourConverterDefinitionType, current.Endpoint != null"))
                {
                    // Only type "L" counts as a line; start, arc and any other type code are
                    // converted as arcs.
                    if (contelem.Type == MCE_TYPE_LINIE_CHAR)
                        bRet = ConvertLine();
                    else
                        bRet = ConvertArc();
                }
            }

            return bRet;
        }

        /// <summary>
        /// Swaps between the two angle-plus-one-coordinate types when the chosen coordinate has no
        /// extent: for start (0,0) and end (0,50), dx is 0 and dy is 50, so angle and X endpoint
        /// becomes angle and Y endpoint. When both differences are within ABW the type is left as
        /// requested.
        /// </summary>
        private bool ConvertLine()
        {
            GetStartEndpoint(out var xs, out var ys, out var xe, out var ye);
            if ((contelem.Deftype == MCE_DEFTYPE_WINKELXENDPUNKT) && (Math.Abs(xe - xs) < ABW) && (Math.Abs(ye - ys) > ABW))
                contelem.Deftype = MCE_DEFTYPE_WINKELYENDPUNKT;
            else if ((contelem.Deftype == MCE_DEFTYPE_WINKELYENDPUNKT) && (Math.Abs(xe - xs) > ABW) && (Math.Abs(ye - ys) < ABW))
                contelem.Deftype = MCE_DEFTYPE_WINKELXENDPUNKT;

            return ConvertLine_SwitchType();
        }

        /// <summary>
        /// Any code not listed, including arc codes such as "R", is set up as endpoint XY, while
        /// Deftype keeps the code as written.
        /// </summary>
        private bool ConvertLine_SwitchType()
        {
            bool bRet = false;
            switch (contelem.Deftype)
            {
                case MCE_DEFTYPE_ENDPUNKTXY:
                default:
                    bRet = SetupLineENDPUNKTXY();
                    break;

                case MCE_DEFTYPE_LAENGEWINKEL:
                    bRet = SetupLineLAENGEWINKEL();
                    break;

                case MCE_DEFTYPE_WINKELXENDPUNKT:
                    bRet = SetupLineWINKELXENDPUNKT();
                    break;

                case MCE_DEFTYPE_WINKELYENDPUNKT:
                    bRet = SetupLineWINKELYENDPUNKT();
                    break;

                case MCE_DEFTYPE_LINTEILUNG:
                    bRet = SetupLineLINTEILUNG();
                    break;
            }
            
            return bRet;
        }

        /// <summary>
        /// Writes the endpoint exactly as passed (callers pass offsets from the start), narrowed to
        /// float, with each coordinate flagged absolute, its expression text cleared and the
        /// reference set to "L".
        /// </summary>
        private void SetEndpoint(double x, double y)
        {
            SetEndpointX(x);
            SetEndpointY(y);
            contelem.Endpointr = MCE_BEZUG_LETZTER_ENDPUNKT_CHAR;
        }
        private void SetEndpointY(double y)
        {
            contelem.Endpointy = (float)y;
            contelem.Sendpointy = "";
            contelem.Endpointyg = MCE_ABSOLUT_CHAR;
        }
        private void SetEndpointX(double x)
        {
            contelem.Endpointx = (float)x;
            contelem.Sendpointx = "";
            contelem.Endpointxg = MCE_ABSOLUT_CHAR;
        }
        /// <summary>
        /// Stores the direction of vector (x, y) in degrees from Math.Atan2, in the range -180 to
        /// 180: (0, 10) gives 90 and (-1, 0) gives 180. The expression text is cleared alongside.
        /// </summary>
        private void SetStartAngle(double x, double y)
        {
            contelem.Startangle = (float)(Math.Atan2(y, x) * 180.0d / Math.PI);
            contelem.Sstartangl = "";
        }
        /// <summary>
        /// Same conversion as SetStartAngle, written to the end angle fields.
        /// </summary>
        private void SetEndAngle(double x, double y)
        {
            contelem.Endangle = (float)(Math.Atan2(y, x) * 180.0d / Math.PI);
            contelem.Sendangle = "";
        }
        /// <summary>
        /// Writes an arc's second point, the center or the arc middle depending on the caller, with
        /// the same flags and reference as SetEndpoint.
        /// </summary>
        private void SetPoint2(double x, double y)
        {
            contelem.Point2x = (float)x;
            contelem.Spoint2x = "";
            contelem.Point2xg = MCE_ABSOLUT_CHAR;

            contelem.Point2y = (float)y;
            contelem.Spoint2y = "";
            contelem.Point2yg = MCE_ABSOLUT_CHAR;

            contelem.Point2r = MCE_BEZUG_LETZTER_ENDPUNKT_CHAR;
        }
        /// <summary>
        /// Stores the length of vector (x2, y2); (3, 4) gives 5. Arc callers pass a doubled radius
        /// vector, so the stored value is the diameter.
        /// </summary>
        private void SetLendia(double x2, double y2)
        {
            contelem.Lendia = (float)Math.Sqrt(x2 * x2 + y2 * y2);
            contelem.Slendia = "";
            contelem.Lendiag = MCE_ABSOLUT_CHAR;
        }

        /// <summary>
        /// Endpoint definition keeps only the offset from start to end: start (10,20) and end
        /// (40,60) store (30,40).
        /// </summary>
        private bool SetupLineENDPUNKTXY()
        {
            GetStartEndpoint(out double xs, out double ys, out double xe, out double ye);
            SetEndpoint(xe - xs, ye - ys);
            return true;
        }

        /// <summary>
        /// Length and angle: for the same (30,40) offset this stores length 50 and an angle of
        /// about 53.13 degrees.
        /// </summary>
        private bool SetupLineLAENGEWINKEL()
        {
            GetStartEndpoint(out var xs, out var ys, out var xe, out var ye);
            var x2 = xe - xs;
            var y2 = ye - ys;
            SetLendia(x2, y2);
            SetStartAngle(x2, y2);
            return true;
        }

        /// <summary>
        /// Stores the X offset and the direction; the length field only gets its absolute flag, and
        /// the Y endpoint is left as it was.
        /// </summary>
        private bool SetupLineWINKELXENDPUNKT()
        {
            GetStartEndpoint(out double xs, out double ys, out double xe, out double ye);
            SetEndpointX(xe - xs);
            contelem.Endpointr = MCE_BEZUG_LETZTER_ENDPUNKT_CHAR;
            SetStartAngle(xe - xs, ye - ys);
            contelem.Lendiag = MCE_ABSOLUT_CHAR;
            return true;
        }

        /// <summary>
        /// Mirror of the X variant: stores the Y offset and the direction, leaving the X endpoint
        /// untouched.
        /// </summary>
        private bool SetupLineWINKELYENDPUNKT()
        {
            GetStartEndpoint(out double xs, out double ys, out double xe, out double ye);
            SetEndpointY(ye - ys);
            contelem.Endpointr = MCE_BEZUG_LETZTER_ENDPUNKT_CHAR;
            SetStartAngle(xe - xs, ye - ys);
            contelem.Lendiag = MCE_ABSOLUT_CHAR;
            return true;
        }

        /// <summary>
        /// Line division. When no API service resolves, an error is logged and millimetres are
        /// written unconverted. Unlike the other setups it writes the absolute endpoint, not the
        /// offset from start, as invariant-culture text: end (100, 50) in mm gives "100mm:1" and
        /// "50mm:1".
        /// </summary>
        private bool SetupLineLINTEILUNG()
        {
            if (!imosLogging.CheckBool(ServiceLocator.TryResolve(out IimosAPIInterface imosAPI) && (imosAPI != null),
                CoderE.imosForms, SeverityE.Error, "SetupLineLINTEILUNG: imosAPI==null, using mm as unit"))
                imosAPI = null;

            GetEndpoint(out var xe, out var ye);
            var unit = IsInch(imosAPI) ? "in" : "mm";
            var xRet = mm2inch(imosAPI, xe).ToString(CultureInfo.InvariantCulture.NumberFormat);
            var yRet = mm2inch(imosAPI, ye).ToString(CultureInfo.InvariantCulture.NumberFormat);

            contelem.Xlin = xRet + unit + ":1";
            contelem.Ylin = yRet + unit + ":1";
            return true;
        }

        /// <summary>
        /// Reads the unit from the API locale settings and ignores the language, country and flag
        /// results; a null API counts as millimetres.
        /// </summary>
        private bool IsInch(IimosAPIInterface imosAPI)
        {
            bool bRet = false;
            string language = default, country = default;
            Unit unit = default;
            bool flag = default;
            if (imosAPI != null)
            {
                imosAPI.GetLocaleSettings(ref language, ref country, ref unit, ref flag);
                bRet = unit == Unit.inch;
            }

            return bRet;
        }

        /// <summary>
        /// Converts a millimetre value through the API's mm2unit; when no value comes back, as with
        /// a null API, it logs an error and returns the input unchanged.
        /// </summary>
        private double mm2inch(IimosAPIInterface imosAPI, double value)
        {
            double? rightRet = imosAPI?.mm2unit(value);
            if (!imosLogging.CheckBool(rightRet.HasValue, CoderE.imosForms, SeverityE.Error, "mm2unit returned null"))
                return value;

            return rightRet.Value;
        }

        /// <summary>
        /// Center of the arc; when CalcArcCenter reports failure for a too flat arc, an error is
        /// logged and CalcDefaultArcCenter computes a center for a minimal sagitta instead.
        /// </summary>
        private void GetStartEndCenterpoint(out double xs, out double ys, out double xe, out double ye, out double xc, out double yc)
        {
            GetStartEndpoint(out xs, out ys, out xe, out ye);
            if (imosLogging.CheckBool(!currentArc.CalcArcCenter(out xc, out yc, ABW), CoderE.imosForms, SeverityE.Error, "Calculate default center of arc"))
                currentArc.CalcDefaultArcCenter(out xc, out yc, ABW);
        }

        /// <summary>
        /// Arc middle, the point halfway along the arc, rather than its center.
        /// </summary>
        private void GetStartEndMiddlepoint(out double xs, out double ys, out double xe, out double ye, out double xm, out double ym)
        {
            GetStartEndpoint(out xs, out ys, out xe, out ye);
            currentArc.CalcArcMiddle(out xm, out ym, ABW);
        }

        /// <summary>
        /// Reads the current geometry; both points must be non-null, which Convert checks before
        /// any setup runs.
        /// </summary>
        private void GetStartEndpoint(out double xs, out double ys, out double xe, out double ye)
        {
            xs = currentArc.Startpoint.X;
            ys = currentArc.Startpoint.Y;
            GetEndpoint(out xe, out ye);
        }

        private void GetEndpoint(out double xe, out double ye)
        {
            xe = currentArc.Endpoint.X;
            ye = currentArc.Endpoint.Y;
        }

        /// <summary>
        /// Any code not listed, including line codes, is set up as endpoint plus center.
        /// </summary>
        private bool ConvertArc()
        {
            bool bRet = false;
            switch (contelem.Deftype)
            {
                case MCE_DEFTYPE_ENDMITTELPUNKT:
                default:
                    bRet = SetupArcENDMITTELPUNKT();
                    break;

                case MCE_DEFTYPE_ENDSECONDPOINT:
                    bRet = SetupArcENDSECONDPOINT();
                    break;

                case MCE_DEFTYPE_RADIUS_MITTELPUNKTSWINKEL:
                    bRet = SetupArcMITTELPUNKTSWINKEL();
                    break;

                case MCE_DEFTYPE_ENDPOINTRADIUS:
                    bRet = SetupArcENDPOINTRADIUS();
                    break;

                case MCE_DEFTYPE_RADIUSTANGENTE:
                    bRet = SetupArcRADIUSTANGENTE();
                    break;

                case MCE_DEFTYPE_ENDPOINTTANGENTE:
                    bRet = SetupArcENDPOINTTANGENTE();
                    break;
            }
            
            return bRet;
        }

        /// <summary>
        /// Endpoint and center, both stored as offsets from the start point.
        /// </summary>
        private bool SetupArcENDMITTELPUNKT()
        {
            GetStartEndCenterpoint(out double xs, out double ys, out double xe, out double ye, out double xc, out double yc);
            SetEndpoint(xe - xs, ye - ys);
            SetPoint2(xc - xs, yc - ys);
            return true;
        }

        /// <summary>
        /// Endpoint and second point, where the second point is the arc middle from CalcArcMiddle,
        /// not the center.
        /// </summary>
        private bool SetupArcENDSECONDPOINT()
        {
            GetStartEndMiddlepoint(out double xs, out double ys, out double xe, out double ye, out double xm, out double ym);
            SetEndpoint(xe - xs, ye - ys);
            SetPoint2(xm - xs, ym - ys);
            return true;
        }

        /// <summary>
        /// xm/ym hold the center here. Stores the diameter from the doubled center-to-end vector
        /// and the directions from the center to the end and to the start: center (0,0), start
        /// (10,0), end (0,10) gives diameter 20, end angle 90 and start angle 0.
        /// </summary>
        private bool SetupArcMITTELPUNKTSWINKEL()
        {
            GetStartEndCenterpoint(out double xs, out double ys, out double xe, out double ye, out double xm, out double ym);
            var xe2 = xe - xm;
            var ye2 = ye - ym;
            SetLendia(xe2 + xe2, ye2 + ye2);
            SetEndAngle(xe2, ye2);
            SetStartAngle(xs - xm, ys - ym);
            return true;
        }

        /// <summary>
        /// Endpoint offset plus the diameter, twice the center-to-end distance.
        /// </summary>
        private bool SetupArcENDPOINTRADIUS()
        {
            GetStartEndCenterpoint(out double xs, out double ys, out double xe, out double ye, out double xc, out double yc);
            SetEndpoint(xe - xs, ye - ys);
            SetLendia(2.0d * (xe - xc), 2.0d * (ye - yc));
            return true;
        }

        /// <summary>
        /// Diameter plus the tangent directions at both ends; the endpoint fields are not written.
        /// </summary>
        private bool SetupArcRADIUSTANGENTE()
        {
            GetStartEndCenterpoint(out double xs, out double ys, out double xe, out double ye, out double xc, out double yc);
            SetLendia(2.0d * (xe - xc), 2.0d * (ye - yc));
            SetTangentes(xs, ys, xe, ye, xc, yc);
            return true;
        }

        /// <summary>
        /// Each tangent is the radius vector turned a quarter turn, counterclockwise for positive
        /// bulge and clockwise for zero or negative bulge. With center (0,0) and start (10,0), a
        /// positive bulge gives start angle 90 and a negative one -90.
        /// </summary>
        private void SetTangentes(double xs, double ys, double xe, double ye, double xc, double yc)
        {
            var xe2 = xe - xc;
            var ye2 = ye - yc;
            if (currentArc.Bulge > 0)
                SetEndAngle(-ye2, xe2);
            else
                SetEndAngle(ye2, -xe2);

            var xs2 = xs - xc;
            var ys2 = ys - yc;
            if (currentArc.Bulge > 0)
                SetStartAngle(-ys2, xs2);
            else
                SetStartAngle(ys2, -xs2);
        }

        /// <summary>
        /// Endpoint offset plus the tangent directions at both ends.
        /// </summary>
        private bool SetupArcENDPOINTTANGENTE()
        {
            GetStartEndCenterpoint(out double xs, out double ys, out double xe, out double ye, out double xc, out double yc);
            SetEndpoint(xe - xs, ye - ys);
            SetTangentes(xs, ys, xe, ye, xc, yc);
            return true;
        }

        /// <summary>
        /// Small 2D vector with the arithmetic the arc calculations need; every operator returns a
        /// new Point.
        /// </summary>
        public class Point
        {
            public Point(double x, double y)
            {
                X = x;
                Y = y;
            }

            public double X { get; set; } = 0.0;

            public double Y { get; set; } = 0.0;

            public static Point operator /(Point p, double v)
            {
                return new Point(p.X / v, p.Y / v);
            }

            public static Point operator *(Point p, double v)
            {
                return new Point(p.X * v, p.Y * v);
            }

            public static Point operator *(double v, Point p)
            {
                return new Point(p.X * v, p.Y * v);
            }

            public static Point operator +(Point p1, Point p2)
            {
                return new Point(p1.X + p2.X, p1.Y + p2.Y);
            }

            public static Point operator -(Point p1, Point p2)
            {
                return new Point(p1.X - p2.X, p1.Y - p2.Y);
            }

            public double Abs()
            {
                return Math.Sqrt(X * X + Y * Y);
            }
        }

        /// <summary>
        /// Arc segment from start to end point: Bulge scales the sagitta relative to the chord, its
        /// sign picks the side the arc bows to, and zero gives the plain chord.
        /// </summary>
        public class Arc
        {
            public Arc(double startX, double startY, double endX, double endY, double bulge)
            {
                Startpoint = new Point(startX, startY);
                Endpoint = new Point(endX, endY);
                Bulge = bulge;
            }

            public Point Startpoint { get; set; }

            public Point Endpoint { get; set; }

            public double Bulge { get; set; }

            /// <summary>
            /// Sagitta a = |Bulge| * chord / 2, so chord 10 and bulge 0.4 give a = 2. Returns false
            /// with center (0, 0) when a is not above abw, as with zero bulge or a near-zero chord,
            /// since the radius formula divides by a.
            /// </summary>
            public bool CalcArcCenter(out double xc, out double yc, double abw)
            {
                var delta = Endpoint - Startpoint;
                var ab2 = delta.Abs();
                var a = (Math.Abs(Bulge) * ab2) / 2.0d;
                var bReturn = a > abw;
                if (a > abw)
                    CalcArcCenter(out xc, out yc, a, ab2, delta);
                else
                    xc = yc = 0.0d;

                return bReturn;
            }

            /// <summary>
            /// Center for an arc whose sagitta is abw itself, so a flat arc gets a distant center:
            /// chord 10 with abw 0.001 gives a radius of about 12500. A chord shorter than abw *
            /// ABW is replaced by a unit chord along X.
            /// </summary>
            public void CalcDefaultArcCenter(out double xc, out double yc, double abw)
            {
                abw = Math.Abs(abw);
                var delta = Endpoint - Startpoint;
                var ab2 = delta.Abs();

                // avoid divide by zero
                if (ab2 < abw * ABW)
                {
                    delta = new Point(1, 0);
                    ab2 = 1;
                }

                CalcArcCenter(out xc, out yc, abw, ab2, delta);
            }

            /// <summary>
            /// Chord midpoint moved by Bulge * chord / 2 against the chord's left normal: start
            /// (0,0), end (10,0), bulge 0.4 gives (5,-2). A chord no longer than abw yields the
            /// plain chord midpoint.
            /// </summary>
            public void CalcArcMiddle(out double xm, out double ym, double abw)
            {
                var delta = Endpoint - Startpoint;
                var ab =  delta.Abs();
                var a = -Bulge * ab / 2.0d;
                var m = ab > abw ? Startpoint + delta / 2 + a * new Point(-delta.Y / ab, delta.X / ab) : (Endpoint + Startpoint) / 2;
                xm = m.X;
                ym = m.Y;
            }

            /// <summary>
            /// Radius d = (c²/4 + a²) / (2a) from chord c and sagitta a; the center lies d - a from
            /// the chord midpoint along the left normal, on the other side for negative bulge.
            /// Chord 10, a 2: d 7.25, offset 5.25, so start (0,0), end (10,0), bulge 0.4 gives
            /// center (5, 5.25), 7.25 from the middle (5,-2).
            /// </summary>
            private void CalcArcCenter(out double xc, out double yc, double a, double c, Point delta)
            {
                var normaleToChord = new Point(-delta.Y / c, delta.X / c);
                var d = (c * c / 4.0d + a * a) / (2.0d * a);
                var cc = Bulge < 0.0d ? a - d : d - a;

                var cPoint = Startpoint + delta / 2 + cc * normaleToChord;
                xc = cPoint.X;
                yc = cPoint.Y;
            }
        }

        private delegate bool Test();
    }
}
