// Stand-in for WPFFramework.Services.EnumListType: the host's lists of enum values that a combo box can offer.
namespace WPFFramework.Services
{
    public enum EnumListType
    {
        QUAD,
        DimPoints,
        KALKULATIONSGRUPPEN,
    }
}
