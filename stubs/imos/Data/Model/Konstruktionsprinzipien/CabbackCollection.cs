// Stand-in for imos.Data.Model.Konstruktionsprinzipien.CabbackCollection: the rows of table CABBACK.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bauteile;

namespace imos.Data.Model.Konstruktionsprinzipien
{
    public class CabbackCollection : ImosCollection<ICabback>
    {
        public CabbackCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Cabback(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}
