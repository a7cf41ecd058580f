// Stand-in for imos.Data.Model.Konstruktionsprinzipien.KpFolderCollection: the construction-principle folders (table KPFOLDER: NAME, TYPE).
using System;
using System.Linq;

namespace imos.Data.Model.Konstruktionsprinzipien
{
    public class KpFolderCollection
    {
        public KpFolderCollection(ISQLConnect sqlConnect)
        {
            SqlConnect = sqlConnect;
        }

        public ISQLConnect SqlConnect { get; }

        /// <summary>The TYPE of the folder of that name whose type is one of the given ones; -1 when there is none.</summary>
        public int GetTypeByName(string name, params int[] types)
        {
            var row = ImosTableStore.Table("KPFOLDER").Select(ImosDataBase.Where("NAME", name))
                .FirstOrDefault(r => types == null || types.Length == 0 || types.Contains(Convert.ToInt32(r["TYPE"])));
            return row == null ? -1 : Convert.ToInt32(row["TYPE"]);
        }
    }
}
