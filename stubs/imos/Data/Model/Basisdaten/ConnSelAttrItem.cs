// Stand-in for imos.Data.Model.Basisdaten.ConnSelAttrItem: a record of table CONNSELATTRITEM of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class ConnSelAttrItem : ConnSelAttr, IConnSelAttrItem
    {
        public ConnSelAttrItem(ISQLConnect sqlConnect) : base(sqlConnect) { }

        public string Separator { get => Get<string>("SEPARATOR"); set => Set("SEPARATOR", value); }
    }
}
