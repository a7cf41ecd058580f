/*
 * Code-behind for the grid's editable data-list combo box. It loads its markup and marks GotFocus
 * handled, so focus moving into the editor does not reach handlers on the grid that contains it.
 */
using System.Windows;
using System.Windows.Controls;
using ElementManagerControl.Services.Views;
using imos.Data.Model.Basisdaten;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using Telerik.Windows.Controls;
using WPFFramework.ViewModel;


namespace ElementManagerControl.View.PropertyGridViewElements
{
    public partial class GridEditableDataListComboBoxPropertyView : UserControl
    {
        public GridEditableDataListComboBoxPropertyView()
        {
            InitializeComponent();
            GotFocus += GridEditableStringComboBoxPropertyView_GotFocus;
        }

        private void GridEditableStringComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }
    }
}
