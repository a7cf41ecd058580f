/*
 * Code-behind for a combo box view with a check box: it loads its markup and keeps focus events
 * from bubbling past it to parent elements.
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
    public partial class ComboBoxWithCheckBoxPropertyView : UserControl
    {
        public ComboBoxWithCheckBoxPropertyView()
        {
            InitializeComponent();
            GotFocus += ComboBoxPropertyView_GotFocus;
        }

        private void ComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            // Marking the bubbling GotFocus event handled here means ancestor handlers that do not
            // ask for handled events never see focus moving into this view.
            e.Handled = true;
        }
    }
}
