// Stand-in for imos.Data.Model.Schubkasten.DR_MainCollection: the rows of table DR_MAIN.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Schubkasten
{
    public class DR_MainCollection : ImosCollection<IDR_Main>
    {
        public DR_MainCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new DR_Main(c)) { }

        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;
    }
}
