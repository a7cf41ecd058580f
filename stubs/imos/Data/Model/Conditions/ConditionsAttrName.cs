// Stand-in for imos.Data.Model.Conditions.ConditionsAttrName: a record of table CONDITIONSATTRNAME of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Conditions
{
    public class ConditionsAttrName : ImosDataBase, IConditionsAttrName
    {
        public ConditionsAttrName(ISQLConnect sqlConnect) : base(sqlConnect, "CONDITIONSATTRNAME", "NAME") { }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public int Datatype { get => Get<int>("DATATYPE"); set => Set("DATATYPE", value); }

        public int MsgNum { get => Get<int>("MSGNUM"); set => Set("MSGNUM", value); }
    }
}
