// Stand-in for Telerik.Windows.DragDrop.DragVisual: the content shown while dragging (WPF's DragDrop shows none, so it is only kept).
using System.Windows.Controls;

namespace Telerik.Windows.DragDrop
{
    public class DragVisual : ContentControl
    {
    }
}
