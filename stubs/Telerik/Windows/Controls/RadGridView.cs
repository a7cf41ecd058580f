// Stand-in for Telerik.Windows.Controls.RadGridView: a WPF DataGrid (through GridViewDataControl).
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls
{
    public class RadGridView : GridViewDataControl
    {
    }
}
