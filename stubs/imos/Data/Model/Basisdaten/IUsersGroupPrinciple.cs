// Stand-in for imos.Data.Model.Basisdaten.IUsersGroupPrinciple: a user group (table USERSGROUPPRINCIPLE, key ID).
namespace imos.Data.Model.Basisdaten
{
    public interface IUsersGroupPrinciple : IimosData
    {
        string Comment { get; set; }

        string Enable_Catalog { get; set; }

        int Id { get; set; }
    }
}
