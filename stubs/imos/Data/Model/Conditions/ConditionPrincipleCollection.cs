// Stand-in for imos.Data.Model.Conditions.ConditionPrincipleCollection: the rows of table CONDITIONPRINCIPLE.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Conditions
{
    public class ConditionPrincipleCollection : ImosCollection<IConditionPrinciple>
    {
        public ConditionPrincipleCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConditionPrinciple(c)) { }

        public ObservableCollection<IConditionPrinciple> GetimosDataCollection(int condType) => GetimosDataCollection(Where("CONDTYPE", condType));

        public bool Exists(string name, int condType) => GetimosDataCollection(Where("NAME", name), Where("CONDTYPE", condType)).Count > 0;

        public ObservableCollection<DataListElement> GetConditionNameList(int condType) => ToNameList(GetimosDataCollection(condType));

        public ObservableCollection<DataListElement> GetDistinctConditionNameList(int condType) => ToNameList(GetimosDataCollection(condType), "NAME", true);

        public ObservableCollection<DataListElement> ConvertToDataList(IEnumerable<IConditionPrinciple> principles) => ToNameList(principles);
    }
}
