// Stand-in for imos.Data.Model.Connections.ConnectionSitu: a record of table CONNECTIONSITU of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnectionSitu : ImosDataBase, IConnectionSitu
    {
        public ConnectionSitu(ISQLConnect sqlConnect) : base(sqlConnect, "CONNECTIONSITU", "NAME") { }

        public string Exclude { get => Get<string>("EXCLUDE"); set => Set("EXCLUDE", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Photo { get => Get<string>("PHOTO"); set => Set("PHOTO", value); }

        public bool PreferBiggestOverlay { get => Get<bool>("PREFERBIGGESTOVERLAY"); set => Set("PREFERBIGGESTOVERLAY", value); }

        public bool PreferParallel { get => Get<bool>("PREFERPARALLEL"); set => Set("PREFERPARALLEL", value); }

        public float Snapradi { get => Get<float>("SNAPRADI"); set => Set("SNAPRADI", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public string Text_Short { get => Get<string>("TEXT_SHORT"); set => Set("TEXT_SHORT", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new ConnectionSitu(sqlConnect).Delete(Where("NAME", name));
    }
}
