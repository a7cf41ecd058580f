// Stand-in for imos.Data.Model.Basisdaten.IdentAttrValue: a record of table IDENTATTRVALUE of the host's database (key NAME, ATTRIBUTE).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class IdentAttrValue : ImosDataBase, IIdentAttrValue
    {
        public IdentAttrValue(ISQLConnect sqlConnect) : base(sqlConnect, "IDENTATTRVALUE", "NAME", "ATTRIBUTE") { }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Value { get => Get<string>("VALUE"); set => Set("VALUE", value); }

        public static int Delete(ISQLConnect sqlConnect, string name) => new IdentAttrValue(sqlConnect).Delete(Where("NAME", name));
    }
}
