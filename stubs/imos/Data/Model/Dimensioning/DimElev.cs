// Stand-in for imos.Data.Model.Dimensioning.DimElev: a record of table DIMELEV of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Dimensioning
{
    public class DimElev : ImosDataBase, IDimElev
    {
        public DimElev(ISQLConnect sqlConnect) : base(sqlConnect, "DIMELEV", "NAME") { }

        public string Description { get => Get<string>("DESCRIPTION"); set => Set("DESCRIPTION", value); }

        public float Dist_first { get => Get<float>("DIST_FIRST"); set => Set("DIST_FIRST", value); }

        public float Dist_other { get => Get<float>("DIST_OTHER"); set => Set("DIST_OTHER", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name) => new DimElev(sqlConnect).Delete(Where("NAME", name));
    }
}
