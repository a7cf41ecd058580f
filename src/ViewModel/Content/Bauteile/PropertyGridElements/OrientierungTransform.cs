/*
 * Translates between a named face orientation and a triple of rotation angles in degrees, in both
 * directions. ConvertOrienterungIntoXYZ picks one lookup table per machining type and returns a
 * new OrientierungPunkt filled from it, so the same orientation can give different angles
 * depending on the type. ConvertXYZIntoOrienterung goes the other way without any table: it turns
 * the angles into radians, rotates the unit vector (0, 0, 1) about X, then Y, then Z, and
 * classifies where that vector ends up by its azimuth and elevation, with a tolerance of 0.001
 * radians. Every member is static and no state is kept between calls.
 */
using System;

namespace ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements
{
    public class OrientierungTransform
    {
        /// <summary>
        /// The reverse conversion tells these apart by where the rotated (0, 0, 1) points: BOT
        /// along +Z, TOP along -Z, HXP and HXN along +X and -X, HYP and HYN along +Y and -Y, and
        /// UNI for any other direction.
        /// </summary>
        public enum OrientierungType
        {
            TOP,
            BOT,
            HXP,
            HXN,
            HYP,
            HYN,
            UNI
        }
        //*****************************************************************************************************************
        //*****************************************************************************************************************
        public class OrientierungPunkt
        {
            /// <summary>
            /// The three values are degree angles, as the tables below write them and as
            /// ConvertXYZIntoOrienterung reads them; a new instance starts at 0 for all three,
            /// which several table cases rely on.
            /// </summary>
            private float orientierungX;
            private float orientierungY;
            private float orientierungZ;

            public float OrientierungX { get => orientierungX; set => orientierungX = value; }
            public float OrientierungY { get => orientierungY; set => orientierungY = value; }
            public float OrientierungZ { get => orientierungZ; set => orientierungZ = value; }
        };

        //*****************************************************************************************************************
        //*****************************************************************************************************************
        public static OrientierungPunkt ConvertOrienterungIntoXYZ(imos.Data.Model.Bauteile.BearbeitungType typ, OrientierungType type)
        {
            OrientierungPunkt OrientierungXYZ = new OrientierungPunkt();
            // The machining type only chooses which table is used; each table builds and returns
            // its own new object, so a caller may change the result without affecting later calls.
            switch (typ)
            {
                case imos.Data.Model.Bauteile.BearbeitungType.BOHRLOCH:
                    OrientierungXYZ = ConvertOrienterungIntoXYZBohrloch(type);
                    break;
                case imos.Data.Model.Bauteile.BearbeitungType.LOCHREIHE:
                    OrientierungXYZ = ConvertOrienterungIntoXYZLochreihe(type);
                    break;
                case imos.Data.Model.Bauteile.BearbeitungType.NUT:
                    OrientierungXYZ = ConvertOrienterungIntoXYZNuten(type);
                    break;
                case imos.Data.Model.Bauteile.BearbeitungType.BEARBEITUNGSGRUPPE:
                    OrientierungXYZ = ConvertOrienterungIntoXYZBearbeitungsgruppen(type);
                    break;
                case imos.Data.Model.Bauteile.BearbeitungType.RECHTECKTASCHE:
                    OrientierungXYZ = ConvertOrienterungIntoXYZRechtechktaschen(type);
                    break;
                case imos.Data.Model.Bauteile.BearbeitungType.KREISTASCHE:
                    OrientierungXYZ = ConvertOrienterungIntoXYZKreistaschen(type);
                    break;
                case imos.Data.Model.Bauteile.BearbeitungType.SCHLOSSKASTEN:
                    OrientierungXYZ = ConvertOrienterungIntoXYZSchlosskaesten(type);
                    break;
                case imos.Data.Model.Bauteile.BearbeitungType.STULP:
                    OrientierungXYZ = ConvertOrienterungIntoXYZStulp(type);
                    break;
                case imos.Data.Model.Bauteile.BearbeitungType.OBJEKT:
                    OrientierungXYZ = ConvertOrienterungIntoXYZObject(type);
                    break;
                default:
                    // Any type without its own case uses the Bohrloch table, so for such a type
                    // UNI yields null just as it does for BOHRLOCH, RECHTECKTASCHE and
                    // KREISTASCHE.
                    OrientierungXYZ = ConvertOrienterungIntoXYZBohrloch(type);
                    break;
            }
            return OrientierungXYZ;
        }

        //*****************************************************************************************************************
        //*****************************************************************************************************************
        private static OrientierungPunkt ConvertOrienterungIntoXYZBearbeitungsgruppen(OrientierungType type)
        {
            // Components a case does not set keep the float default 0, so TOP here gives (180, 0,
            // 0) although Z is never written. An enum value outside the seven named ones matches
            // no case and comes back as (0, 0, 0), the BOT angles.
            var orientierung = new OrientierungPunkt();
            switch (type)
            {
                case OrientierungType.TOP:
                    orientierung.OrientierungX = 180f;
                    orientierung.OrientierungY = 0f;
                    break;
                case OrientierungType.BOT:
                    orientierung.OrientierungX = 0f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 0f;
                    break;
                case OrientierungType.HXP:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 90f;
                    break;
                case OrientierungType.HXN:
                    orientierung.OrientierungX = -90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 90f;
                    break;
                // HYP and HYN in this table turn about X by plus or minus 90 and then about Z by
                // 180. Trace for (90, 0, 180): the X turn takes (0, 0, 1) to (0, -1, 0), the Z
                // turn flips that to (0, 1, 0), azimuth is pi/2, and the reverse conversion
                // reports HYP.
                case OrientierungType.HYP:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 180f;
                    break;
                case OrientierungType.HYN:
                    orientierung.OrientierungX = -90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 180f;
                    break;
                // UNI reuses the HXN angles (-90, 0, 90), so passing this result back through
                // ConvertXYZIntoOrienterung gives HXN, not UNI.
                case OrientierungType.UNI:
                    orientierung.OrientierungX = -90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 90f;
                    break;
            }
            return orientierung;
        }

        //*****************************************************************************************************************
        //*****************************************************************************************************************
        private static OrientierungPunkt ConvertOrienterungIntoXYZNuten(OrientierungType type)
        {
            // Gives the same angles as the Bearbeitungsgruppen table for all six directional
            // cases; only UNI differs.
            var orientierung = new OrientierungPunkt();
            switch (type)
            {
                case OrientierungType.TOP:
                    orientierung.OrientierungX = 180f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 0f;
                    break;
                case OrientierungType.BOT:
                    orientierung.OrientierungX = 0f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 0f;
                    break;
                case OrientierungType.HXP:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 90f;
                    break;
                case OrientierungType.HXN:
                    orientierung.OrientierungX = -90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 90f;
                    break;
                case OrientierungType.HYP:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 180f;
                    break;
                case OrientierungType.HYN:
                    orientierung.OrientierungX = -90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 180f;
                    break;
                // UNI here copies the TOP angles, so a round trip through
                // ConvertXYZIntoOrienterung returns TOP.
                case OrientierungType.UNI:
                    orientierung.OrientierungX = 180f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 0f;
                    break;
            }
            return orientierung;
        }

        //*****************************************************************************************************************
        //*****************************************************************************************************************
        private static OrientierungPunkt ConvertOrienterungIntoXYZBohrloch(OrientierungType type)
        {
            // The Rechtecktasche and Kreistasche tables give the same angles as this one case for
            // case, and this table also serves every machining type that reaches the default
            // branch of ConvertOrienterungIntoXYZ.
            var orientierung = new OrientierungPunkt();
            switch (type)
            {
                case OrientierungType.TOP:
                    orientierung.OrientierungX = 180f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 0f;
                    break;
                case OrientierungType.BOT:
                    orientierung.OrientierungX = 0f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 0f;
                    break;
                case OrientierungType.HXP:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 90f;
                    break;
                case OrientierungType.HXN:
                    orientierung.OrientierungX = -90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 90f;
                    break;
                // Unlike the Nuten table, HYP and HYN here turn only about X. Trace for (-90, 0,
                // 0): (0, 0, 1) becomes (0, 1, 0), azimuth pi/2, so the reverse conversion still
                // reports HYP, the same as for the (90, 0, 180) form used elsewhere.
                case OrientierungType.HYP:
                    orientierung.OrientierungX = -90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 0f;
                    break;
                case OrientierungType.HYN:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 0f;
                    break;
                case OrientierungType.UNI:
                    // UNI has no angles in this table and the method returns null instead of an
                    // object, so callers reading the result's properties must check for null
                    // first.
                    orientierung = null;
                    break;
            }
            return orientierung;
        }

        //*****************************************************************************************************************
        //*****************************************************************************************************************
        private static OrientierungPunkt ConvertOrienterungIntoXYZRechtechktaschen(OrientierungType type)
        {
            // Case for case the same angles as the Bohrloch table, including null for UNI; TOP and
            // BOT leave Z at its default 0 rather than setting it.
            var orientierung = new OrientierungPunkt();
            switch (type)
            {
                case OrientierungType.TOP:
                    orientierung.OrientierungX = 180f;
                    orientierung.OrientierungY = 0f;
                    break;
                case OrientierungType.BOT:
                    orientierung.OrientierungX = 0f;
                    orientierung.OrientierungY = 0f;
                    break;
                case OrientierungType.HXP:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 90f;
                    break;
                case OrientierungType.HXN:
                    orientierung.OrientierungX = -90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 90f;
                    break;
                case OrientierungType.HYP:
                    orientierung.OrientierungX = -90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 0f;
                    break;
                case OrientierungType.HYN:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 0f;
                    break;
                case OrientierungType.UNI:
                    orientierung = null;
                    break;
            }
            return orientierung;
        }

        //*****************************************************************************************************************
        //*****************************************************************************************************************        
        private static OrientierungPunkt ConvertOrienterungIntoXYZKreistaschen(OrientierungType type)
        {
            // Same values as the Bohrloch and Rechtecktasche tables, with null for UNI and Z left
            // at 0 in TOP and BOT.
            var orientierung = new OrientierungPunkt();
            switch (type)
            {
                case OrientierungType.TOP:
                    orientierung.OrientierungX = 180f;
                    orientierung.OrientierungY = 0f;
                    break;
                case OrientierungType.BOT:
                    orientierung.OrientierungX = 0f;
                    orientierung.OrientierungY = 0f;
                    break;
                case OrientierungType.HXP:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 90f;
                    break;
                case OrientierungType.HXN:
                    orientierung.OrientierungX = -90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 90f;
                    break;
                case OrientierungType.HYP:
                    orientierung.OrientierungX = -90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 0f;
                    break;
                case OrientierungType.HYN:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 0f;
                    break;
                case OrientierungType.UNI:
                    orientierung = null;
                    break;
            }
            return orientierung;
        }

        //*****************************************************************************************************************
        //*****************************************************************************************************************
        private static OrientierungPunkt ConvertOrienterungIntoXYZSchlosskaesten(OrientierungType type)
        {
            // Gives the same angles as the Stulp table for every case. The horizontal cases never
            // write Y, which therefore stays at its default 0.
            var orientierung = new OrientierungPunkt();
            switch (type)
            {
                case OrientierungType.TOP:
                    orientierung.OrientierungX = 180f;
                    orientierung.OrientierungY = 0f;
                    break;
                case OrientierungType.BOT:
                    orientierung.OrientierungX = 0f;
                    orientierung.OrientierungY = 0f;
                    break;
                case OrientierungType.HXP:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungZ = 90f;
                    break;
                case OrientierungType.HXN:
                    orientierung.OrientierungX = -90f;
                    orientierung.OrientierungZ = 90f;
                    break;
                case OrientierungType.HYP:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungZ = 180f;
                    break;
                case OrientierungType.HYN:
                    orientierung.OrientierungX = -90f;
                    orientierung.OrientierungZ = 180f;
                    break;
                // UNI copies the HXP angles (90, 0, 90), so the reverse conversion turns this
                // result into HXP.
                case OrientierungType.UNI:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 90f;
                    break;
            }
            return orientierung;
        }


        //*****************************************************************************************************************
        //*****************************************************************************************************************        
        private static OrientierungPunkt ConvertOrienterungIntoXYZStulp(OrientierungType type)
        {
            // Matches the Nuten table for all six directional cases; only UNI differs, taking the
            // HXP angles instead of the TOP angles.
            var orientierung = new OrientierungPunkt();
            switch (type)
            {
                case OrientierungType.TOP:
                    orientierung.OrientierungX = 180f;
                    orientierung.OrientierungY = 0f;
                    break;
                case OrientierungType.BOT:
                    orientierung.OrientierungX = 0f;
                    orientierung.OrientierungY = 0f;
                    break;
                case OrientierungType.HXP:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 90f;
                    break;
                case OrientierungType.HXN:
                    orientierung.OrientierungX = -90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 90f;
                    break;
                case OrientierungType.HYP:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 180f;
                    break;
                case OrientierungType.HYN:
                    orientierung.OrientierungX = -90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 180f;
                    break;
                // As in the Schlosskasten table, UNI equals HXP here and round-trips to HXP.
                case OrientierungType.UNI:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 90f;
                    break;
            }
            return orientierung;
        }

        //*****************************************************************************************************************
        //*****************************************************************************************************************
        private static OrientierungPunkt ConvertOrienterungIntoXYZObject(OrientierungType type)
        {
            // The six directional cases equal those of the Stulp and Schlosskasten tables, with Y
            // left at its default 0 in the horizontal ones.
            var orientierung = new OrientierungPunkt();
            switch (type)
            {
                case OrientierungType.TOP:
                    orientierung.OrientierungX = 180f;
                    orientierung.OrientierungY = 0f;
                    break;
                case OrientierungType.BOT:
                    orientierung.OrientierungX = 0f;
                    orientierung.OrientierungY = 0f;
                    break;
                case OrientierungType.HXP:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungZ = 90f;
                    break;
                case OrientierungType.HXN:
                    orientierung.OrientierungX = -90f;
                    orientierung.OrientierungZ = 90f;
                    break;
                case OrientierungType.HYP:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungZ = 180f;
                    break;
                case OrientierungType.HYN:
                    orientierung.OrientierungX = -90f;
                    orientierung.OrientierungZ = 180f;
                    break;
                // UNI here is (0, 0, 0), the BOT angles, so converting this result back gives BOT.
                case OrientierungType.UNI:
                    orientierung.OrientierungX = 0f;
                    orientierung.OrientierungY = 0f;
                    break;
            }
            return orientierung;
        }

        //*****************************************************************************************************************
        //***************************************************************************************************************** 
        private static OrientierungPunkt ConvertOrienterungIntoXYZLochreihe(OrientierungType type)
        {
            // This table differs from the others in BOT and HYN, yet each case still round-trips
            // to its own direction through ConvertXYZIntoOrienterung, except UNI.
            var orientierung = new OrientierungPunkt();
            switch (type)
            {
                case OrientierungType.TOP:
                    orientierung.OrientierungX = 180f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 0f;
                    break;
                // The extra 90 degree turn about Z does not move (0, 0, 1), because it lies on the
                // Z axis, so these angles still convert back to BOT.
                case OrientierungType.BOT:
                    orientierung.OrientierungX = 0f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 90f;
                    break;
                case OrientierungType.HXP:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 90f;
                    break;
                case OrientierungType.HXN:
                    orientierung.OrientierungX = -90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 90f;
                    break;
                case OrientierungType.HYP:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 180f;
                    break;
                // HYN uses the X-only form (90, 0, 0) while HYP uses (90, 0, 180); (90, 0, 0)
                // takes (0, 0, 1) to (0, -1, 0), azimuth -pi/2, so it still reads as HYN.
                case OrientierungType.HYN:
                    orientierung.OrientierungX = 90f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 0f;
                    break;
                // UNI copies the TOP angles and round-trips to TOP.
                case OrientierungType.UNI:
                    orientierung.OrientierungX = 180f;
                    orientierung.OrientierungY = 0f;
                    orientierung.OrientierungZ = 0f;
                    break;
            }
            return orientierung;
        }

        //*****************************************************************************************************************
        //*****************************************************************************************************************
        public static OrientierungType ConvertXYZIntoOrienterung(float orientierungX, float orientierungY, float orientierungZ)
        {
            // UNI is the starting result and also what every branch below gives when no named
            // direction matches.
            OrientierungType orientierung = OrientierungType.UNI;

            // The factor is pi/180; multiplying by it turns the degree inputs into the radians
            // that Math.Cos and Math.Sin inside the rotation expect.
            double piToGrad = 0.01745329251994329500;
            // A new array is built on each call because the rotation writes its result into this
            // array in place.
            double[] vektorAusrichtung = { 0, 0, 1 };
            double[] winkelrichtung = { orientierungX * piToGrad, orientierungY * piToGrad, orientierungZ * piToGrad };
            double dblAzimuth, dblElevation;

            CalculateAzimuthAndElevation(out dblAzimuth, out dblElevation, vektorAusrichtung, winkelrichtung);

            double dblHalfPi = Math.PI / 2;

            // The vertical cases are tested before the horizontal ones because, when the vector is
            // close to the Z axis, its X and Y parts are rounding leftovers and the azimuth
            // carries no meaning. Trace for TOP (180, 0, 0): the X turn gives about (0, -1.2e-16,
            // -1), the elevation is about -pi/2, and the second test below matches.
            if (IsNearlyEqual(dblElevation, dblHalfPi))
            {
                orientierung = OrientierungType.BOT;
            }
            else if (IsNearlyEqual(dblElevation, -dblHalfPi))
            {
                orientierung = OrientierungType.TOP;
            }
            else if (IsNearlyEqual(dblElevation, 0))
            {
                if (IsNearlyEqual(dblAzimuth, 0))
                {
                    orientierung = OrientierungType.HXP;
                }
                else if (IsNearlyEqual(dblAzimuth, dblHalfPi))
                {
                    orientierung = OrientierungType.HYP;
                }
                else if (IsNearlyEqual(dblAzimuth, -dblHalfPi))
                {
                    orientierung = OrientierungType.HYN;
                }
                else if (IsNearlyEqual(Math.Abs(dblAzimuth), Math.PI))
                {
                    orientierung = OrientierungType.HXN;
                }
                else
                {
                    orientierung = OrientierungType.UNI;
                }
            }
            else
            {
                orientierung = OrientierungType.UNI;
            }
            return orientierung;
        }

        //*****************************************************************************************************************
        //***************************************************************************************************************** 
        private static bool IsNearlyEqual(double a, double b)
        {
            // Absolute tolerance in radians of 0.001, about 0.057 degrees, with a strict
            // comparison; it absorbs the rounding left by the sine and cosine of multiples of 90
            // degrees.
            return Math.Abs(a - b) < 0.001;
        }

        //*****************************************************************************************************************
        //*****************************************************************************************************************     
        private static void CalculateAzimuthAndElevation(out double azimuth, out double elevation, double[] vector, double[] orientation)
        {
            // Index names for the array slots; the calls below reorder them so that one rotation
            // routine can serve all three axes.
            int X = 0;
            int Y = 1;
            int Z = 2;

            // The rotations run in the fixed order X, then Y, then Z, each one acting on the
            // output of the one before it. Rotations do not commute, so changing this order
            // changes the result for angle triples that turn about more than one axis. Each call
            // names first the axis it keeps and then, in cyclic order, the two slots it mixes.
            RotateAroundXAxis(vector, orientation[X], X, Y, Z);
            RotateAroundXAxis(vector, orientation[Y], Y, Z, X);
            RotateAroundXAxis(vector, orientation[Z], Z, X, Y);

            // Length of the vector's projection onto the XY plane; it is never negative, so the
            // elevation from Atan2 stays within [-pi/2, pi/2].
            double groundDistance = Math.Sqrt(vector[X] * vector[X] + vector[Y] * vector[Y]);

            // A vector exactly on the Z axis gets azimuth 0 instead of whatever Atan2(0, 0) would
            // give. Near the axis the guard does not apply, and the caller ignores the azimuth
            // there anyway, because elevation is checked first.
            azimuth = (!(vector[Y] == 0.0 && vector[X] == 0.0)) ? Math.Atan2(vector[Y], vector[X]) : 0.0;
            // The elevation guard applies only to an all-zero vector; otherwise the elevation is
            // the angle above the XY plane, for example pi/2 for (0, 0, 1).
            elevation = (!(vector[Z] == 0.0 && groundDistance == 0.0)) ? Math.Atan2(vector[Z], groundDistance) : 0.0;
        }

        //*****************************************************************************************************************
        //***************************************************************************************************************** 
        private static void RotateAroundXAxis(double[] vector, double orientation, int X, int Y, int Z)
        {
            // Rotates the pair of components at indices Y and Z by an angle in radians around the
            // axis at index X, whose component is never touched. Example: an angle of pi/2 turns
            // (y, z) = (0, 1) into (-1, 0).
            double cosOrientation = Math.Cos(orientation);
            double sinOrientation = Math.Sin(orientation);

            // The old Y value is kept because vector[Y] is overwritten before the new vector[Z] is
            // computed from it.
            double vecY = vector[Y];
            vector[Y] = cosOrientation * vecY - sinOrientation * vector[Z];
            vector[Z] = sinOrientation * vecY + cosOrientation * vector[Z];
        }

        //*****************************************************************************************************************
        //***************************************************************************************************************** 
        public static string GetOrienterungString(OrientierungType type)
        {
            // Returns the bare enum member name, for example "HXP" or "UNI", with no translation
            // or formatting.
            return type.ToString();
        }
    }
}
