// Stand-in for imos.Data.Model.Basisdaten.DesignCollection: the rows of table DESIGN.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class DesignCollection : ImosCollection<IDesign>
    {
        public DesignCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Design(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}
