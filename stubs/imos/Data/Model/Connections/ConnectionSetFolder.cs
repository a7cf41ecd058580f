// Stand-in for imos.Data.Model.Connections.ConnectionSetFolder: a record of table CONNECTIONSETFOLDER of the host's database (key ID).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnectionSetFolder : ImosDataBase, IConnectionSetFolder
    {
        public ConnectionSetFolder(ISQLConnect sqlConnect) : base(sqlConnect, "CONNECTIONSETFOLDER", "ID") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int ParentId { get => Get<int>("PARENTID"); set => Set("PARENTID", value); }

        public int Type { get => Get<int>("TYPE"); set => Set("TYPE", value); }

        /// <summary>Adds the folder row; its ID (numbered when 0) is handed back.</summary>

        public int Insert(ref int id)
                {
                    if (id != 0)
                        Set("ID", id);
                    int result = Insert();
                    id = Get<int>("ID");
                    return result;
                }
    }
}
