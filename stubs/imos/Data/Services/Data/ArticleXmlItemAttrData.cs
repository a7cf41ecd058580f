// Stand-in for imos.Data.Services.Data.ArticleXmlItemAttrData: reads and deletes the article XML attribute values of a variable's item (table ARTICLEXMLITEMATTR).
using System.Collections.Generic;
using System.Linq;
using imos.Data.Model.ArticleXml;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class ArticleXmlItemAttrData
    {
        private const string TableName = "ARTICLEXMLITEMATTR";

        public IEnumerable<IArticleXmlItemAttr> GetList(int vTyp, string name)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            return ImosTableStore.Table(TableName).Select(ImosDataBase.Where("VTYP", vTyp), ImosDataBase.Where("NAME", name)).Select(row =>
            {
                var record = new ArticleXmlItemAttr(sqlConnect);
                record.Fill(row);
                return (IArticleXmlItemAttr)record;
            }).ToList();
        }

        public int Delete(int vTyp, string name)
        {
            return ImosTableStore.Table(TableName).Delete(ImosDataBase.Where("VTYP", vTyp), ImosDataBase.Where("NAME", name));
        }
    }
}
