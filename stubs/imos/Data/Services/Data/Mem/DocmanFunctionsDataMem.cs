// Stand-in for imos.Data.Services.Data.Mem.DocmanFunctionsDataMem: the document-manager functions per object level (table DOCMANFUNCTIONS).
using System.Collections.Generic;
using System.Linq;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;

namespace imos.Data.Services.Data.Mem
{
    public class DocmanFunctionsDataMem
    {
        public IEnumerable<IDocmanFunctions> GetListByObjectLevel(int objectLevel)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            return ImosTableStore.Table("DOCMANFUNCTIONS").Select(ImosDataBase.Where("OBJECTLEVEL", objectLevel)).Select(row =>
            {
                var record = new DocmanFunctions(sqlConnect);
                record.Fill(row);
                return (IDocmanFunctions)record;
            }).ToList();
        }
    }
}
