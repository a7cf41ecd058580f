// Stand-in for imos.Data.Model.Dimensioning.DimObjectCollection: the rows of table DIMOBJECT.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Dimensioning
{
    public class DimObjectCollection : ImosCollection<IDimObject>
    {
        public DimObjectCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new DimObject(c)) { }

        public ObservableCollection<IDimObject> GetimosDataCollection(int chainId) => GetimosDataCollection(Where("CHAIN_ID", chainId));

        public static int DeleteAll(ISQLConnect sqlConnect, int chainId) => new DimObjectCollection(sqlConnect).DeleteAll(Where("CHAIN_ID", chainId));
    }
}
