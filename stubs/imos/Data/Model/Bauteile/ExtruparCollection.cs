// Stand-in for imos.Data.Model.Bauteile.ExtruparCollection: the rows of table EXTRUPAR.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Bauteile
{
    public class ExtruparCollection : ImosCollection<IExtrupar>
    {
        public ExtruparCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Extrupar(c)) { }

        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());

        /// <summary>The sections (rows) of the element of that name, by section number (CHILDNUM).</summary>
        public ObservableCollection<IExtrupar> GetimosDataCollection(string name) => new ObservableCollection<IExtrupar>(GetimosDataCollection(Where("NAME", name)).OrderBy(e => e.Childnum));

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;
    }
}
