/*
 * Code-behind for a property row with a text box: it hands itself, its grid and its value box to a
 * column-width helper and keeps focus events from reaching the containing list.
 */
using System.Windows;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    using System.Windows.Controls;
    using ElementManagerControl.Services.Views;

    /// <summary>
    /// Interaction logic for CheckTextBoxPropertyView.xaml
    /// </summary>
    public partial class CheckTextBoxPropertyView : UserControl
    {
        public CheckTextBoxPropertyView()
        {
            InitializeComponent();

            GotFocus += CheckTextBoxPropertyView_GotFocus;

            var widthProvider = new PropertyViewColumnWidths();
            widthProvider.Init(this, checkTextBoxGrid, TextBoxValue);
        }

        private void CheckTextBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            // A handled GotFocus stops bubbling here, so ancestors skip their own focus handling.
            e.Handled = true;
        }
    }
}
