// Stand-in for imos.Data.Model.Bauteile.KmsBearb: a record of table KMSBEARB of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Bauteile
{
    public class KmsBearb : ImosDataBase, IKmsBearb
    {
        public KmsBearb(ISQLConnect sqlConnect) : base(sqlConnect, "KMSBEARB", "NAME") { }

        public string KMSName { get => Get<string>("KMSNAME"); set => Set("KMSNAME", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Nr { get => Get<int>("NR"); set => Set("NR", value); }

        public int Type { get => Get<int>("TYPE"); set => Set("TYPE", value); }
    }
}
