// Stand-in for imos.Data.Model.Basisdaten.UsersCollection: the users (table USERS).
namespace imos.Data.Model.Basisdaten
{
    public class UsersCollection : ImosCollection<IUsers>
    {
        public UsersCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Users(c)) { }
    }
}
