// Stand-in for imos.Data.Model.Conditions.ConditionsComparisonsCollection: the rows of table CONDITIONSCOMPARISONS.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Conditions
{
    public class ConditionsComparisonsCollection : ImosCollection<IConditionsComparisons>
    {
        public ConditionsComparisonsCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConditionsComparisons(c)) { }

        /// <summary>The rows of the conditions listed in <paramref name="conditionIds"/> ("3,7,12").</summary>
        public ConditionsComparisonsCollection(ISQLConnect sqlConnect, string conditionIds) : base(sqlConnect, c => new ConditionsComparisons(c), new WhereTemplate { ID = "CONDITIONID", Value = (conditionIds ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(id => int.Parse(id.Trim())).ToList(), condition = WhereCondition.IN }) { }
    }
}
