// Stand-in for imos.Data.Model.Langteile.LngArbplCollection: the rows of table LNG_ARBPL.
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Langteile
{
    public class LngArbplCollection : ImosCollection<ILngArbpl>
    {
        public LngArbplCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new LngArbpl(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        /// <summary>The names of the rows as list entries.</summary>
        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}
