// Stand-in for imos.Data.Model.Bauteile.KmsBearbCollection: the rows of table KMSBEARB.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Bauteile
{
    public class KmsBearbCollection : ImosCollection<IKmsBearb>
    {
        public KmsBearbCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new KmsBearb(c)) { }

        public ObservableCollection<IKmsBearb> GetimosDataCollection(string name) => GetimosDataCollection(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name) => new KmsBearbCollection(sqlConnect).DeleteAll(Where("NAME", name));

        public static int DeleteAllConnections(ISQLConnect sqlConnect, string kmsName) => new KmsBearbCollection(sqlConnect).DeleteAll(Where("NAME", kmsName));
    }
}
