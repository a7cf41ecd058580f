// Stand-in for imos.Data.Model.Basisdaten.DRAWER_KASTENTIEFE: whether the drawers' box depths differ.
namespace imos.Data.Model.Basisdaten
{
    public enum DRAWER_KASTENTIEFE
    {
        UNTERSCHIEDLICH,
        FIX,
    }
}
