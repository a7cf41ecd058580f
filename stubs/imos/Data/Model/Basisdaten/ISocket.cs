// Stand-in for imos.Data.Model.Basisdaten.ISocket: a record of table SOCKET of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Basisdaten
{
    public interface ISocket : IimosData
    {
    }
}
