// Stand-in for Telerik.Windows.Controls.RadDateTimePicker: a WPF DatePicker.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadDateTimePicker : DatePicker
    {
    }
}
