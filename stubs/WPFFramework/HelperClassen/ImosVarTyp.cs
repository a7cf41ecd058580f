// Stand-in for WPFFramework.HelperClassen.ImosVarTyp: the variable kinds that the host's formula editor offers; they share their numbers with IMOSVARIABLELIST_TYPE.
namespace WPFFramework.HelperClassen
{
    public enum ImosVarTyp
    {
        ImosVarNum = (int)IMOSVARIABLELIST_TYPE.NUMERISCH,
        ImosVarString = (int)IMOSVARIABLELIST_TYPE.STRING,
        iva_Double = (int)IMOSVARIABLELIST_TYPE.iva_Double,
        iva_String = (int)IMOSVARIABLELIST_TYPE.iva_String,
        PXM = 1000,
        TEMPLATE_ZIEL_PARAMETER,
    }
}
