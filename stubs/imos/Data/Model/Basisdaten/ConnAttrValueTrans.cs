// Stand-in for imos.Data.Model.Basisdaten.ConnAttrValueTrans: a record of table CONNATTRVALUETRANS of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class ConnAttrValueTrans : ImosDataBase, IConnAttrValueTrans
    {
        public ConnAttrValueTrans(ISQLConnect sqlConnect) : base(sqlConnect, "CONNATTRVALUETRANS", "NAME") { }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public string Connvalue { get => Get<string>("CONNVALUE"); set => Set("CONNVALUE", value); }

        public int Msgnum { get => Get<int>("MSGNUM"); set => Set("MSGNUM", value); }
    }
}
