// Stand-in for imos.Data.Model.Basisdaten.Users: a user (table USERS, key IMOSUSER).
namespace imos.Data.Model.Basisdaten
{
    public class Users : ImosDataBase, IUsers
    {
        public Users(ISQLConnect sqlConnect) : base(sqlConnect, "USERS", "IMOSUSER") { }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public string ImosUser { get => Get<string>("IMOSUSER"); set => Set("IMOSUSER", value); }

        public int Principle_Id { get => Get<int>("PRINCIPLE_ID"); set => Set("PRINCIPLE_ID", value); }

        public int Range_Id { get => Get<int>("RANGE_ID"); set => Set("RANGE_ID", value); }

        public int Rights { get => Get<int>("RIGHTS"); set => Set("RIGHTS", value); }

        public string UserCalcPrinciple { get => Get<string>("USERCALCPRINCIPLE"); set => Set("USERCALCPRINCIPLE", value); }

        /// <summary>Reads the user of that name; 1, or -1 when there is none.</summary>
        public int Read(string name) => Read(Where("IMOSUSER", name));
    }
}
