// Stand-in for imos.Data.Model.Conditions.IConditionsOperations: a record of table CONDITIONSOPERATIONS of the host's database (see ConditionsOperations).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Conditions
{
    public interface IConditionsOperations : IimosData
    {
        int ConditionId { get; set; }
    }
}
