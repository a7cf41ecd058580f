// Stand-in for imos.Data.Model.Langteile.ILngSockl: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Langteile
{
    public interface ILngSockl : ILng
    {
    }
}
