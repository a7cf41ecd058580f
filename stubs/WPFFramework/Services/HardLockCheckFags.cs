// Stand-in for WPFFramework.Services.HardLockCheckFags: how a licence feature is checked.
namespace WPFFramework.Services
{
    public enum HardLockCheckFags
    {
        AllowSessionCheck,
        Common,
        HLCF_CHECK_PERMANENT,
        LoginErlaubt,
        Offline,
        SAVE_CHECK,
        SilentMode,
        TOTAL,
    }
}
