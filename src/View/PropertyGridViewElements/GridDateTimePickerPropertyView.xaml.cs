/*
 * Hosts a date-time picker cell of the property grid and stops its GotFocus event at this control,
 * so the bubbling event does not reach handlers higher up the tree.
 */
using System.Windows.Controls;
using System.Windows;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaction logic for GridDateTimePickerPropertyView.xaml
    /// </summary>
    public partial class GridDateTimePickerPropertyView : UserControl
    {
        public GridDateTimePickerPropertyView()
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
