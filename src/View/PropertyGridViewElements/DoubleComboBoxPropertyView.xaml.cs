using ElementManagerControl.Services.Views;
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für DoubleComboBoxPropertyView.xaml
    /// </summary>
    public partial class DoubleComboBoxPropertyView : UserControl
    {
        /// <summary>
        /// Row editor with two combo boxes; registers focus swallowing and column width alignment
        /// once, at construction.
        /// </summary>
        public DoubleComboBoxPropertyView()
        {
            InitializeComponent();

            // GotFocus bubbles, so marking it handled here keeps the parent from pulling focus
            // back while the user works in this row.
            this.GotFocus += DoubleComboBoxPropertyView_GotFocus;

            // The helper instance is not stored; Init receives this control, the grid and the
            // value column, so the alignment must outlive this local.
            var PropertyViewColumnWidths = new PropertyViewColumnWidths();
            PropertyViewColumnWidths.Init(this, doubleComboBoxGrid, ComboboxValue);
        }

        /// <summary>
        /// Eat Focus Events, because parents sets focus back to this control In this special Context of FavComboBox(Double) true
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoubleComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }
    }
}
