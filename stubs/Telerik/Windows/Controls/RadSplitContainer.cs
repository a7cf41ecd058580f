// Stand-in for Telerik.Windows.Controls.RadSplitContainer: a WPF DockPanel of pane groups, docked inside RadDocking at its InitialPosition.
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Unlike Telerik's RadSplitContainer, this DockPanel draws no splitters to resize its groups.
    /// </summary>
    public class RadSplitContainer : DockPanel
    {
        public static readonly DependencyProperty InitialPositionProperty =
            DependencyProperty.Register("InitialPosition", typeof(DockState), typeof(RadSplitContainer), new PropertyMetadata(DockState.DockedLeft, OnInitialPositionChanged));

        public DockState InitialPosition
        {
            get { return (DockState)GetValue(InitialPositionProperty); }
            set { SetValue(InitialPositionProperty, value); }
        }

        private static void OnInitialPositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DockPanel.SetDock((UIElement)d, (Dock)(DockState)e.NewValue);
        }
    }
}
