// Stand-in for imos.Data.Model.Basisdaten.DRAWER_KASTENVERSCHIEBUNG: what a drawer's shift moves.
namespace imos.Data.Model.Basisdaten
{
    public enum DRAWER_KASTENVERSCHIEBUNG
    {
        KASTEN,
        SCHIENE,
    }
}
