/*
 * Code-behind for a property row with a combo box: it hands itself, its grid and its value box to
 * a column-width helper and keeps focus events from bubbling further.
 */
using System.Windows;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    using System.Windows.Controls;
    using ElementManagerControl.Services.Views;

    /// <summary>
    /// Interaction logic for CheckComboBoxPropertyView.xaml
    /// </summary>
    public partial class CheckComboBoxPropertyView : UserControl
    {
        public CheckComboBoxPropertyView()
        {
            InitializeComponent();

            GotFocus += CheckComboBoxPropertyView_GotFocus;

            var widthProvider = new PropertyViewColumnWidths();
            widthProvider.Init(this, comboBoxGrid, ComboBoxValue);
        }

        private void CheckComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            // Marking GotFocus handled ends its bubbling route here, so ancestors never see it.
            e.Handled = true;
        }
    }
}
