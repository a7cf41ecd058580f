/*
 * Code-behind for a text box cell of the property grid. Its constructor passes the control, its
 * grid and its value box to a PropertyViewColumnWidths instance that is not kept afterwards.
 * GotFocus is stopped at this control.
 */
using System.Windows;
using System.Windows.Controls;
using ElementManagerControl.Services.Views;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaction logic for GridTextBoxWithOpenFiledialogPropertyView.xaml
    /// </summary>
    public partial class GridTextBoxWithOpenFiledialogPropertyView : UserControl
    {
        public GridTextBoxWithOpenFiledialogPropertyView()
        {
            InitializeComponent();
            GotFocus += TextBoxPropertyView_GotFocus;
            new PropertyViewColumnWidths().Init(this, textBoxGrid, TextBoxValue);
        }

        private void TextBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }
    }
}
