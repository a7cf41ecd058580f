// Stand-in for imos.Data.Model.Basisdaten.Divdata: a record of table DIVDATA of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class Divdata : ImosDataBase, IDivdata
    {
        public Divdata(ISQLConnect sqlConnect) : base(sqlConnect, "DIVDATA", "NAME") { }

        public string Connector { get => Get<string>("CONNECTOR"); set => Set("CONNECTOR", value); }

        public string CutCont { get => Get<string>("CUTCONT"); set => Set("CUTCONT", value); }

        public string CutPrfl { get => Get<string>("CUTPRFL"); set => Set("CUTPRFL", value); }

        public string CutPrfr { get => Get<string>("CUTPRFR"); set => Set("CUTPRFR", value); }

        public string Description { get => Get<string>("DESCRIPTION"); set => Set("DESCRIPTION", value); }

        public string Dowel { get => Get<string>("DOWEL"); set => Set("DOWEL", value); }

        public string LtDowel { get => Get<string>("LTDOWEL"); set => Set("LTDOWEL", value); }

        public string Ltcon { get => Get<string>("LTCON"); set => Set("LTCON", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Picture { get => Get<string>("PICTURE"); set => Set("PICTURE", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Divdata(sqlConnect).Delete(Where("NAME", name));
    }
}
