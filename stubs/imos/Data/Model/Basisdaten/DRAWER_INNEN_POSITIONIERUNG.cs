// Stand-in for imos.Data.Model.Basisdaten.DRAWER_INNEN_POSITIONIERUNG: from where an inner drawer is placed.
namespace imos.Data.Model.Basisdaten
{
    public enum DRAWER_INNEN_POSITIONIERUNG
    {
        VON_UNTEN,
        VON_OBEN,
    }
}
