// Stand-in for imos.Data.Model.Langteile.ILngLichl: a light rail (table LNG_LICHL).
namespace imos.Data.Model.Langteile
{
    public interface ILngLichl : ILng
    {
    }
}
