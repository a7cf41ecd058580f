// Stand-in for imos.Data.Model.Connections.ConnExtraAttr: a record of table CONNEXTRAATTR of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnExtraAttr : ImosDataBase, IConnExtraAttr
    {
        public ConnExtraAttr(ISQLConnect sqlConnect) : base(sqlConnect, "CONNEXTRAATTR", "NAME") { }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public int Datatype { get => Get<int>("DATATYPE"); set => Set("DATATYPE", value); }

        public int Msgnum { get => Get<int>("MSGNUM"); set => Set("MSGNUM", value); }
    }
}
