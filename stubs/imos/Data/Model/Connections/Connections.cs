// Stand-in for imos.Data.Model.Connections.Connections: a record of table CONNECTIONS of the host's database (key NAME, CONNUM).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class Connections : ImosDataBase, IConnections
    {
        public Connections(ISQLConnect sqlConnect) : base(sqlConnect, "CONNECTIONS", "NAME", "CONNUM") { }

        public int Compatbits { get => Get<int>("COMPATBITS"); set => Set("COMPATBITS", value); }

        public int Connum { get => Get<int>("CONNUM"); set => Set("CONNUM", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        /// <summary>How the connection is found: 1 connection scan, 4 direct choice, 8 groove inheritance, 16 tongue and groove.</summary>
        public int Conntype { get => Get<int>("CONNTYPE"); set => Set("CONNTYPE", value); }

        /// <summary>The connector, connection type or groove inheritance used.</summary>
        public string Connection { get => Get<string>("CONNECTION"); set => Set("CONNECTION", value); }

        public int Reldiv1 { get => Get<int>("RELDIV1"); set => Set("RELDIV1", value); }

        public int Reldiv2 { get => Get<int>("RELDIV2"); set => Set("RELDIV2", value); }

        public int Relthick { get => Get<int>("RELTHICK"); set => Set("RELTHICK", value); }

        public string Lindiv2 { get => Get<string>("LINDIV2"); set => Set("LINDIV2", value); }
    }
}
