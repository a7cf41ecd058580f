// Stand-in for imos.Data.Model.Connections.ConnectionsAttr: a record of table CONNECTIONSATTR of the host's database (key NAME, CONNUM, ATTRIBUTE).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnectionsAttr : ImosDataBase, IConnectionsAttr
    {
        public ConnectionsAttr(ISQLConnect sqlConnect) : base(sqlConnect, "CONNECTIONSATTR", "NAME", "CONNUM", "ATTRIBUTE") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Connum { get => Get<int>("CONNUM"); set => Set("CONNUM", value); }
    }
}
