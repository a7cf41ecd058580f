// Stand-in for Telerik.Windows.Controls.SortingState: the sort state of a grid column.
namespace Telerik.Windows.Controls
{
    public enum SortingState
    {
        None,
        Ascending,
        Descending
    }
}
