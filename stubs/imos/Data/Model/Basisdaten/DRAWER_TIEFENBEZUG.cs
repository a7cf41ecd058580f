// Stand-in for imos.Data.Model.Basisdaten.DRAWER_TIEFENBEZUG: the side a drawer's depth refers to.
namespace imos.Data.Model.Basisdaten
{
    public enum DRAWER_TIEFENBEZUG
    {
        KURZE_SEITE,
        LANGE_SEITE,
    }
}
