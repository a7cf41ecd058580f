// Stand-in for imos.Data.Model.Basisdaten.IVerbind: a record of table VERBIND of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Basisdaten
{
    public interface IVerbind : IimosData
    {
    }
}
