/*
 * Holds five reference-point settings from left to right and gives them value semantics: copying
 * through This, ordering through CompareTo, and equality and hashing built on that ordering.
 * Increase steps a single setting through a fixed cycle.
 */
using System;
using System.Windows;
using WPFFramework;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public class RefPointsData : IComparable<RefPointsData>
    {
        /// <summary>
        /// Both ends default to Outside and the three inner points to Center.
        /// </summary>
        public RefPointsData()
        {
            this.Left = RefEnum.Outside;
            this.CenterLeft = RefEnum.Center;
            this.Center = RefEnum.Center; 
            this.CenterRight = RefEnum.Center;
            this.Right = RefEnum.Outside;
        }
        public RefPointsData(RefPointsData value)
        {
            This = value;
        }

        public RefEnum Left { get; set; }
        public RefEnum CenterLeft { get; set; }
        public RefEnum Center { get; set; }
        public RefEnum CenterRight { get; set; }
        public RefEnum Right { get; set; }

        /// <summary>
        /// This is write-only: assigning to it copies all five settings from the given object
        /// rather than sharing that object.
        /// </summary>
        public RefPointsData This {
            set {
                Left = value.Left;
                CenterLeft = value.CenterLeft;
                Center = value.Center;
                CenterRight = value.CenterRight;
                Right = value.Right;
            }
        }

        /// <summary>
        /// Cycles Center to Outside, Outside to Inside, and Inside back to Center; any other value
        /// also maps to Center.
        /// </summary>
        public static RefEnum Increase(RefEnum value)
        {
            if (value == RefEnum.Center)
                return RefEnum.Outside;
            if (value == RefEnum.Outside)
                return RefEnum.Inside;
            return RefEnum.Center;
        }

        #region IComparable<RefPointsData> Members

        /// <summary>
        /// Compares point by point from Left to Right and returns the sign of the first difference.
        /// For example, if Left matches and CenterLeft differs, CenterLeft alone decides and the
        /// later points are never looked at. If all five match, the result is 0.
        /// </summary>
        public int CompareTo(RefPointsData other)
        {
            int ret = 0;

            if (Compare(ref ret, Left, other.Left))
                if (Compare(ref ret, CenterLeft, other.CenterLeft))
                    if (Compare(ref ret, Center, other.Center))
                        if (Compare(ref ret, CenterRight, other.CenterRight))
                            if (Compare(ref ret, Right, other.Right)) { }

            return ret;
        }

        #endregion

        public override bool Equals(object obj)
        {
            // Null or an object of any other type gives false.
            return obj is RefPointsData && CompareTo((RefPointsData)obj) == 0;
        }
        public override int GetHashCode()
        {
            // XOR of the five hashes gives equal objects the same hash, which Equals relies on.
            return Left.GetHashCode() ^ CenterLeft.GetHashCode() ^ Center.GetHashCode() ^ CenterRight.GetHashCode() ^ Right.GetHashCode();
        }
        public static bool operator ==(RefPointsData ob1, RefPointsData ob2)
        {
            // The same reference, including both null, counts as equal, and exactly one null
            // counts as unequal, so CompareTo is never reached with null here.
            return (object)ob1 == (object)ob2 || (object)ob1 != null && (object)ob2 != null && ob1.CompareTo(ob2) == 0;
        }
        public static bool operator !=(RefPointsData ob1, RefPointsData ob2)
        {
            return !(ob1 == ob2);
        }


        /// <summary>
        /// Sets ret to -1, 0 or 1 and returns true when the two values are equal, so that CompareTo
        /// goes on to the next point only then.
        /// </summary>
        private bool Compare(ref int ret, RefEnum v1, RefEnum v2)
        {
            if (v1 < v2)
                ret = -1;
            else if (v1 > v2)
                ret = 1;
            else
                ret = 0;

            return ret == 0;
        }
    }
}
