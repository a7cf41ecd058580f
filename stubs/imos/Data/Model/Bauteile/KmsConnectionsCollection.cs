// Stand-in for imos.Data.Model.Bauteile.KmsConnectionsCollection: the rows of table KMSCONNECTIONS.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Bauteile
{
    public class KmsConnectionsCollection : ImosCollection<IKmsConnections>
    {
        public KmsConnectionsCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new KmsConnections(c)) { }

        public KmsConnectionsCollection(ISQLConnect sqlConnect, string kmsName, int indexID) : base(sqlConnect, c => new KmsConnections(c), Where("KMSNAME", kmsName), indexID < 0 ? null : Where("INDEXID", indexID))
        {
            _kmsName = kmsName;
        }

        private readonly string _kmsName;

        /// <summary>The connections of the part of all edges (the KMS edge list).</summary>

        public ObservableCollection<IKmsConnections> GetimosDataCollectionForKMS_Kanten() => new KmsConnectionsCollection(SqlConnect, _kmsName, -1).GetimosDataCollection();

        public static int DeleteAllConnections(ISQLConnect sqlConnect, string kmsName) => new KmsConnectionsCollection(sqlConnect, kmsName, -1).DeleteAll();
    }
}
