// Stand-in for Telerik.Windows.Controls.GridView.GridViewCell: the cell an edit starts in, its row item and its column.
namespace Telerik.Windows.Controls.GridView
{
    public class GridViewCell
    {
        public GridViewCell(object dataContext, GridViewColumn column)
        {
            DataContext = dataContext;
            Column = column;
        }

        public object DataContext { get; }

        public GridViewColumn Column { get; }
    }
}
