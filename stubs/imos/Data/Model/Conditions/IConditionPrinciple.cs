// Stand-in for imos.Data.Model.Conditions.IConditionPrinciple: a record of table CONDITIONPRINCIPLE of the host's database (see ConditionPrinciple).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Conditions
{
    public interface IConditionPrinciple : IimosData
    {
        string Comment { get; set; }

        int CondType { get; set; }

        string Name { get; set; }
    }
}
