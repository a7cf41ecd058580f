// Stand-in for imos.Data.Model.Langteile.ILngArbpl: a worktop (table LNG_ARBPL).
namespace imos.Data.Model.Langteile
{
    public interface ILngArbpl : ILng
    {
    }
}
