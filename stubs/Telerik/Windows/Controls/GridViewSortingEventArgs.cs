// Stand-in for Telerik.Windows.Controls.GridViewSortingEventArgs: a grid column is about to be sorted; Cancel leaves the sort to the handler.
using System.ComponentModel;
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls
{
    public class GridViewSortingEventArgs : CancelEventArgs
    {
        public GridViewSortingEventArgs(GridViewDataControl dataControl, DataGridColumn column, SortingState oldSortingState)
        {
            DataControl = dataControl;
            Column = column;
            OldSortingState = oldSortingState;
        }

        public GridViewDataControl DataControl { get; }

        public DataGridColumn Column { get; }

        public SortingState OldSortingState { get; }

        public SortingState NewSortingState { get; set; }
    }
}
