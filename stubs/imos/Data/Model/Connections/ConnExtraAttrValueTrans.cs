// Stand-in for imos.Data.Model.Connections.ConnExtraAttrValueTrans: a record of table CONNEXTRAATTRVALUETRANS of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnExtraAttrValueTrans : ImosDataBase, IConnExtraAttrValueTrans
    {
        public ConnExtraAttrValueTrans(ISQLConnect sqlConnect) : base(sqlConnect, "CONNEXTRAATTRVALUETRANS", "NAME") { }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public string Connvalue { get => Get<string>("CONNVALUE"); set => Set("CONNVALUE", value); }

        public int Msgnum { get => Get<int>("MSGNUM"); set => Set("MSGNUM", value); }
    }
}
