// Stand-in for Telerik.Windows.Controls.RadExpander: a WPF Expander that raises PreviewExpanded before it expands.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadExpander : Expander
    {
        public static readonly RoutedEvent PreviewExpandedEvent =
            EventManager.RegisterRoutedEvent("PreviewExpanded", RoutingStrategy.Tunnel, typeof(EventHandler<RadRoutedEventArgs>), typeof(RadExpander));

        public event EventHandler<RadRoutedEventArgs> PreviewExpanded
        {
            add { AddHandler(PreviewExpandedEvent, value); }
            remove { RemoveHandler(PreviewExpandedEvent, value); }
        }

        protected override void OnExpanded()
        {
            // Handled does not cancel the expanding here, unlike in Telerik's expander.
            RaiseEvent(new RadRoutedEventArgs(PreviewExpandedEvent, this));
            base.OnExpanded();
        }
    }
}
