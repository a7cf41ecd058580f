// Stand-in for imos.Data.Model.Langteile.LngSocklCollection: the rows of table LNG_SOCKL.
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Langteile
{
    public class LngSocklCollection : ImosCollection<ILngSockl>
    {
        public LngSocklCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new LngSockl(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        /// <summary>The names of the rows as list entries.</summary>
        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}
