// Stand-in for Telerik.Windows.Controls.GridViewDeletingEventArgs: rows are about to be deleted from a grid; Cancel keeps them.
using System.ComponentModel;

namespace Telerik.Windows.Controls
{
    public class GridViewDeletingEventArgs : CancelEventArgs
    {
    }
}
