// Stand-in for imos.Data.Model.Basisdaten.DoorSing: a record of table DOORSING of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class DoorSing : ImosDataBase, IDoorSing
    {
        public DoorSing(ISQLConnect sqlConnect) : base(sqlConnect, "DOORSING", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string AltLin_Buffer { get => Get<string>("ALTLIN_BUFFER"); set => Set("ALTLIN_BUFFER", value); }

        public string Griff_L { get => Get<string>("GRIFF_L"); set => Set("GRIFF_L", value); }

        public string Griff_MitT { get => Get<string>("GRIFF_MITT"); set => Set("GRIFF_MITT", value); }

        public string Griff_R { get => Get<string>("GRIFF_R"); set => Set("GRIFF_R", value); }

        public string Kms { get => Get<string>("KMS"); set => Set("KMS", value); }

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new DoorSing(sqlConnect).Delete(Where("NAME", name));

        public int Read(string name) => Read(Where("NAME", name));
    }
}
