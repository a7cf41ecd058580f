// Stand-in for imos.Data.Model.Basisdaten.MatCatCollection: the rows of table MATCAT.
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class MatCatCollection : ImosCollection<IMatCat>
    {
        public MatCatCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new MatCat(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        /// <summary>The names of the rows as list entries.</summary>
        public ObservableCollection<DataListElement> GetMatCatNameList() => ToNameList(GetimosDataCollection());
    }
}
