// Stand-in for imos.Data.Model.Conditions.ConditionsComparisons: a record of table CONDITIONSCOMPARISONS of the host's database (key CONDITIONID, NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Conditions
{
    public class ConditionsComparisons : ImosDataBase, IConditionsComparisons
    {
        public ConditionsComparisons(ISQLConnect sqlConnect) : base(sqlConnect, "CONDITIONSCOMPARISONS", "CONDITIONID", "NAME") { }

        public int ConditionId { get => Get<int>("CONDITIONID"); set => Set("CONDITIONID", value); }
    }
}
