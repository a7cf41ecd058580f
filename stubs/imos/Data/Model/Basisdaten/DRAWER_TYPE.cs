// Stand-in for imos.Data.Model.Basisdaten.DRAWER_TYPE: how a drawer is built.
namespace imos.Data.Model.Basisdaten
{
    public enum DRAWER_TYPE
    {
        ZARGENSYSTEM,
        KAUFKASTEN,
        EIGENFERTIGUNG,
    }
}
