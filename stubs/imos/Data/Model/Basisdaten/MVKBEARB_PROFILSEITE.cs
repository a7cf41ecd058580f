// Stand-in for imos.Data.Model.Basisdaten.MVKBEARB_PROFILSEITE: the sides a profile machining runs along.
namespace imos.Data.Model.Basisdaten
{
    public enum MVKBEARB_PROFILSEITE
    {
        UMLAUFEND,
        RECHTS,
        BEIDSEITIG,
    }
}
