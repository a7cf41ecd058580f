// Stand-in for Telerik.Windows.Controls.RadComboBoxItem: a WPF ComboBoxItem.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadComboBoxItem : ComboBoxItem
    {
    }
}
