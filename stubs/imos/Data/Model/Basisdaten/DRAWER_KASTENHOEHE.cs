// Stand-in for imos.Data.Model.Basisdaten.DRAWER_KASTENHOEHE: whether the drawers' box heights differ.
namespace imos.Data.Model.Basisdaten
{
    public enum DRAWER_KASTENHOEHE
    {
        UNTERSCHIEDLICH,
        FIX,
    }
}
