// Stand-in for Telerik.Windows.Controls.GridView.GridViewColumnCollection: the columns of a grid (the DataGrid's own column list), also found by unique name.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewColumnCollection : Collection<DataGridColumn>
    {
        public GridViewColumnCollection(IList<DataGridColumn> columns)
            : base(columns)
        {
        }

        public DataGridColumn this[string uniqueName]
        {
            get { return this.OfType<GridViewColumn>().FirstOrDefault(column => column.UniqueName == uniqueName); }
        }
    }
}
