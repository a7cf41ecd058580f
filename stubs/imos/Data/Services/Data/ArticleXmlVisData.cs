// Stand-in for imos.Data.Services.Data.ArticleXmlVisData: reads and deletes whether an element goes into the article XML (table ARTICLEXMLVIS).
using System.Collections.Generic;
using System.Linq;
using imos.Data.Model.ArticleXml;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class ArticleXmlVisData
    {
        private const string TableName = "ARTICLEXMLVIS";

        public IEnumerable<IArticleXmlVis> GetList(string name, string opt)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            return ImosTableStore.Table(TableName).Select(ImosDataBase.Where("NAME", name), ImosDataBase.Where("OPT", opt)).Select(row =>
            {
                var record = new ArticleXmlVis(sqlConnect);
                record.Fill(row);
                return (IArticleXmlVis)record;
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
