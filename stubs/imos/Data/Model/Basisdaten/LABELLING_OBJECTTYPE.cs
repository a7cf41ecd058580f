// Stand-in for imos.Data.Model.Basisdaten.LABELLING_OBJECTTYPE: the kinds of object a labelling principle applies to.
namespace imos.Data.Model.Basisdaten
{
    public enum LABELLING_OBJECTTYPE
    {
        PLANPOSITION,
        ARTIKEL,
        TEILELISTE_POSITION,
        TEILELISTE_BAUTEIL,
        KANTE_TYPE,
        BEARBEITUNG_OPERATION,
    }
}
