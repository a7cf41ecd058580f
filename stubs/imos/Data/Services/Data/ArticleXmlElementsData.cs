// Stand-in for imos.Data.Services.Data.ArticleXmlElementsData: the kinds of element and of value that the article XML attribute names belong to (columns TYPE and VALUETYPE of ARTICLEXMLATTRNAMES).
namespace imos.Data.Services.Data
{
    public class ArticleXmlElementsData
    {
        public enum TYPE
        {
            TYP,
            TML_XML_TID,
        }

        public enum VALUE_TYPE
        {
            OPT,
            TXT,
        }
    }
}
