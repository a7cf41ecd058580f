// Stand-in for imos.Data.Model.Basisdaten.IIdent: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Basisdaten
{
    public interface IIdent : IimosData
    {
    }
}
