// Stand-in for imos.Data.Model.Connections.ConnectionType: a record of table CONNECTIONTYPE of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnectionType : ImosDataBase, IConnectionType
    {
        public ConnectionType(ISQLConnect sqlConnect) : base(sqlConnect, "CONNECTIONTYPE", "NAME") { }

        public bool CalcFlag { get => Get<bool>("CALCFLAG"); set => Set("CALCFLAG", value); }

        public int Funcelem { get => Get<int>("FUNCELEM"); set => Set("FUNCELEM", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public string Text_Short { get => Get<string>("TEXT_SHORT"); set => Set("TEXT_SHORT", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new ConnectionType(sqlConnect).Delete(Where("NAME", name));
    }
}
