// Stand-in for imos.Data.Model.Conditions.ConditionPrincipleDeclarations: a record of table CONDITIONPRINCIPLEDECLARATIONS of the host's database (key NAME, IDENTIFIER).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Conditions
{
    public class ConditionPrincipleDeclarations : ImosDataBase, IConditionPrincipleDeclarations
    {
        public ConditionPrincipleDeclarations(ISQLConnect sqlConnect) : base(sqlConnect, "CONDITIONPRINCIPLEDECLARATIONS", "NAME", "IDENTIFIER") { }

        public string Identifier { get => Get<string>("IDENTIFIER"); set => Set("IDENTIFIER", value); }

        public string LeftValue { get => Get<string>("LEFTVALUE"); set => Set("LEFTVALUE", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }
    }
}
