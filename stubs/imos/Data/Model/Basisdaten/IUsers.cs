// Stand-in for imos.Data.Model.Basisdaten.IUsers: a user (table USERS, key IMOSUSER).
namespace imos.Data.Model.Basisdaten
{
    public interface IUsers : IimosData
    {
        string Comment { get; set; }

        int Principle_Id { get; set; }

        int Range_Id { get; set; }

        int Rights { get; set; }

        string UserCalcPrinciple { get; set; }
    }
}
