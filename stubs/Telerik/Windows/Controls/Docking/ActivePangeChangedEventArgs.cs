// Stand-in for Telerik.Windows.Controls.Docking.ActivePangeChangedEventArgs: the newly active pane of a RadDocking.
using System;

namespace Telerik.Windows.Controls.Docking
{
    public class ActivePangeChangedEventArgs : EventArgs
    {
        public ActivePangeChangedEventArgs(RadPane newPane)
        {
            NewPane = newPane;
        }

        public RadPane NewPane { get; }
    }
}
