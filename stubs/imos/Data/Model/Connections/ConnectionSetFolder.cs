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

        /// <summary>Deletes the folders of this name with the items in them; the names of the deleted rows.</summary>
        public new List<string> Delete()
        {
            var deleted = new List<string>();
            foreach (var folder in Table.Select(Where("NAME", Name)))
            {
                foreach (var item in Table.Select(Where("PARENTID", folder["ID"])))
                    deleted.Add(Convert.ToString(item["NAME"]));
                Table.Delete(Where("PARENTID", folder["ID"]));
                Table.Delete(Where("ID", folder["ID"]));
                deleted.Add(Name);
            }
            return deleted;
        }

        /// <summary>Adds the folder row; its new ID is handed back.</summary>

        public int Insert(ref int id)
                {
                    int result = Insert();
                    id = Get<int>("ID");
                    return result;
                }
    }
}
