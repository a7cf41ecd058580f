/*
 * Code-behind for a combo box view bound to a BasePropertyViewModel. It stops focus events at this
 * control and passes its grid and value element to the column-width helper. When the context menu
 * is about to open, it first pushes the typed text to the binding source. It then opens the combo
 * box's own menu at the mouse position, but only if the view model allows a context menu.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ElementManagerControl.Services.Views;
using imos.Data.Model.Basisdaten;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using Telerik.Windows.Controls;
using WPFFramework.ViewModel;


namespace ElementManagerControl.View.PropertyGridViewElements
{
    public partial class DbRelComboBoxPropertyView : UserControl
    {
        public DbRelComboBoxPropertyView()
        {
            InitializeComponent();
            GotFocus += ComboBoxPropertyView_GotFocus;
            new PropertyViewColumnWidths().Init(this, comboBoxGrid, ComboBoxValue);
        }

        private void ComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        private void RadComboBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var vm = DataContext as BasePropertyViewModel;
            // Without a BasePropertyViewModel the event is left unhandled, so WPF's default
            // context menu handling still runs.
            if (vm == null)
                return;

            if (vm.ContextMenuVisibility)
            {
                // Typed text is written to the source before the menu opens, so menu commands act
                // on what is shown rather than on an older bound value.
                var bindingExpression = comboBox.GetBindingExpression(RadComboBox.TextProperty);
                bindingExpression?.UpdateSource();

                var comboBoxElement = sender as RadComboBox;
                if (comboBoxElement == null)
                    return;

                var menu = comboBox.ContextMenu;
                menu.PlacementTarget = comboBox;
                menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Relative;

                // GetPosition is relative to the combo box, as is the Relative placement. A right
                // click at (40, 12) inside it opens the menu 40 right and 12 down from its
                // top-left corner.
                menu.HorizontalOffset = Mouse.GetPosition(comboBox).X;
                menu.VerticalOffset = Mouse.GetPosition(comboBox).Y;

                menu.IsOpen = true;
            }

            // Handled is set even when ContextMenuVisibility is false, which stops WPF from
            // opening the menu on its own; in that case no menu appears.
            e.Handled = true;
        }
    }
}
