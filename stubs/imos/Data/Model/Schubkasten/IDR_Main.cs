// Stand-in for imos.Data.Model.Schubkasten.IDR_Main: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Schubkasten
{
    public interface IDR_Main : IimosData
    {
    }
}
