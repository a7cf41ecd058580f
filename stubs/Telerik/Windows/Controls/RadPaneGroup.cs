// Stand-in for Telerik.Windows.Controls.RadPaneGroup: a WPF TabControl of RadPane tabs.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadPaneGroup : TabControl
    {
    }
}
