// Stand-in for imos.Data.Model.Variables.DesignSpecPrim: a record of table DESIGNSPECPRIM of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Variables
{
    public class DesignSpecPrim : ImosDataBase, IDesignSpecPrim
    {
        public DesignSpecPrim(ISQLConnect sqlConnect) : base(sqlConnect, "DESIGNSPECPRIM", "NAME") { }

        public string Description { get => Get<string>("DESCRIPTION"); set => Set("DESCRIPTION", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public string Version { get => Get<string>("VERSION"); set => Set("VERSION", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name) => new DesignSpecPrim(sqlConnect).Delete(Where("NAME", name));
    }
}
