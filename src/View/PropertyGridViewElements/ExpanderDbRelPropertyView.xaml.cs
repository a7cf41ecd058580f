using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using WPFFramework.ViewModel;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaction logic for ExpanderDbRelPropertyView.xaml
    /// </summary>
    public partial class ExpanderDbRelPropertyView : UserControl
    {
        /// <summary>
        /// Relation row with an expander; it only swallows focus so the parent does not take focus
        /// back on expand or collapse.
        /// </summary>
        public ExpanderDbRelPropertyView()
        {
            InitializeComponent();

            this.GotFocus += ExpanderDbRelPropertyView_GotFocus;
        }

        /// <summary>
        /// Eat Focus Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ExpanderDbRelPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            // do not bubble
            e.Handled = true;
        }

        /// <summary>
        /// Mouse up event Handler
        /// </summary>
        private void ExpanderGrid_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Nothing to do here
        }

        /// <summary>
        /// Left empty on purpose; the XAML still points at this handler, so removing it breaks the
        /// build.
        /// </summary>
        private void ExpanderGrid_PreviewExpanded_1(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
        }
    }
}
