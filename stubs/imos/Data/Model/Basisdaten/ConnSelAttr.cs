// Stand-in for imos.Data.Model.Basisdaten.ConnSelAttr: a record of table CONNSELATTR of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class ConnSelAttr : ImosDataBase, IConnSelAttr
    {
        public ConnSelAttr(ISQLConnect sqlConnect) : base(sqlConnect, "CONNSELATTR", "NAME") { }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public bool CalcFlag { get => Get<bool>("CALCFLAG"); set => Set("CALCFLAG", value); }

        public string Connvalue { get => Get<string>("CONNVALUE"); set => Set("CONNVALUE", value); }

        public string InOrder { get => Get<string>("INORDER"); set => Set("INORDER", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }
    }
}
