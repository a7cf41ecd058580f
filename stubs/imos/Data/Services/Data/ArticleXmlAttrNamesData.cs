// Stand-in for imos.Data.Services.Data.ArticleXmlAttrNamesData: reads the article XML attribute names (table ARTICLEXMLATTRNAMES).
using System.Collections.Generic;
using System.Linq;
using imos.Data.Model.ArticleXml;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class ArticleXmlAttrNamesData
    {
        /// <summary>The names of one kind of element, in table order.</summary>
        public IEnumerable<IArticleXmlAttrNames> GetList(ArticleXmlElementsData.TYPE type)
        {
            return Read(ImosDataBase.Where("TYPE", (int)type));
        }

        internal static List<IArticleXmlAttrNames> Read(params WhereTemplate[] where)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            return ImosTableStore.Table("ARTICLEXMLATTRNAMES").Select(where).Select(row =>
            {
                var record = new ArticleXmlAttrNames(sqlConnect);
                record.Fill(row);
                return (IArticleXmlAttrNames)record;
            }).ToList();
        }
    }
}
