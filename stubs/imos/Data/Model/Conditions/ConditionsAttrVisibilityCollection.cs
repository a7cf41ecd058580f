// Stand-in for imos.Data.Model.Conditions.ConditionsAttrVisibilityCollection: the rows of table CONDITIONSATTRVISIBILITY.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Conditions
{
    public class ConditionsAttrVisibilityCollection : ImosCollection<IConditionsAttrVisibility>
    {
        public ConditionsAttrVisibilityCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConditionsAttrVisibility(c)) { }

        public ObservableCollection<IConditionsAttrVisibility> GetimosDataCollection(List<int> condTypes) => GetimosDataCollection(new WhereTemplate { ID = "CONDTYPE", Value = condTypes, condition = WhereCondition.IN });
    }
}
