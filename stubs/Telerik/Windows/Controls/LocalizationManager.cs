// Stand-in for Telerik.Windows.Controls.LocalizationManager: the process-wide localization service of the Telerik controls.
namespace Telerik.Windows.Controls
{
    public class LocalizationManager
    {
        public static LocalizationManager Manager { get; set; }
    }
}
