// Stand-in for imos.Data.Model.Basisdaten.WORKGROUP_MACHINING: the machining kinds of a machining group (column MACHINING).
namespace imos.Data.Model.Basisdaten
{
    public enum WORKGROUP_MACHINING
    {
        BOHRLOCH = 1,
        NUT = 2,
        RECHTECKTASCHE = 3,
        KREISTASCHE = 5,
        KONTUR = 7,
    }
}
