// Stand-in for imos.Data.Model.Connections.ConnExtraAttrValueTransCollection: the rows of table CONNEXTRAATTRVALUETRANS.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnExtraAttrValueTransCollection : ImosCollection<IConnExtraAttrValueTrans>
    {
        public ConnExtraAttrValueTransCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConnExtraAttrValueTrans(c)) { }

        public ObservableCollection<IConnExtraAttrValueTrans> GetimosDataCollection(string name) => GetimosDataCollection(Where("NAME", name));
    }
}
