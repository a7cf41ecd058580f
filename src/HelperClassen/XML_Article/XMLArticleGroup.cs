namespace HelperClassen.XML_Article
{
    /// <summary>
    /// A group of article parameters (tag GROUP): a folder whose entries are shown together, with the
    /// value type of its entries.
    /// </summary>
    public class XMLArticleGroup : XMLArticleFolderTree
    {
        public XMLArticleGroup()
        {
            Typ = PARAMETER_TYPE.PT_GROUP;
        }

        public string ValueType { get; set; }
    }
}
