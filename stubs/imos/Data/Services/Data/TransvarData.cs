// Stand-in for imos.Data.Services.Data.TransvarData: access to the values of the value sets (table TRANSVAR).
using System.Collections.Generic;
using System.Linq;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class TransvarData
    {
        private static ImosTable Table => ImosTableStore.Table("TRANSVAR");

        /// <summary>The values of the variable <paramref name="varName"/> in every value set.</summary>
        public List<Transvar> GetTransvarListForVar(string varName)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            return new TransvarCollection(sqlConnect).GetimosDataCollection(new WhereTemplate { ID = "FUER_VAR", Value = varName }).Cast<Transvar>().ToList();
        }

        /// <summary>Deletes the values of the variable <paramref name="varName"/>; the number deleted.</summary>
        public int DeleteForVar(string varName)
        {
            return Table.Delete(new WhereTemplate { ID = "FUER_VAR", Value = varName });
        }

        /// <summary>
        /// Deletes the values given by pairs: codes[i] is the value set, typs[i] the variable. The
        /// host sends them in statements of at most <paramref name="maxParameters"/> parameters; the
        /// number deleted.
        /// </summary>
        public int DeleteBig(List<string> codes, List<string> typs, int maxParameters)
        {
            int deleted = 0;
            for (int i = 0; i < codes.Count && i < typs.Count; i++)
                deleted += Table.Delete(new WhereTemplate { ID = "CODEWERT", Value = codes[i] }, new WhereTemplate { ID = "FUER_VAR", Value = typs[i] });
            return deleted;
        }
    }
}
