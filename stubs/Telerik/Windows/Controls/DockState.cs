// Stand-in for Telerik.Windows.Controls.DockState: where a split container docks (same order as WPF's Dock).
namespace Telerik.Windows.Controls
{
    public enum DockState
    {
        DockedLeft,
        DockedTop,
        DockedRight,
        DockedBottom
    }
}
