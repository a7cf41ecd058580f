// Stand-in for imos.Data.Model.Dimensioning.DimChainCollection: the rows of table DIMCHAIN.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Dimensioning
{
    public class DimChainCollection : ImosCollection<IDimChain>
    {
        public DimChainCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new DimChain(c)) { }

        public ObservableCollection<IDimChain> GetimosDataCollection(int primId) => GetimosDataCollection(Where("PRIM_ID", primId));

        public static List<int> ReadIds(ISQLConnect sqlConnect, int primId) => new DimChainCollection(sqlConnect).ReadColumn<int>("ID", Where("PRIM_ID", primId));

        public static int DeleteAll(ISQLConnect sqlConnect, int primId) => new DimChainCollection(sqlConnect).DeleteAll(Where("PRIM_ID", primId));
    }
}
