// Stand-in for imos.Data.Model.Connections.ConnectionSetCollection: the rows of table CONNECTIONSET.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnectionSetCollection : ImosCollection<IConnectionSet>
    {
        public ConnectionSetCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConnectionSet(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}
