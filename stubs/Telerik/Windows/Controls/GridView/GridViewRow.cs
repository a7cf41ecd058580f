// Stand-in for Telerik.Windows.Controls.GridView.GridViewRow: a WPF DataGridRow.
using System.Windows.Controls;

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewRow : DataGridRow
    {
    }
}
