// Stand-in for imos.Data.Model.Connections.ConnectionsAttr: a record of table CONNECTIONSATTR of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnectionsAttr : ImosDataBase, IConnectionsAttr
    {
        public ConnectionsAttr(ISQLConnect sqlConnect) : base(sqlConnect, "CONNECTIONSATTR", "NAME") { }
    }
}
