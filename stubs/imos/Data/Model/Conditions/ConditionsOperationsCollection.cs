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

        public ConditionsOperationsCollection(ISQLConnect sqlConnect, string name) : base(sqlConnect, c => new ConditionsOperations(c), Where("NAME", name)) { }
    }
}
