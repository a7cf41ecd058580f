// Stand-in for imos.Data.Model.Connections.Connections: a record of table CONNECTIONS of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class Connections : ImosDataBase, IConnections
    {
        public Connections(ISQLConnect sqlConnect) : base(sqlConnect, "CONNECTIONS", "NAME") { }

        public int Compatbits { get => Get<int>("COMPATBITS"); set => Set("COMPATBITS", value); }

        public int Connum { get => Get<int>("CONNUM"); set => Set("CONNUM", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }
    }
}
