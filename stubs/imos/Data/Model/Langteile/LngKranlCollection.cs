// Stand-in for imos.Data.Model.Langteile.LngKranlCollection: the rows of table LNG_KRANL.
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Langteile
{
    public class LngKranlCollection : ImosCollection<ILngKranl>
    {
        public LngKranlCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new LngKranl(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        /// <summary>The names of the rows as list entries.</summary>
        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}
