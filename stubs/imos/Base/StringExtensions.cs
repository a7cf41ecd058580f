// Stand-in for the string helper of imos.Base that quotes a text for the log.
namespace imos.Base
{
    public static class StringExtensions
    {
        /// <summary>The text in double quotation marks; null gives null without marks.</summary>
        public static string ToStringWithQuotationMarks(this string text)
        {
            return text == null ? "null" : "\"" + text + "\"";
        }
    }
}
