// Stand-in for Telerik.Windows.Controls.GridView.GridViewAddingNewEventArgs: a new row is being added to a grid.
using System;

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewAddingNewEventArgs : EventArgs
    {
        public GridViewAddingNewEventArgs(GridViewDataControl ownerGridViewItemsControl)
        {
            OwnerGridViewItemsControl = ownerGridViewItemsControl;
        }

        public GridViewDataControl OwnerGridViewItemsControl { get; }
    }
}
