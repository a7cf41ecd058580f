// Stand-in for imos.Data.Model.Basisdaten.ConnAttrValueTransCollection: the rows of table CONNATTRVALUETRANS.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class ConnAttrValueTransCollection : ImosCollection<IConnAttrValueTrans>
    {
        public ConnAttrValueTransCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ConnAttrValueTrans(c)) { }

        public ObservableCollection<IConnAttrValueTrans> GetimosDataCollection(string name) => GetimosDataCollection(Where("NAME", name));
    }
}
