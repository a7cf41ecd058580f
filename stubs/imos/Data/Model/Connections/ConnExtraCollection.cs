// Stand-in for imos.Data.Model.Connections.ConnExtraCollection: the rows of table CONNEXTRA.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnExtraCollection : ImosCollection<IConnExtra>
    {
        public ConnExtraCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConnExtra(c)) { }

        public ObservableCollection<IConnExtra> GetimosDataCollection(string name) => GetimosDataCollection(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name) => new ConnExtraCollection(sqlConnect).DeleteAll(Where("NAME", name));
    }
}
