// Stand-in for imos.Data.Model.Basisdaten.ConnTypeAttrCollection: the rows of table CONNTYPEATTR.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class ConnTypeAttrCollection : ImosCollection<IConnTypeAttr>
    {
        public ConnTypeAttrCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConnTypeAttr(c)) { }

        public ObservableCollection<IConnTypeAttr> GetimosDataCollection(string name) => GetimosDataCollection(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name) => new ConnTypeAttrCollection(sqlConnect).DeleteAll(Where("NAME", name));
    }
}
