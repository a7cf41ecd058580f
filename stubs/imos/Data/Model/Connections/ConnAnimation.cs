// Stand-in for imos.Data.Model.Connections.ConnAnimation: a record of table CONNANIMATION of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnAnimation : ImosDataBase, IConnAnimation
    {
        public ConnAnimation(ISQLConnect sqlConnect) : base(sqlConnect, "CONNANIMATION", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }
    }
}
