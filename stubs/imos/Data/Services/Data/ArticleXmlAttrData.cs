// Stand-in for imos.Data.Services.Data.ArticleXmlAttrData: reads and deletes the article XML attribute values of an element (table ARTICLEXMLATTR).
using System.Collections.Generic;
using System.Linq;
using imos.Data.Model.ArticleXml;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class ArticleXmlAttrData
    {
        private const string TableName = "ARTICLEXMLATTR";

        public IEnumerable<IArticleXmlAttr> GetList(string name, string opt)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            return ImosTableStore.Table(TableName).Select(ImosDataBase.Where("NAME", name), ImosDataBase.Where("OPT", opt)).Select(row =>
            {
                var record = new ArticleXmlAttr(sqlConnect);
                record.Fill(row);
                return (IArticleXmlAttr)record;
            }).ToList();
        }

        public int Delete(string name, string opt)
        {
            return ImosTableStore.Table(TableName).Delete(ImosDataBase.Where("NAME", name), ImosDataBase.Where("OPT", opt));
        }

        /// <summary>Deletes the rows of the element; with allOpts those of every option, else those without one.</summary>
        public int Delete(string name, bool allOpts)
        {
            return allOpts ? ImosTableStore.Table(TableName).Delete(ImosDataBase.Where("NAME", name)) : Delete(name, string.Empty);
        }
    }
}
