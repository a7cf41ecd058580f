// Stand-in for imos.Data.Model.Konstruktionsprinzipien.Cabback: a record of table CABBACK of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bauteile;

namespace imos.Data.Model.Konstruktionsprinzipien
{
    public class Cabback : ImosDataBase, ICabback
    {
        public Cabback(ISQLConnect sqlConnect) : base(sqlConnect, "CABBACK", "NAME") { }

        public string Kms { get => Get<string>("KMS"); set => Set("KMS", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}
