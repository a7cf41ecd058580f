// Stand-in for imos.Data.Model.Bauteile.GriffCollection: the rows of table GRIFF.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Bauteile
{
    public class GriffCollection : ImosCollection<IGriff>
    {
        public GriffCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Griff(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}
