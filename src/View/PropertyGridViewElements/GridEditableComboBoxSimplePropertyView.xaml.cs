/*
 * Code-behind for the grid form of the editable combo box. It stops focus events at this control
 * and gives the validation rule a proxy to the view model on load. When an item is pressed, it
 * sets that item as the view model's selection. Unlike the non-grid form, it does not use the
 * column-width helper and has no context-menu handler.
 */
using System.Windows;
using System.Windows.Controls;
using ElementManagerControl.Services.Views;
using imos.Data.Model.Basisdaten;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using Telerik.Windows.Controls;


namespace ElementManagerControl.View.PropertyGridViewElements
{
    public partial class GridEditableComboBoxSimplePropertyView : UserControl
    {
        public GridEditableComboBoxSimplePropertyView()
        {
            InitializeComponent();
            GotFocus += ComboBoxPropertyView_GotFocus;
            // The value's rule checks the text against the field's list, so it gets the field.
            Loaded += (s, e) => ValueValidationRule.ValueProxy = new HelperClassen.ValueProxy { PropertyViewModel = DataContext as EditableComboBoxSimplePropertyViewModel };
        }

        private void ComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Here the DataContext must be an EditableComboBoxSimplePropertyViewModel, the same type
        /// the validation proxy uses. The selection is set only when the sender is a
        /// RadComboBoxItem holding a DataListElement; otherwise nothing changes.
        /// </summary>
        private void cmbItem_PreviewMouseDown(object sender, object e)
        {
            var viewModel = comboBox.DataContext as EditableComboBoxSimplePropertyViewModel;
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
