// Stand-in for imos.Data.Model.Konstruktionsprinzipien.Blende: a record of table BLENDE of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bauteile;

namespace imos.Data.Model.Konstruktionsprinzipien
{
    public class Blende : ImosDataBase, IBlende
    {
        public Blende(ISQLConnect sqlConnect) : base(sqlConnect, "BLENDE", "NAME") { }

        public string Kms { get => Get<string>("KMS"); set => Set("KMS", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}
