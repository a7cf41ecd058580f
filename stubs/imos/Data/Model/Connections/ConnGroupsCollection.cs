// Stand-in for imos.Data.Model.Connections.ConnGroupsCollection: the rows of table CONNGROUPS.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnGroupsCollection : ImosCollection<IConnGroups>
    {
        public ConnGroupsCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConnGroups(c)) { }

        public ObservableCollection<IConnGroups> GetimosDataCollection(string name) => GetimosDataCollection(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name) => new ConnGroupsCollection(sqlConnect).DeleteAll(Where("NAME", name));
    }
}
