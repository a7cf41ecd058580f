using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace HelperClassen
{
    /// <summary>
    /// Text helpers of the article XML and its logic rules.
    /// </summary>
    public static class XMLStringExtensions
    {
        /// <summary>
        /// Entfernt die hohen Kommas links und rechts: "FIELD(A).VALUE" gives FIELD(A).VALUE.
        /// </summary>
        public static string HochKommasLoeschen(this string strText)
        {
            string strResult = (strText ?? string.Empty).Trim();
            if (strResult.StartsWith("\""))
                strResult = strResult.Substring(1);
            if (strResult.EndsWith("\""))
                strResult = strResult.Substring(0, strResult.Length - 1);
            return strResult;
        }

        /// <summary>
        /// Gibt den Text in der ersten Klammer ab iStart, bis zur passenden schließenden Klammer:
        /// "CALC(FIELD(A).VALUE+1)" gives FIELD(A).VALUE+1. bTrim removes the blanks around it.
        /// Without a bracket the result is empty.
        /// </summary>
        public static string GibTextInDerKlammern(this string strText, int iStart, bool bTrim)
        {
            int iOpen = strText == null || iStart < 0 || iStart >= strText.Length ? -1 : strText.IndexOf('(', iStart);
            if (iOpen < 0)
                return string.Empty;
            int iDepth = 0;
            int iClose = iOpen;
            for (; iClose < strText.Length; iClose++)
            {
                if (strText[iClose] == '(')
                    iDepth++;
                else if (strText[iClose] == ')' && --iDepth == 0)
                    break;
            }
            string strResult = strText.Substring(iOpen + 1, iClose - iOpen - 1);
            return bTrim ? strResult.Trim() : strResult;
        }

        /// <summary>
        /// Replaces the XML escapes (&amp;amp; &amp;lt; &amp;#228; ...) by their characters.
        /// </summary>
        public static string XML2ASCII(this string strText)
        {
            return WebUtility.HtmlDecode(strText ?? string.Empty);
        }

        public static bool HasNodeChilds(this IEnumerable<XNode> nodes)
        {
            return nodes != null && nodes.Any();
        }
    }
}
