// Stand-in for imos.Data.Model.Connections.ConnExtraAttrCollection: the rows of table CONNEXTRAATTR.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnExtraAttrCollection : ImosCollection<IConnExtraAttr>
    {
        public ConnExtraAttrCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConnExtraAttr(c)) { }

        public ObservableCollection<IConnExtraAttr> GetimosDataCollection(int funcElem, string name) => GetimosDataCollection(Where("FUNCELEM", funcElem), Where("NAME", name));
    }
}
