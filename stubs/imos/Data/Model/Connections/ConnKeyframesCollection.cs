// Stand-in for imos.Data.Model.Connections.ConnKeyframesCollection: the rows of table CONNKEYFRAMES.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnKeyframesCollection : ImosCollection<IConnKeyframes>
    {
        public ConnKeyframesCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConnKeyframes(c)) { }

        public ObservableCollection<IConnKeyframes> GetimosDataCollection(string name) => GetimosDataCollection(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name) => new ConnKeyframesCollection(sqlConnect).DeleteAll(Where("NAME", name));
    }
}
