// Stand-in for imos.Data.Model.Basisdaten.UsersGroupPrinciple: a user group (table USERSGROUPPRINCIPLE, key ID).
namespace imos.Data.Model.Basisdaten
{
    public class UsersGroupPrinciple : ImosDataBase, IUsersGroupPrinciple
    {
        public UsersGroupPrinciple(ISQLConnect sqlConnect) : base(sqlConnect, "USERSGROUPPRINCIPLE", "ID") { }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public string Enable_Catalog { get => Get<string>("ENABLE_CATALOG"); set => Set("ENABLE_CATALOG", value); }

        public int Id { get => Get<int>("ID"); set => Set("ID", value); }

        public string Ignore_Feature { get => Get<string>("IGNORE_FEATURE"); set => Set("IGNORE_FEATURE", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        /// <summary>Reads the record of that name; 1, or -1 when there is none.</summary>
        public int Read(string name) => Read(Where("NAME", name));

        /// <summary>The ID a new group gets: one more than the highest stored ID (1 for an empty table).</summary>
        public int GetMaxId() => Table.NextIdentity("ID");
    }
}
