using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaction logic for FlatGroupPropertyView.xaml
    /// </summary>
    public partial class FlatGroupPropertyView : UserControl
    {
        /// <summary>
        /// Group header row; only swallows focus so the parent grid does not take focus back.
        /// </summary>
        public FlatGroupPropertyView()
        {
            InitializeComponent();

            this.GotFocus += FlatGroupPropertyView_GotFocus;
        }

        /// <summary>
        /// Eat Focus Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlatGroupPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            // do not bubble
            e.Handled = true;
        }
    }
}
