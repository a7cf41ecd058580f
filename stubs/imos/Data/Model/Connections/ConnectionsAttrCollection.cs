// Stand-in for imos.Data.Model.Connections.ConnectionsAttrCollection: the rows of table CONNECTIONSATTR.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnectionsAttrCollection : ImosCollection<IConnectionsAttr>
    {
        public ConnectionsAttrCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConnectionsAttr(c)) { }

        public ObservableCollection<IConnectionsAttr> GetimosDataCollection(string name, int connum) => GetimosDataCollection(Where("NAME", name), Where("CONNUM", connum));

        public static int Delete(ISQLConnect sqlConnect, string name) => new ConnectionsAttrCollection(sqlConnect).DeleteAll(Where("NAME", name));
    }
}
