// Stand-in for imos.Data.Model.Basisdaten.UsersGroupHardlockPrinciple: a licence feature a user group may ignore (table USERSGROUPHARDLOCKPRINCIPLE, key ID).
namespace imos.Data.Model.Basisdaten
{
    public class UsersGroupHardlockPrinciple : ImosDataBase
    {
        public UsersGroupHardlockPrinciple(ISQLConnect sqlConnect) : base(sqlConnect, "USERSGROUPHARDLOCKPRINCIPLE", "ID") { }

        public int Id { get => Get<int>("ID"); set => Set("ID", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }
    }
}
