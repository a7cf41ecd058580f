// Stand-in for imos.Data.Model.Basisdaten.IdentAttrName: a record of table IDENTATTRNAME of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class IdentAttrName : ImosDataBase, IIdentAttrName
    {
        public IdentAttrName(ISQLConnect sqlConnect) : base(sqlConnect, "IDENTATTRNAME", "NAME") { }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }
    }
}
