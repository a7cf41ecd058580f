// Stand-in for imos.Data.Model.Basisdaten.Imosdoorsingle: a record of table IMOSDOORSINGLE of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    /// <summary>
    /// Record keyed by NAME, TUERPOS and NR; the static Delete matches NAME only and ignores
    /// temporary.
    /// </summary>
    public class Imosdoorsingle : ImosDataBase, IImosdoorsingle
    {
        public Imosdoorsingle(ISQLConnect sqlConnect) : base(sqlConnect, "IMOSDOORSINGLE", "NAME", "TUERPOS", "NR") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Nr { get => Get<int>("NR"); set => Set("NR", value); }

        public string Kms { get => Get<string>("KMS"); set => Set("KMS", value); }

        public string Griff1 { get => Get<string>("GRIFF1"); set => Set("GRIFF1", value); }

        public string Griff2 { get => Get<string>("GRIFF2"); set => Set("GRIFF2", value); }

        public string Griff3 { get => Get<string>("GRIFF3"); set => Set("GRIFF3", value); }

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Imosdoorsingle(sqlConnect).Delete(Where("NAME", name));
    }
}
