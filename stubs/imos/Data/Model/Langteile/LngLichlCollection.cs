// Stand-in for imos.Data.Model.Langteile.LngLichlCollection: the rows of table LNG_LICHL.
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Langteile
{
    public class LngLichlCollection : ImosCollection<ILngLichl>
    {
        public LngLichlCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new LngLichl(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        /// <summary>The names of the rows as list entries.</summary>
        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}
