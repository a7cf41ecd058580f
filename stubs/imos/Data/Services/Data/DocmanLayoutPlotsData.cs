// Stand-in for imos.Data.Services.Data.DocmanLayoutPlotsData: reads the page setups (plots) of a document-manager layout (table DOCMANLAYOUTPLOTS).
using System.Collections.Generic;
using System.Linq;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class DocmanLayoutPlotsData
    {
        public IEnumerable<IDocmanLayoutPlots> GetList(string name, int lNum)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            return ImosTableStore.Table("DOCMANLAYOUTPLOTS").Select(ImosDataBase.Where("NAME", name), ImosDataBase.Where("LNUM", lNum)).Select(row =>
            {
                var record = new DocmanLayoutPlots(sqlConnect);
                record.Fill(row);
                return (IDocmanLayoutPlots)record;
            }).ToList();
        }
    }
}
