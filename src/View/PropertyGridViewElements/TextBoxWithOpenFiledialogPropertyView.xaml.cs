/*
 * Sets up a property grid row whose text box is paired with a file dialog. It applies the shared
 * column-width setup to the grid and value box, and stops GotFocus at this control.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Views;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für TextBoxWithOpenFiledialogPropertyView.xaml
    /// </summary>
    public partial class TextBoxWithOpenFiledialogPropertyView : UserControl
    {
        public TextBoxWithOpenFiledialogPropertyView()
        {
            InitializeComponent();
            this.GotFocus += TextBoxPropertyView_GotFocus;
            new PropertyViewColumnWidths().Init(this, this.textBoxGrid, this.TextBoxValue);
        }

        private void TextBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            // Marking the event handled keeps GotFocus from bubbling up from this row to the
            // elements around it.
            e.Handled = true;
        }
    }
}
