// Stand-in for WPFFramework.HelperClassen.EnumModus: the modes a settings page is shown in (the values the code names).
namespace WPFFramework.HelperClassen
{
    public enum EnumModus
    {
        eEdit,
        eShowVerlauf,
    }
}
