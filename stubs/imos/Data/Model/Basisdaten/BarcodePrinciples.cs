// Stand-in for imos.Data.Model.Basisdaten.BarcodePrinciples: a record of table BARCODEPRINCIPLES of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class BarcodePrinciples : ImosDataBase, IBarcodePrinciples
    {
        public BarcodePrinciples(ISQLConnect sqlConnect) : base(sqlConnect, "BARCODEPRINCIPLES", "NAME") { }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name) => new BarcodePrinciples(sqlConnect).Delete(Where("NAME", name));
    }
}
