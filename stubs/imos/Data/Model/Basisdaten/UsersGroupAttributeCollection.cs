// Stand-in for imos.Data.Model.Basisdaten.UsersGroupAttributeCollection: the attributes of one user group (table USERSGROUPATTRIBUTE).
namespace imos.Data.Model.Basisdaten
{
    public class UsersGroupAttributeCollection : ImosCollection<IUsersGroupAttribute>
    {
        public UsersGroupAttributeCollection(ISQLConnect sqlConnect, int parent) : base(sqlConnect, c => new UsersGroupAttribute(c), Where("PARENT", parent)) { }
    }
}
