// Stand-in for imos.Data.Model.Basisdaten.MaterialCollection: the rows of table MAT.
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class MaterialCollection : ImosCollection<IMaterial>
    {
        public MaterialCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Material(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        /// <summary>The names of the rows as list entries.</summary>
        public ObservableCollection<DataListElement> GetMaterialNameList() => ToNameList(GetimosDataCollection());
    }
}
