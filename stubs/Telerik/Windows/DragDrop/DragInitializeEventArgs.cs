// Stand-in for Telerik.Windows.DragDrop.DragInitializeEventArgs: a drag is starting; the handler sets what is dragged or cancels.
using System.Windows;

namespace Telerik.Windows.DragDrop
{
    public class DragInitializeEventArgs : RoutedEventArgs
    {
        public DragInitializeEventArgs(RoutedEvent routedEvent, object originalSource)
            : base(routedEvent, originalSource)
        {
        }

        public object Data { get; set; }

        public DragDropEffects AllowedEffects { get; set; }

        public object DragVisual { get; set; }

        public Point DragVisualOffset { get; set; }

        public Point RelativeStartPoint { get; set; }

        public bool Cancel { get; set; }
    }
}
