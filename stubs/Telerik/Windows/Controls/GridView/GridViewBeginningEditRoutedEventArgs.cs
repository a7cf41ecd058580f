// Stand-in for Telerik.Windows.Controls.GridView.GridViewBeginningEditRoutedEventArgs: a cell edit that is about to start and may be cancelled.
using System.ComponentModel;

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewBeginningEditRoutedEventArgs : CancelEventArgs
    {
        public GridViewBeginningEditRoutedEventArgs(GridViewCell cell)
        {
            Cell = cell;
        }

        public GridViewCell Cell { get; }
    }
}
