// Stand-in for imos.Data.Model.Connections.ConnectionSituCollection: the rows of table CONNECTIONSITU.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnectionSituCollection : ImosCollection<IConnectionSitu>
    {
        public ConnectionSituCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConnectionSitu(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}
