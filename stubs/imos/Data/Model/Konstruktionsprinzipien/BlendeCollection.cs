// Stand-in for imos.Data.Model.Konstruktionsprinzipien.BlendeCollection: the rows of table BLENDE.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bauteile;

namespace imos.Data.Model.Konstruktionsprinzipien
{
    public class BlendeCollection : ImosCollection<IBlende>
    {
        public BlendeCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Blende(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}
