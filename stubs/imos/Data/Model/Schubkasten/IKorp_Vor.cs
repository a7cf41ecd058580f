// Stand-in for imos.Data.Model.Schubkasten.IKorp_Vor: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Schubkasten
{
    public interface IKorp_Vor : IimosData
    {
    }
}
