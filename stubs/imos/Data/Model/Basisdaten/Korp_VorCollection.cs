// Stand-in for imos.Data.Model.Basisdaten.Korp_VorCollection: the rows of table KORP_VOR.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Schubkasten;

namespace imos.Data.Model.Basisdaten
{
    /// <summary>
    /// Exists looks rows up by NAME, and GetNameList lists every row.
    /// </summary>
    public class Korp_VorCollection : ImosCollection<IKorp_Vor>
    {
        public Korp_VorCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Korp_Vor(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}
