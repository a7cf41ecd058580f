/*
 * Code-behind for an editable combo box view. It stops focus events at this control and shares its
 * grid with the column-width helper. On load it gives the validation rule a proxy to the
 * EditableComboBoxSimplePropertyViewModel. It opens the context menu at the cursor when the view
 * model permits it. It also sets the view model's selection when an item is pressed.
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
    public partial class EditableComboBoxSimplePropertyView : UserControl
    {
        public EditableComboBoxSimplePropertyView()
        {
            InitializeComponent();
            GotFocus += ComboBoxPropertyView_GotFocus;
            new PropertyViewColumnWidths().Init(this, comboBoxGrid, ComboBoxValue);
            // The value's rule checks the text against the field's list, so it gets the field.
            Loaded += (s, e) => ValueValidationRule.ValueProxy = new HelperClassen.ValueProxy { PropertyViewModel = DataContext as EditableComboBoxSimplePropertyViewModel };
        }

        private void ComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Works like the other combo views' handler, but does not update the Text binding source
        /// before showing the menu.
        /// </summary>
        private void comboBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var vm = DataContext as BasePropertyViewModel;
            if (vm == null)
                return;

            if (vm.ContextMenuVisibility)
            {
                var comboBoxElement = sender as RadComboBox;
                if (comboBoxElement == null)
                    return;

                var menu = comboBox.ContextMenu;
                menu.PlacementTarget = comboBox;
                menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Relative;

                menu.HorizontalOffset = Mouse.GetPosition(comboBox).X;
                menu.VerticalOffset = Mouse.GetPosition(comboBox).Y;

                menu.IsOpen = true;
            }

            // Handling the event in every branch that gets here keeps WPF from opening the menu
            // itself, so the menu shows only through IsOpen above.
            e.Handled = true;
        }

        /// <summary>
        /// Selection is set directly from the pressed item's content. It silently does nothing
        /// unless the combo box's DataContext is an EditableComboBoxAndButtonPropertyViewModel, the
        /// sender is a RadComboBoxItem and its content is a DataListElement.
        /// </summary>
        private void cmbItem_PreviewMouseDown(object sender, object e)
        {
            var viewModel = comboBox.DataContext as EditableComboBoxAndButtonPropertyViewModel;
            if (viewModel == null)
            {
                return;
            }

            var item = sender as RadComboBoxItem;
            if (item == null)
            {
                return;
            }

            var data = item.Content as DataListElement;
            if (data == null)
            {
                return;
            }

            viewModel.SelectedItem = data;
        }
    }
}
