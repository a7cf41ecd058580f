/*
 * Sets up a property grid row with a text box and a button. It applies the shared column-width
 * setup to the row's grid and value box, and keeps GotFocus from leaving the control.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Views;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für TextBoxWithButtonPropertyView.xaml
    /// </summary>
    public partial class TextBoxWithButtonPropertyView : UserControl
    {
        public TextBoxWithButtonPropertyView()
        {
            InitializeComponent();
            this.GotFocus += TextBoxPropertyView_GotFocus;
            new PropertyViewColumnWidths().Init(this, this.textBoxGrid, this.TextBoxValue);
        }

        private void TextBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            // Handling GotFocus here stops the routed event before it reaches the elements around
            // this row.
            e.Handled = true;
        }
    }
}
