// Stand-in for Telerik.Windows.Controls.GridView.ColumnSortDescriptor: sort a grid by one column in one direction.
using System.ComponentModel;
using System.Windows.Controls;

namespace Telerik.Windows.Controls.GridView
{
    public class ColumnSortDescriptor
    {
        public DataGridColumn Column { get; set; }

        public ListSortDirection SortDirection { get; set; }
    }
}
