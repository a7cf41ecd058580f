// Stand-in for imos.Data.Model.Basisdaten.ConnAttrCollection: the rows of table CONNATTR.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class ConnAttrCollection : ImosCollection<IConnAttr>
    {
        public ConnAttrCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConnAttr(c)) { }

        public static ObservableCollection<IConnAttr> GetStaticImosDataCollection(ISQLConnect sqlConnect) => new ConnAttrCollection(sqlConnect).GetimosDataCollection();
    }
}
