// Stand-in for imos.Data.Model.Connections.ConnGroups: a record of table CONNGROUPS of the host's database (key NAME, LFDNR).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnGroups : ImosDataBase, IConnGroups
    {
        public ConnGroups(ISQLConnect sqlConnect) : base(sqlConnect, "CONNGROUPS", "NAME", "LFDNR") { }

        public string Conngroup { get => Get<string>("CONNGROUP"); set => Set("CONNGROUP", value); }

        public int Lfdnr { get => Get<int>("LFDNR"); set => Set("LFDNR", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Partno { get => Get<int>("PARTNO"); set => Set("PARTNO", value); }
    }
}
