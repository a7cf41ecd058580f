// Stand-in for imos.Data.Model.Basisdaten.ConnSelAttrCollection: the rows of table CONNSELATTR.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class ConnSelAttrCollection : ImosCollection<IConnSelAttr>
    {
        public ConnSelAttrCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConnSelAttr(c)) { }

        public static int Delete(ISQLConnect sqlConnect, string name) => new ConnSelAttrCollection(sqlConnect).DeleteAll(Where("NAME", name));

        /// <summary>The matching rows, one per attribute (the first row of each ATTRIBUTE).</summary>

        public ObservableCollection<IConnSelAttr> GetAccumulatedImosDataCollection(params WhereTemplate[] where) => new ObservableCollection<IConnSelAttr>(GetimosDataCollection(where).GroupBy(a => ((ImosDataBase)a).GetValue("ATTRIBUTE")?.ToString() ?? "", StringComparer.OrdinalIgnoreCase).Select(g => g.First()));
    }
}
