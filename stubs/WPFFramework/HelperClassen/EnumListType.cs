// Stand-in for WPFFramework.HelperClassen.EnumListType: the host's lists of enum values that a combo box can offer.
namespace WPFFramework.HelperClassen
{
    public enum EnumListType
    {
        QUAD,
        DimPoints,
        KALKULATIONSGRUPPEN,
    }
}
