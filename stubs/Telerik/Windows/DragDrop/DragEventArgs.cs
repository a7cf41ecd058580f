// Stand-in for Telerik.Windows.DragDrop.DragEventArgs: a drag is over or dropped on an element.
using System.Windows;

namespace Telerik.Windows.DragDrop
{
    public class DragEventArgs : RoutedEventArgs
    {
        public DragEventArgs(RoutedEvent routedEvent, object originalSource, IDataObject data, DragDropEffects effects)
            : base(routedEvent, originalSource)
        {
            Data = data;
            Effects = effects;
        }

        public IDataObject Data { get; }

        public DragDropEffects Effects { get; set; }
    }
}
