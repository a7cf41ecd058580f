// Stand-in for Telerik.Windows.Controls.RadWatermarkTextBox: a WPF TextBox.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadWatermarkTextBox : TextBox
    {
    }
}
