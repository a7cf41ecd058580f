using System;
using System.Collections;
using System.Collections.Generic;
using ElementManagerControl.Services;
using imos.Data.Model.Basisdaten;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Orders favourite list elements by their translated category first, then puts group elements
    /// before plain ones, then sorts by name.
    /// </summary>
    public class DataSorter : IComparer
    {
        private EnumLocalizer _el;
        public EnumLocalizer El
        {
            get { return _el ?? (_el = new EnumLocalizer()); }
        }

        #region IComparer Members

        /// <summary>
        /// Compares two objects and returns a value indicating whether one is less than,
        /// equal to, or greater than the other.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns>
        /// Less than zero if x is less than y, zero if x is equal to y, or
        /// greater than zero if x is greater than y.
        /// </returns>
        /// <remarks>
        /// <para>
        /// Compares two objects and returns a value indicating whether one is less than,
        /// equal to, or greater than the other.
        /// </para>
        /// </remarks>
        public int Compare(Object _x, Object _y)
        {
            // Both arguments must be DataListElement instances; anything else becomes null and
            // throws below.
            imos.Data.Model.Basisdaten.DataListElement x = _x as imos.Data.Model.Basisdaten.DataListElement;
            imos.Data.Model.Basisdaten.DataListElement y = _y as imos.Data.Model.Basisdaten.DataListElement;

            // Elements without Data get an empty category, so they sort ahead of every translated
            // one.
            string kx = (x.Data == null ? "" : El.Translate((EnumShare.FavoriteListType)x.Data));
            string ky = (y.Data == null ? "" : El.Translate((EnumShare.FavoriteListType)y.Data));

            // Uses culture-sensitive string comparison, so the order of categories can differ
            // between UI languages.
            int key = kx.CompareTo(ky);
            if (key != 0)
            {
                return key;
            }

            DataListGroupElement gx = x as DataListGroupElement;
            DataListGroupElement gy = y as DataListGroupElement;
            // Groups come before plain items in the same category so that each header sorts ahead
            // of its entries.
            if (gx != null && gy != null)
            {
                return x.Name.CompareTo(y.Name);
            }
            else if (gx != null)
            {
                return -1;
            }
            else if (gy != null)
            {
                return 1;
            }

            return x.Name.CompareTo(y.Name);
        }

        #endregion
    }
}
