// Stand-in for imos.Data.Model.Connections.ConnKeyframes: a record of table CONNKEYFRAMES of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnKeyframes : ImosDataBase, IConnKeyframes
    {
        public ConnKeyframes(ISQLConnect sqlConnect) : base(sqlConnect, "CONNKEYFRAMES", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }
    }
}
