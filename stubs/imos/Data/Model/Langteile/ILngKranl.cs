// Stand-in for imos.Data.Model.Langteile.ILngKranl: a cornice (table LNG_KRANL).
namespace imos.Data.Model.Langteile
{
    public interface ILngKranl : ILng
    {
    }
}
