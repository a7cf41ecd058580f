// Stand-in for imos.Data.Model.Connections.ConnSelTree: a record of table CONNSELTREE of the host's database (key NAME, PARENTNUM).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnSelTree : ImosDataBase, IConnSelTree
    {
        public ConnSelTree(ISQLConnect sqlConnect) : base(sqlConnect, "CONNSELTREE", "NAME", "PARENTNUM") { }

        public string ChildID { get => Get<string>("CHILDID"); set => Set("CHILDID", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int ParentNum { get => Get<int>("PARENTNUM"); set => Set("PARENTNUM", value); }
    }
}
