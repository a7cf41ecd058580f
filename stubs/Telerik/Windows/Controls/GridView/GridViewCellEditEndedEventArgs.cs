// Stand-in for Telerik.Windows.Controls.GridView.GridViewCellEditEndedEventArgs: a cell edit has ended.
using System;

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewCellEditEndedEventArgs : EventArgs
    {
    }
}
