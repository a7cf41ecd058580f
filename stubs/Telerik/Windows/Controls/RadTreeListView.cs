// Stand-in for Telerik.Windows.Controls.RadTreeListView: a WPF DataGrid (through GridViewDataControl) whose rows are TreeListViewRow.
using System.Windows;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.TreeListView;

namespace Telerik.Windows.Controls
{
    public class RadTreeListView : GridViewDataControl
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new TreeListViewRow();
        }
    }
}
