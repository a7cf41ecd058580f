// Stand-in for imos.Data.Model.Basisdaten.CPConnlist: a record of table CPCONNLIST of the host's database (key NAME, TYPE, CONNECTOR).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class CPConnlist : ImosDataBase, ICPConnlist
    {
        public CPConnlist(ISQLConnect sqlConnect) : base(sqlConnect, "CPCONNLIST", "NAME", "TYPE", "CONNECTOR") { }

        public string ConnectId { get => Get<string>("CONNECTID"); set => Set("CONNECTID", value); }

        public bool EnableConn { get => Get<bool>("ENABLECONN"); set => Set("ENABLECONN", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }
    }
}
