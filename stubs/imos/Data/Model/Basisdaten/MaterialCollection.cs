// Stand-in for imos.Data.Model.Basisdaten.MaterialCollection: the materials (table MATERIAL).
using System;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class MaterialCollection : ImosCollection<IMaterial>
    {
        public MaterialCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Material(c)) { }

        /// <summary>True when a row of that name is stored.</summary>
        public bool Exists(string name)
        {
            return GetimosDataCollection(Where("NAME", name)).Count > 0;
        }

        /// <summary>The distinct names, sorted, as list entries (Name and Key the name, Index the position).</summary>
        public ObservableCollection<DataListElement> GetMaterialNameList()
        {
            return new ObservableCollection<DataListElement>(ReadColumn<string>("NAME").Distinct().OrderBy(n => n, StringComparer.Ordinal)
                .Select((n, i) => new DataListElement { Name = n, Key = n, Index = i }));
        }
    }
}
