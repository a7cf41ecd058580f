// Stand-in for imos.Base.StringParser: parses numbers with '.' as decimal point whatever the user's culture.
using System.Globalization;

namespace imos.Base
{
    public static class StringParser
    {
        public static bool TryParseInvariantCulture(string text, out int value)
        {
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>With <paramref name="commaAsDecimalPoint"/> a ',' counts as '.' too.</summary>
        public static bool TryParseInvariantCulture(string text, out double value, bool commaAsDecimalPoint)
        {
            if (commaAsDecimalPoint && text != null)
                text = text.Replace(',', '.');
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
