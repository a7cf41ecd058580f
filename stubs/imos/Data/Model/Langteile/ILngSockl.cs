// Stand-in for imos.Data.Model.Langteile.ILngSockl: a plinth (table LNG_SOCKL).
namespace imos.Data.Model.Langteile
{
    public interface ILngSockl : ILng
    {
    }
}
