// Stand-in for imos.Data.Model.Basisdaten.RenderCollection: the colour principles (table RENDER).
using System;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class RenderCollection : ImosCollection<IRender>
    {
        public RenderCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Render(c)) { }

        /// <summary>True when a row of that name is stored.</summary>
        public bool Exists(string name)
        {
            return GetimosDataCollection(Where("NAME", name)).Count > 0;
        }

        /// <summary>The distinct names, sorted, as list entries (Name and Key the name, Index the position).</summary>
        public ObservableCollection<DataListElement> GetRenderNameList()
        {
            return new ObservableCollection<DataListElement>(ReadColumn<string>("NAME").Distinct().OrderBy(n => n, StringComparer.Ordinal)
                .Select((n, i) => new DataListElement { Name = n, Key = n, Index = i }));
        }
    }
}
