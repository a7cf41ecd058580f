// Stand-in for imos.Data.Model.Basisdaten.CSide: a record of table CSIDE of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bauteile;

namespace imos.Data.Model.Basisdaten
{
    public class CSide : ImosDataBase, ICSide
    {
        public CSide(ISQLConnect sqlConnect) : base(sqlConnect, "CSIDE", "NAME") { }

        public string Kms { get => Get<string>("KMS"); set => Set("KMS", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}
