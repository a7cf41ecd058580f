// Stand-in for imos.Data.Model.Connections.ConnAnimationCollection: the rows of table CONNANIMATION.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnAnimationCollection : ImosCollection<IConnAnimation>
    {
        public ConnAnimationCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConnAnimation(c)) { }

        public ObservableCollection<IConnAnimation> GetimosDataCollection(string name) => GetimosDataCollection(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name) => new ConnAnimationCollection(sqlConnect).DeleteAll(Where("NAME", name));
    }
}
