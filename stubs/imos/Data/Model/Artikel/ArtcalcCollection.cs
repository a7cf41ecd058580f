// Stand-in for imos.Data.Model.Artikel.ArtcalcCollection: the rows of table ARTCALC.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Artikel
{
    public class ArtcalcCollection : ImosCollection<IArtcalc>
    {
        public ArtcalcCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Artcalc(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}
