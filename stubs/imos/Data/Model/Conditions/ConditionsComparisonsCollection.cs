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

        public ConditionsComparisonsCollection(ISQLConnect sqlConnect, string name) : base(sqlConnect, c => new ConditionsComparisons(c), Where("NAME", name)) { }
    }
}
