// Stand-in for imos.Data.Model.Basisdaten.IUsersGroupAttribute: an attribute of a user group (table USERSGROUPATTRIBUTE: PARENT, ATTRIBUTE).
namespace imos.Data.Model.Basisdaten
{
    public interface IUsersGroupAttribute : IimosData
    {
    }
}
