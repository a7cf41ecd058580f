// Stand-in for imos.Data.Model.Basisdaten.DRAWER_BEZUGSCHIENE: the rail a drawer refers to.
namespace imos.Data.Model.Basisdaten
{
    public enum DRAWER_BEZUGSCHIENE
    {
        UNTEN,
        MITTE,
        OBEN,
    }
}
