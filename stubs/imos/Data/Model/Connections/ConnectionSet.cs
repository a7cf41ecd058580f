// Stand-in for imos.Data.Model.Connections.ConnectionSet: a record of table CONNECTIONSET of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnectionSet : ImosDataBase, IConnectionSet
    {
        public ConnectionSet(ISQLConnect sqlConnect) : base(sqlConnect, "CONNECTIONSET", "NAME") { }

        public bool CalcFlag { get => Get<bool>("CALCFLAG"); set => Set("CALCFLAG", value); }

        public int Conncount { get => Get<int>("CONNCOUNT"); set => Set("CONNCOUNT", value); }

        public string Conntype { get => Get<string>("CONNTYPE"); set => Set("CONNTYPE", value); }

        public string InOrder { get => Get<string>("INORDER"); set => Set("INORDER", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new ConnectionSet(sqlConnect).Delete(Where("NAME", name));

        /// <summary>Gives the record the first free name "Standard", "Standard1", ... of its table.</summary>

        public void SetUniqueStandardName()
                {
                    string name = "Standard";
                    for (int i = 1; Table.Select(Where("NAME", name)).Count > 0; i++)
                        name = "Standard" + i;
                    Name = name;
                }
    }
}
