// Stand-in for imos.Data.Model.Basisdaten.ConnSelAttrItem: a record of table CONNSELATTRITEM of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class ConnSelAttrItem : ImosDataBase, IConnSelAttrItem
    {
        public ConnSelAttrItem(ISQLConnect sqlConnect) : base(sqlConnect, "CONNSELATTRITEM", "NAME") { }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public string Connvalue { get => Get<string>("CONNVALUE"); set => Set("CONNVALUE", value); }

        public string InOrder { get => Get<string>("INORDER"); set => Set("INORDER", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Separator { get => Get<string>("SEPARATOR"); set => Set("SEPARATOR", value); }
    }
}
