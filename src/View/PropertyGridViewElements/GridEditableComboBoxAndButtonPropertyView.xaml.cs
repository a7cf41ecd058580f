/*
 * Grid variant of the combo-box-and-button row. Focus arriving at the control stops there. A
 * preview mouse-down on a combo item sets that item's DataListElement as the SelectedItem of an
 * EditableComboBoxAndButtonPropertyViewModel.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Views;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Basisdaten;
using Telerik.Windows.Controls;
using WPFFramework.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für GridEditableComboBoxAndButtonPropertyView.xaml
    /// </summary>
    public partial class GridEditableComboBoxAndButtonPropertyView : UserControl
    {
        public GridEditableComboBoxAndButtonPropertyView()
        {
            InitializeComponent();
            GotFocus += ComboBoxPropertyView_GotFocus;
        }

        private void ComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Returns without change when the combo's data context is another type, the sender is not
        /// a RadComboBoxItem, or the item content is not a DataListElement.
        /// </summary>
        private void cmbItem_PreviewMouseDown(object sender, object e)
        {
            var rcb = this.comboBox.DataContext as EditableComboBoxAndButtonPropertyViewModel;
            if (rcb == null) return;
            if (!(sender is RadComboBoxItem selectedItem)) return;
            if (!(selectedItem.Content is DataListElement content)) return;
            rcb.SelectedItem = content;
        }
    }
}
