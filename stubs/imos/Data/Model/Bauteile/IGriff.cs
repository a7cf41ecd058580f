// Stand-in for imos.Data.Model.Bauteile.IGriff: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Bauteile
{
    public interface IGriff : IimosData
    {
    }
}
