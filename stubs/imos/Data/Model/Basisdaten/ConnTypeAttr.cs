// Stand-in for imos.Data.Model.Basisdaten.ConnTypeAttr: a record of table CONNTYPEATTR of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class ConnTypeAttr : ImosDataBase, IConnTypeAttr
    {
        public ConnTypeAttr(ISQLConnect sqlConnect) : base(sqlConnect, "CONNTYPEATTR", "NAME") { }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public string Connvalue { get => Get<string>("CONNVALUE"); set => Set("CONNVALUE", value); }

        public bool Hidden { get => Get<bool>("HIDDEN"); set => Set("HIDDEN", value); }

        public string InOrder { get => Get<string>("INORDER"); set => Set("INORDER", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string SortDirection { get => Get<string>("SORTDIRECTION"); set => Set("SORTDIRECTION", value); }

        public float SortPrio { get => Get<float>("SORTPRIO"); set => Set("SORTPRIO", value); }
    }
}
