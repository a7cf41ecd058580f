/*
 * Code-behind for a property-grid row with an editable combo box and a button. Focus arriving at
 * the control stops there. When the view model allows a context menu, the combo's own menu opens
 * at the mouse pointer; otherwise the menu is suppressed. A preview mouse-down on an item writes
 * that item's DataListElement to the view model's SelectedItem.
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
using System.Windows.Input;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für EditableComboBoxAndButtonPropertyView.xaml
    /// </summary>
    public partial class EditableComboBoxAndButtonPropertyView : UserControl
    {
        public EditableComboBoxAndButtonPropertyView()
        {
            InitializeComponent();
            GotFocus += ComboBoxPropertyView_GotFocus;

            var viewColumnWidths = new PropertyViewColumnWidths();
            viewColumnWidths.Init(this, this.comboBoxGrid, this.ComboBoxValue);
        }

        private void ComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// The event is left unhandled only if the data context is not a BasePropertyViewModel or
        /// the sender is not a RadComboBox.
        /// </summary>
        private void comboBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            if (!(this.DataContext is BasePropertyViewModel context)) return;
            if (context.ContextMenuVisibility)
            {
                if (!(sender is RadComboBox)) return;
                ContextMenu currentContextMenu = comboBox.ContextMenu;
                currentContextMenu.PlacementTarget = (UIElement) comboBox;
                currentContextMenu.Placement = PlacementMode.Relative;
                // The offsets are relative to the combo box, so a right-click 40 px right of and
                // 10 px below its top-left corner gives 40 and 10 and puts the menu's corner at
                // the pointer.
                currentContextMenu.HorizontalOffset = Mouse.GetPosition((IInputElement) comboBox).X;
                currentContextMenu.VerticalOffset = Mouse.GetPosition((IInputElement) comboBox).Y;
                currentContextMenu.IsOpen = true;
            }

            // Marking the event handled stops the default opening, whether the menu was opened by
            // hand above or is disallowed.
            e.Handled = true;
        }

        /// <summary>
        /// The view model is read from the combo box's DataContext; a non-matching view model,
        /// sender or item content leaves SelectedItem untouched.
        /// </summary>
        private void cmbItem_PreviewMouseDown(object sender, object e)
        {
            var rcb = this.comboBox.DataContext as EditableComboBoxAndButtonPropertyViewModel;
            if(rcb == null) return;
            if (!(sender is RadComboBoxItem selectedItem)) return;
            if (!(selectedItem.Content is DataListElement content)) return;
            rcb.SelectedItem = content;
        }
    }
}
