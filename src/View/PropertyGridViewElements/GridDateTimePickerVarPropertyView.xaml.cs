/*
 * Code-behind for the grid date-time picker view. Unlike the non-grid picker, it skips the
 * column-width helper and only stops GotFocus from bubbling to its containers.
 */
using System.Windows;
using System.Windows.Controls;
using ElementManagerControl.Services.Views;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    public partial class GridDateTimePickerVarPropertyView : UserControl
    {
        public GridDateTimePickerVarPropertyView()
        {
            InitializeComponent();
            GotFocus += GridDateTimePickerPropertyView_GotFocus;
        }

        private void GridDateTimePickerPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }
    }
}
