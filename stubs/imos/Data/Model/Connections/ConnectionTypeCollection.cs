// Stand-in for imos.Data.Model.Connections.ConnectionTypeCollection: the rows of table CONNECTIONTYPE.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnectionTypeCollection : ImosCollection<IConnectionType>
    {
        public ConnectionTypeCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConnectionType(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}
