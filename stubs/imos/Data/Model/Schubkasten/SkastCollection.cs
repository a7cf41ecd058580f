// Stand-in for imos.Data.Model.Schubkasten.SkastCollection: the rows of table SKAST.
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Schubkasten
{
    public class SkastCollection : ImosCollection<ISkast>
    {
        public SkastCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Skast(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        /// <summary>The names of the rows as list entries.</summary>
        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}
