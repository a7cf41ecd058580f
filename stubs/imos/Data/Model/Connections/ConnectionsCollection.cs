// Stand-in for imos.Data.Model.Connections.ConnectionsCollection: the rows of table CONNECTIONS.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnectionsCollection : ImosCollection<IConnections>
    {
        public ConnectionsCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Connections(c)) { }

        public ObservableCollection<IConnections> GetimosDataCollection(string name) => GetimosDataCollection(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name) => new ConnectionsCollection(sqlConnect).DeleteAll(Where("NAME", name));
    }
}
