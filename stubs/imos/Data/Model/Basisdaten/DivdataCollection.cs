// Stand-in for imos.Data.Model.Basisdaten.DivdataCollection: the rows of table DIVDATA.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class DivdataCollection : ImosCollection<IDivdata>
    {
        public DivdataCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Divdata(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}
