// Stand-in for Telerik.Windows.Controls.RadDocking: a WPF DockPanel that docks its split containers and fills the rest with DocumentHost.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls.Docking;

namespace Telerik.Windows.Controls
{
    public class RadDocking : DockPanel
    {
        public static readonly DependencyProperty DocumentHostProperty =
            DependencyProperty.Register("DocumentHost", typeof(UIElement), typeof(RadDocking), new PropertyMetadata(null, OnDocumentHostChanged));

        private RadPane _activePane;

        public event EventHandler<ActivePangeChangedEventArgs> ActivePaneChanged;

        public UIElement DocumentHost
        {
            get { return (UIElement)GetValue(DocumentHostProperty); }
            set { SetValue(DocumentHostProperty, value); }
        }

        private static void OnDocumentHostChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var docking = (RadDocking)d;
            docking.Children.Remove(e.OldValue as UIElement);
            if (e.NewValue is UIElement host)
            {
                docking.Children.Add(host);
            }
        }

        /// <summary>The document host is the last child, so it fills what the split containers leave.</summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            var host = DocumentHost;
            if (host != null && Children.IndexOf(host) != Children.Count - 1)
            {
                Children.Remove(host);
                Children.Add(host);
            }
        }

        /// <summary>A pane becomes active when the user presses the mouse inside it.</summary>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);
            var element = e.OriginalSource as DependencyObject;
            while (element != null && !(element is RadPane))
            {
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }
            if (element is RadPane pane && pane != _activePane)
            {
                _activePane = pane;
                ActivePaneChanged?.Invoke(this, new ActivePangeChangedEventArgs(pane));
            }
        }
    }
}
