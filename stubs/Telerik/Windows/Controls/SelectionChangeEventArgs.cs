// Stand-in for Telerik.Windows.Controls.SelectionChangeEventArgs: the selection of a grid has changed.
using System;

namespace Telerik.Windows.Controls
{
    public class SelectionChangeEventArgs : EventArgs
    {
    }
}
