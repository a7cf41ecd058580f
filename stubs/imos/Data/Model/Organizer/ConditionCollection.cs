// Stand-in for imos.Data.Model.Organizer.ConditionCollection: the rows of table CONDITION.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class ConditionCollection : ImosCollection<ICondition>
    {
        public ConditionCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Condition(c)) { }

        public ConditionCollection(ISQLConnect sqlConnect, int condType, string name) : base(sqlConnect, c => new Condition(c), Where("CONDTYPE", condType), string.IsNullOrEmpty(name) ? null : Where("NAME", name)) { }

        /// <summary>True when a condition of that name is stored.</summary>
        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetCollectionNameList() => ToNumberedNameList(GetimosDataCollection(), "NR");
    }
}
