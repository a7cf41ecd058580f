// Stand-in for imosLibrary.imos.Base.StringParser: parses numbers the same way in every culture.
using System.Globalization;

namespace imosLibrary.imos.Base
{
    public static class StringParser
    {
        public static bool TryParseInvariantCulture(string text, out int value)
        {
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>With acceptComma a comma counts as the decimal point too.</summary>
        public static bool TryParseInvariantCulture(string text, out double value, bool acceptComma)
        {
            if (acceptComma && text != null)
            {
                text = text.Replace(',', '.');
            }
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
