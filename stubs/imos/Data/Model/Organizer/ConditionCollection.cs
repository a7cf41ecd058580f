// Stand-in for imos.Data.Model.Organizer.ConditionCollection: the rows of table CONDITION (payment conditions have TYPE 0, delivery conditions TYPE 1).
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class ConditionCollection : ImosCollection<ICondition>
    {
        /// <summary>All conditions.</summary>
        public ConditionCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Condition(c)) { }

        /// <summary>The conditions of one type; a non-empty <paramref name="name"/> keeps only the condition of that name.</summary>
        public ConditionCollection(ISQLConnect sqlConnect, int type, string name)
            : base(sqlConnect, c => new Condition(c), string.IsNullOrEmpty(name) ? new[] { Where("TYPE", type) } : new[] { Where("TYPE", type), Where("NAME", name) }) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        /// <summary>The names of the conditions as list entries.</summary>
        public ObservableCollection<DataListElement> GetCollectionNameList() => ToNameList(GetimosDataCollection());
    }
}
