// Stand-in for imos.Data.Model.Basisdaten.DRAWER_FUEHRUNG: the guidance of a drawer.
namespace imos.Data.Model.Basisdaten
{
    public enum DRAWER_FUEHRUNG
    {
        LINKS_RECHTS,
        OBEN_UNTEN,
    }
}
