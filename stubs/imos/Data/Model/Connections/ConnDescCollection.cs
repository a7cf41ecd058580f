// Stand-in for imos.Data.Model.Connections.ConnDescCollection: the rows of table CONNDESC.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnDescCollection : ImosCollection<IConnDesc>
    {
        public ConnDescCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConnDesc(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}
