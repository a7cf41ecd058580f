// Stand-in for imos.Data.Model.Basisdaten.IDesign: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Basisdaten
{
    public interface IDesign : IimosData
    {
    }
}
