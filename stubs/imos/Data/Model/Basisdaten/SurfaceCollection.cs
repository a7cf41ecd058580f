// Stand-in for imos.Data.Model.Basisdaten.SurfaceCollection: the rows of table SURF.
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class SurfaceCollection : ImosCollection<ISurface>
    {
        public SurfaceCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Surface(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        /// <summary>The names of the rows as list entries.</summary>
        public ObservableCollection<DataListElement> GetSurfaceNameList() => ToNameList(GetimosDataCollection());
    }
}
