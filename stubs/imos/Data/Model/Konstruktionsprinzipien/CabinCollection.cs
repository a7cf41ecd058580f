// Stand-in for imos.Data.Model.Konstruktionsprinzipien.CabinCollection: the rows of table CABIN.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bauteile;

namespace imos.Data.Model.Konstruktionsprinzipien
{
    public class CabinCollection : ImosCollection<ICabin>
    {
        public CabinCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Cabin(c)) { }

        public bool Exists(string name, Boden_Konst_typ cabType) => GetimosDataCollection(Where("NAME", name), Where("CABTYPE", (int)cabType)).Count > 0;

        public ObservableCollection<DataListElement> GetNameList(Boden_Konst_typ cabType) => ToNameList(GetimosDataCollection(Where("CABTYPE", (int)cabType)));

        public string[] GetSimpleNameList(Boden_Konst_typ cabType) => GetimosDataCollection(Where("CABTYPE", (int)cabType)).Select(c => ((Cabin)c).Name).ToArray();
    }
}
