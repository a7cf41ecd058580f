// Stand-in for Telerik.Windows.Controls.RadListBoxItem: a WPF ListBoxItem.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadListBoxItem : ListBoxItem
    {
    }
}
