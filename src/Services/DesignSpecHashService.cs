/*
 * Turns a string-to-string dictionary into one canonical text and hashes it with the Md5Service
 * created in the constructor. GetHash serializes first and then hashes, so dictionaries holding
 * the same pairs give the same hash whatever their insertion order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using imos.Base;

namespace ElementManagerControl.Services
{
    /// <summary>
    /// Der DesignSpecHashService sorgt für die Serailisierung bzw. Vergleich der Flaggen
    /// </summary>
    public class DesignSpecHashService
    {
        private readonly Md5Service _md5Service;

        //--CONSTRUCTORS-------------------------------------------
        /// <summary>
        /// Initialisiert normale Instanz vom <see cref="DesignSpecHashService"/>.
        /// </summary>
        public DesignSpecHashService()
        {
            this._md5Service = new Md5Service();
        }
        //---------------------------------------------------------

        public string SerializeSpec(System.Collections.Generic.Dictionary<string, string> spec)
        {
            // Each pair becomes "key=value|", so {b:2, a:1} yields "b=2|" and "a=1|".
            var listToSort = spec.Select(p => p.Key + "=" + p.Value + "|").ToList();
            // Sorting the whole entry strings makes the result independent of dictionary
            // enumeration order, e.g. "a=1|" before "b=2|".
            listToSort.Sort();

            // No separator is needed because every entry already ends in '|', giving "a=1|b=2|";
            // an empty dictionary gives an empty string.
            var specString = string.Join("", listToSort);
            return specString;
        }

        public string GetHash(System.Collections.Generic.Dictionary<string, string> spec)
        {
            string specString = this.SerializeSpec(spec);

            return this._md5Service.GetHash(specString);
        }
    }
}
