/*
 * Code-behind for the grid form of the combo box with check box. It loads its markup and marks
 * focus events handled so they do not bubble to the grid around it.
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
    public partial class GridComboBoxWithCheckBoxPropertyView : UserControl
    {
        public GridComboBoxWithCheckBoxPropertyView()
        {
            InitializeComponent();
            GotFocus += ComboBoxPropertyView_GotFocus;
        }

        private void ComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }
    }
}
