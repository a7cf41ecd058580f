// Stand-in for imos.Data.Services.Data.ArticleXmlItemVisData: reads whether a variable's item goes into the article XML (table ARTICLEXMLITEMVIS).
using System.Collections.Generic;
using System.Linq;
using imos.Data.Model.ArticleXml;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class ArticleXmlItemVisData
    {
        public IEnumerable<IArticleXmlItemVis> GetList(int vTyp, string name)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            return ImosTableStore.Table("ARTICLEXMLITEMVIS").Select(ImosDataBase.Where("VTYP", vTyp), ImosDataBase.Where("NAME", name)).Select(row =>
            {
                var record = new ArticleXmlItemVis(sqlConnect);
                record.Fill(row);
                return (IArticleXmlItemVis)record;
            }).ToList();
        }
    }
}
