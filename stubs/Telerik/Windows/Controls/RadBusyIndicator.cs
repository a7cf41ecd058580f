// Stand-in for Telerik.Windows.Controls.RadBusyIndicator: a WPF ContentControl around its content.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadBusyIndicator : ContentControl
    {
    }
}
