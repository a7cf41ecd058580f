// Stand-in for imos.Data.Model.Connections.ConnExtra: a record of table CONNEXTRA of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnExtra : ImosDataBase, IConnExtra
    {
        public ConnExtra(ISQLConnect sqlConnect) : base(sqlConnect, "CONNEXTRA", "NAME") { }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public string Connvalue { get => Get<string>("CONNVALUE"); set => Set("CONNVALUE", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }
    }
}
