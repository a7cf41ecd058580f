// Stand-in for imos.Data.Model.Basisdaten.RenderCollection: the rows of table RENDER.
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class RenderCollection : ImosCollection<IRender>
    {
        public RenderCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Render(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        /// <summary>The names of the rows as list entries.</summary>
        public ObservableCollection<DataListElement> GetRenderNameList() => ToNameList(GetimosDataCollection());
    }
}
