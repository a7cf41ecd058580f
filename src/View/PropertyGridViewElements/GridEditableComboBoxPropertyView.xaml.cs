/*
 * Code-behind for an editable combo box row in a grid. Focus arriving at the control stops there.
 * A context-menu request opens the combo's menu at the pointer when the view model's
 * ContextMenuVisibility is true and is swallowed when it is false. Losing focus runs the view
 * model's LostFocusCommand if one is present and can execute.
 */
using ElementManagerControl.Services.Views;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using Telerik.Windows.Controls;
using WPFFramework.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für GridEditableComboBoxPropertyView.xaml
    /// </summary>
    public partial class GridEditableComboBoxPropertyView : UserControl
    {
        public GridEditableComboBoxPropertyView()
        {
            InitializeComponent();
            GotFocus += ComboBoxPropertyView_GotFocus;
        }

        private void ComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Leaves the event unhandled only when the data context is not a BasePropertyViewModel or
        /// the sender is not a RadComboBox; otherwise the default menu opening is always stopped.
        /// </summary>
        private void RadComboBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            if (!(this.DataContext is BasePropertyViewModel context)) return;
            if (context.ContextMenuVisibility)
            {
                if (!(sender is RadComboBox)) return;
                ContextMenu currentContextMenu = comboBox.ContextMenu;
                currentContextMenu.PlacementTarget = (UIElement) comboBox;
                currentContextMenu.Placement = PlacementMode.Relative;
                // The pointer position is read relative to the combo box, so the menu's corner
                // lands where the user clicked.
                currentContextMenu.HorizontalOffset = Mouse.GetPosition((IInputElement) comboBox).X;
                currentContextMenu.VerticalOffset = Mouse.GetPosition((IInputElement) comboBox).Y;
                currentContextMenu.IsOpen = true;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Leaving the box runs the view model's LostFocusCommand, which puts the text back to the
        /// selected item unless the page turned the command off.
        /// </summary>
        private void comboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // A null or non-matching data context yields a null command, and nothing runs.
            var command = (DataContext as EditableComboBoxPropertyViewModel)?.LostFocusCommand;
            if (command != null && command.CanExecute(null))
                command.Execute(null);
        }
    }
}
