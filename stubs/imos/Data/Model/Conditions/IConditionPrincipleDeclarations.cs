// Stand-in for imos.Data.Model.Conditions.IConditionPrincipleDeclarations: a record of table CONDITIONPRINCIPLEDECLARATIONS of the host's database (see ConditionPrincipleDeclarations).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Conditions
{
    public interface IConditionPrincipleDeclarations : IimosData
    {
        string Identifier { get; set; }

        string LeftValue { get; set; }

        string Name { get; set; }
    }
}
