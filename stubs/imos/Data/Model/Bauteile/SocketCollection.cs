// Stand-in for imos.Data.Model.Bauteile.SocketCollection: the sockets (table SOCKET: NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Bauteile
{
    public class SocketCollection
    {
        public SocketCollection(ISQLConnect sqlConnect)
        {
            SqlConnect = sqlConnect;
        }

        public ISQLConnect SqlConnect { get; }

        private static IEnumerable<string> Names => ImosTableStore.Table("SOCKET").Rows.Select(r => Convert.ToString(r["NAME"])).Distinct().OrderBy(n => n, StringComparer.Ordinal);

        /// <summary>True when a row of that name is stored.</summary>
        public bool Exists(string name) => Names.Contains(name);

        /// <summary>The distinct names, sorted, as list entries (Name and Key the name, Index the position).</summary>
        public ObservableCollection<DataListElement> GetNameList()
        {
            return new ObservableCollection<DataListElement>(Names.Select((n, i) => new DataListElement { Name = n, Key = n, Index = i }));
        }
    }
}
