// Stand-in for imos.Data.Model.Basisdaten.VisugradCollection: the visualisation grades (table VISUGRAD: NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class VisugradCollection
    {
        public VisugradCollection(ISQLConnect sqlConnect)
        {
            SqlConnect = sqlConnect;
        }

        public ISQLConnect SqlConnect { get; }

        private static IEnumerable<string> Names => ImosTableStore.Table("VISUGRAD").Rows.Select(r => Convert.ToString(r["NAME"])).Distinct().OrderBy(n => n, StringComparer.Ordinal);

        /// <summary>The distinct names, sorted, as list entries (Name and Key the name, Index the position).</summary>
        public ObservableCollection<DataListElement> GetNameList()
        {
            return new ObservableCollection<DataListElement>(Names.Select((n, i) => new DataListElement { Name = n, Key = n, Index = i }));
        }

        /// <summary>The same list as GetNameList.</summary>
        public ObservableCollection<DataListElement> GetList() => GetNameList();
    }
}
