// Stand-in for Telerik.Windows.Controls.RadGridViewCommands: the grid commands; GridViewDataControl handles Delete.
using System.Windows.Input;

namespace Telerik.Windows.Controls
{
    public static class RadGridViewCommands
    {
        public static ICommand Delete { get; } = new RoutedUICommand("Delete", "Delete", typeof(RadGridViewCommands));
    }
}
