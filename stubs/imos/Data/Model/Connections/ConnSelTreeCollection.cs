// Stand-in for imos.Data.Model.Connections.ConnSelTreeCollection: the rows of table CONNSELTREE.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnSelTreeCollection : ImosCollection<IConnSelTree>
    {
        public ConnSelTreeCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConnSelTree(c)) { }

        public static int Delete(ISQLConnect sqlConnect, string name) => new ConnSelTreeCollection(sqlConnect).DeleteAll(Where("NAME", name));
    }
}
