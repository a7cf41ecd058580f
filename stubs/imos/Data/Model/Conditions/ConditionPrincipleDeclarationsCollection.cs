// Stand-in for imos.Data.Model.Conditions.ConditionPrincipleDeclarationsCollection: the rows of table CONDITIONPRINCIPLEDECLARATIONS.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Conditions
{
    public class ConditionPrincipleDeclarationsCollection : ImosCollection<IConditionPrincipleDeclarations>
    {
        public ConditionPrincipleDeclarationsCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConditionPrincipleDeclarations(c)) { }

        public ConditionPrincipleDeclarationsCollection(ISQLConnect sqlConnect, string name) : base(sqlConnect, c => new ConditionPrincipleDeclarations(c), Where("NAME", name)) { }

        public static int Delete(ISQLConnect sqlConnect, string name) => new ConditionPrincipleDeclarationsCollection(sqlConnect).DeleteAll(Where("NAME", name));
    }
}
