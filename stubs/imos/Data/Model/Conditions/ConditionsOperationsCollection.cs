// Stand-in for imos.Data.Model.Conditions.ConditionsOperationsCollection: the rows of table CONDITIONSOPERATIONS.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Conditions
{
    public class ConditionsOperationsCollection : ImosCollection<IConditionsOperations>
    {
        public ConditionsOperationsCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConditionsOperations(c)) { }

        /// <summary>The rows of the conditions listed in <paramref name="conditionIds"/> ("3,7,12").</summary>
        public ConditionsOperationsCollection(ISQLConnect sqlConnect, string conditionIds) : base(sqlConnect, c => new ConditionsOperations(c), new WhereTemplate { ID = "CONDITIONID", Value = (conditionIds ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(id => int.Parse(id.Trim())).ToList(), condition = WhereCondition.IN }) { }
    }
}
