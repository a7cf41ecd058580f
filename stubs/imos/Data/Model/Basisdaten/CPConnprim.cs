// Stand-in for imos.Data.Model.Basisdaten.CPConnprim: a record of table CPCONNPRIM of the host's database (key NAME, TYPE).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class CPConnprim : ImosDataBase, ICPConnprim
    {
        public CPConnprim(ISQLConnect sqlConnect) : base(sqlConnect, "CPCONNPRIM", "NAME", "TYPE") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool OnlyOneCon { get => Get<bool>("ONLYONECON"); set => Set("ONLYONECON", value); }

        public bool TechnoConn { get => Get<bool>("TECHNOCONN"); set => Set("TECHNOCONN", value); }

        public int Read(string name, int type) => Read(Where("NAME", name), Where("TYPE", type));

        public static int Delete(ISQLConnect sqlConnect, string name) => new CPConnprim(sqlConnect).Delete(Where("NAME", name));
    }
}
