// Stand-in for imos.Data.Model.Bauteile.KmsConnections: a record of table KMSCONNECTIONS of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Bauteile
{
    public class KmsConnections : ImosDataBase, IKmsConnections
    {
        public KmsConnections(ISQLConnect sqlConnect) : base(sqlConnect, "KMSCONNECTIONS", "NAME") { }

        public int ConnNum { get => Get<int>("CONNNUM"); set => Set("CONNNUM", value); }

        public string ConnectID { get => Get<string>("CONNECTID"); set => Set("CONNECTID", value); }

        public bool ConnectTur { get => Get<bool>("CONNECTTUR"); set => Set("CONNECTTUR", value); }

        public int IndexID { get => Get<int>("INDEXID"); set => Set("INDEXID", value); }

        public string KMSName { get => Get<string>("KMSNAME"); set => Set("KMSNAME", value); }

        public bool Perpendicular { get => Get<bool>("PERPENDICULAR"); set => Set("PERPENDICULAR", value); }
    }
}
