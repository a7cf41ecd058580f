// Stand-in for imos.Data.Model.Basisdaten.WORKGROUP_ENDFORM: the end shapes of a groove of a machining group (column ENDF).
namespace imos.Data.Model.Basisdaten
{
    public enum WORKGROUP_ENDFORM
    {
        ECKIG = 1,
        RUND = 2,
    }
}
