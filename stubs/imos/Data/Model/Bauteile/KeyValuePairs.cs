// Stand-in for imos.Data.Model.Bauteile.KeyValuePairs: a record of table KEYVALUEPAIRS of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Bauteile
{
    public class KeyValuePairs : ImosDataBase, IKeyValuePairs
    {
        public KeyValuePairs(ISQLConnect sqlConnect) : base(sqlConnect, "KEYVALUEPAIRS", "NAME") { }

        public string XKey { get => Get<string>("XKEY"); set => Set("XKEY", value); }

        public string XValue { get => Get<string>("XVALUE"); set => Set("XVALUE", value); }
    }
}
