// Stand-in for imos.Data.Model.Basisdaten.UsersGroupAttribute: an attribute of a user group (table USERSGROUPATTRIBUTE: PARENT group ID, ATTRIBUTE).
namespace imos.Data.Model.Basisdaten
{
    public class UsersGroupAttribute : ImosDataBase, IUsersGroupAttribute
    {
        public UsersGroupAttribute(ISQLConnect sqlConnect) : base(sqlConnect, "USERSGROUPATTRIBUTE", "PARENT", "ATTRIBUTE") { }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public string AttributeValue { get => Get<string>("ATTRIBUTEVALUE"); set => Set("ATTRIBUTEVALUE", value); }

        public int Parent { get => Get<int>("PARENT"); set => Set("PARENT", value); }
    }
}
