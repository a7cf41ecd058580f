// Stand-in for Telerik.Windows.DragDrop.Behaviors.DragDropState: the state of a drag handed to a DragDropBehavior.
namespace Telerik.Windows.DragDrop.Behaviors
{
    public class DragDropState
    {
    }
}
