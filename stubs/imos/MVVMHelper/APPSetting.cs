// Stand-in for imos.MVVMHelper.APPSetting: the names of settings that the host keeps in IApplicationSettings.
namespace imos.MVVMHelper
{
    public static class APPSetting
    {
        /// <summary>The handle of the host's main window, the owner of the host's dialogs.</summary>
        public const string MAIN_WINDOW_HANDLE = "MAIN_WINDOW_HANDLE";
    }
}
