// Stand-in for imos.Data.Model.Conditions.IConditionsComparisons: a record of table CONDITIONSCOMPARISONS of the host's database (see ConditionsComparisons).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Conditions
{
    public interface IConditionsComparisons : IimosData
    {
        int ConditionId { get; set; }
    }
}
