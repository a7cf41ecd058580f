/*
 * A Telerik DragDropBehavior over DragDropState that adds nothing and inherits all its drag-drop
 * handling.
 */
using Telerik.Windows.DragDrop;
using Telerik.Windows.DragDrop.Behaviors;

namespace ElementManagerControl.Dialogs.Variable.Behaviors
{
    public class VariableDragDropBehavior : DragDropBehavior<DragDropState>
    {
    }
}
