// Stand-in for Telerik.Windows.Controls.GridView.GridViewDistinctValuesLoadingEventArgs: a column filter asks for the values to offer.
using System;
using System.Collections;
using System.Windows.Controls;

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewDistinctValuesLoadingEventArgs : EventArgs
    {
        public GridViewDistinctValuesLoadingEventArgs(DataGridColumn column)
        {
            Column = column;
        }

        public DataGridColumn Column { get; }

        public IEnumerable ItemsSource { get; set; }
    }
}
