// Stand-in for imos.Data.Services.Data.Mem.Constraints.IArticleXmlAttrNamesDataMem: the article XML attribute names, held in memory.
using System.Collections.Generic;
using imos.Data.Model.ArticleXml;
using imos.Data.Services.Data;

namespace imos.Data.Services.Data.Mem.Constraints
{
    public interface IArticleXmlAttrNamesDataMem
    {
        /// <summary>The names of one kind of element and value.</summary>
        IEnumerable<IArticleXmlAttrNames> GetList(ArticleXmlElementsData.TYPE type, ArticleXmlElementsData.VALUE_TYPE valueType);
    }
}
