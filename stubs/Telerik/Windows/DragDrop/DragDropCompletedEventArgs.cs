// Stand-in for Telerik.Windows.DragDrop.DragDropCompletedEventArgs: a drag has ended.
using System.Windows;

namespace Telerik.Windows.DragDrop
{
    public class DragDropCompletedEventArgs : RoutedEventArgs
    {
        public DragDropCompletedEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }
    }
}
