// Stand-in for Telerik.Windows.Controls.TreeListView.TreeListViewRow: the row of a RadTreeListView (a GridViewRow).
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls.TreeListView
{
    public class TreeListViewRow : GridViewRow
    {
    }
}
