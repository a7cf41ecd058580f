// Stand-in for imos.Data.Model.Connections.IConnectionSitu: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Connections
{
    public interface IConnectionSitu : IimosData
    {
    }
}
