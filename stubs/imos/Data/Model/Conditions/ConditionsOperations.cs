// Stand-in for imos.Data.Model.Conditions.ConditionsOperations: a record of table CONDITIONSOPERATIONS of the host's database (key CONDITIONID, NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Conditions
{
    public class ConditionsOperations : ImosDataBase, IConditionsOperations
    {
        public ConditionsOperations(ISQLConnect sqlConnect) : base(sqlConnect, "CONDITIONSOPERATIONS", "CONDITIONID", "NAME") { }

        public int ConditionId { get => Get<int>("CONDITIONID"); set => Set("CONDITIONID", value); }
    }
}
