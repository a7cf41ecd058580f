// Stand-in for imos.Data.Services.Data.Mem.ArticleXmlAttrNamesDataMem: the article XML attribute names, held in memory.
using System.Collections.Generic;
using imos.Data.Model.ArticleXml;
using imos.Data.Services.Data.Mem.Constraints;

namespace imos.Data.Services.Data.Mem
{
    public class ArticleXmlAttrNamesDataMem : IArticleXmlAttrNamesDataMem
    {
        private readonly Dictionary<string, IEnumerable<IArticleXmlAttrNames>> _lists = new Dictionary<string, IEnumerable<IArticleXmlAttrNames>>();

        /// <summary>Read once per kind of element and value, then kept.</summary>
        public IEnumerable<IArticleXmlAttrNames> GetList(ArticleXmlElementsData.TYPE type, ArticleXmlElementsData.VALUE_TYPE valueType)
        {
            string key = type + "/" + valueType;
            if (!_lists.TryGetValue(key, out IEnumerable<IArticleXmlAttrNames> list))
            {
                list = ArticleXmlAttrNamesData.Read(ImosDataBase.Where("TYPE", (int)type), ImosDataBase.Where("VALUETYPE", (int)valueType));
                _lists[key] = list;
            }
            return list;
        }
    }
}
