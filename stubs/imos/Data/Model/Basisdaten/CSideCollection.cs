// Stand-in for imos.Data.Model.Basisdaten.CSideCollection: the rows of table CSIDE.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bauteile;

namespace imos.Data.Model.Basisdaten
{
    public class CSideCollection : ImosCollection<ICSide>
    {
        public CSideCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CSide(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}
