// Stand-in for Telerik.Windows.DragDrop.Behaviors.DragDropBehavior<TState>: the base of a list's drag-and-drop behaviour, here without overrides.
namespace Telerik.Windows.DragDrop.Behaviors
{
    public class DragDropBehavior<TState> where TState : DragDropState
    {
    }
}
