// Stand-in for imos.Data.Model.Konstruktionsprinzipien.PullheightPrim: a pull height principle (table PULLHEIGHTPRIM).
using System;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Konstruktionsprinzipien
{
    public class PullheightPrim : ImosDataBase, IPullheightPrim
    {
        public PullheightPrim(ISQLConnect sqlConnect) : base(sqlConnect, "PULLHEIGHTPRIM", "NAME") { }

        /// <summary>True when a principle of that name is stored.</summary>
        public static bool Exists(ISQLConnect sqlConnect, string name)
        {
            return ImosTableStore.Table("PULLHEIGHTPRIM").Select(Where("NAME", name)).Count > 0;
        }

        /// <summary>The distinct principle names, sorted, as list entries.</summary>
        public static ObservableCollection<DataListElement> GetPullHeightNameList(ISQLConnect sqlConnect)
        {
            return new ObservableCollection<DataListElement>(ImosTableStore.Table("PULLHEIGHTPRIM").Rows.Select(r => Convert.ToString(r["NAME"]))
                .Distinct().OrderBy(n => n, StringComparer.Ordinal).Select((n, i) => new DataListElement { Name = n, Key = n, Index = i }));
        }
    }
}
