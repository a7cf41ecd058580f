// Stand-in for imos.Data.Model.Conditions.ConditionsAttrVisibility: a record of table CONDITIONSATTRVISIBILITY of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Conditions
{
    public class ConditionsAttrVisibility : ImosDataBase, IConditionsAttrVisibility
    {
        public ConditionsAttrVisibility(ISQLConnect sqlConnect) : base(sqlConnect, "CONDITIONSATTRVISIBILITY", "NAME") { }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public string DefaultDatatype { get => Get<string>("DEFAULTDATATYPE"); set => Set("DEFAULTDATATYPE", value); }

        public string DefaultValue { get => Get<string>("DEFAULTVALUE"); set => Set("DEFAULTVALUE", value); }
    }
}
