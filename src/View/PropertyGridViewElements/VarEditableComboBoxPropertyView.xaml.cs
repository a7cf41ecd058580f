/*
 * Code-behind for an editable combo box row. A right-click opens the combo box's context menu at
 * the mouse when the view model allows it and suppresses the menu otherwise; leaving the box runs
 * the view model's lost-focus command.
 */
namespace ElementManagerControl.View.PropertyGridViewElements
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using ElementManagerControl.Services.Views;
    using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
    using WPFFramework.ViewModel;

    /// <summary>
    ///     Interaktionslogik für VarEditableComboBoxPropertyView.xaml
    /// </summary>
    public partial class VarEditableComboBoxPropertyView : UserControl
    {
        public VarEditableComboBoxPropertyView()
        {
            InitializeComponent();

            GotFocus += ComboBoxPropertyView_GotFocus;

            var widthProvider = new PropertyViewColumnWidths();
            widthProvider.Init(this, comboBoxGrid, ComboBoxValue);
        }

        /// <summary>
        ///     Verhindert das die gesamte Zeile markiert wird.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        private void RadComboBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var viewModel = DataContext as BasePropertyViewModel;
            // Without a BasePropertyViewModel the event stays unhandled, and the default menu
            // behaviour applies.
            if (viewModel == null) return;

            if (viewModel.ContextMenuVisibility)
            {
                // A sender that is not a RadComboBox returns before the event is marked handled.
                if (!(sender is Telerik.Windows.Controls.RadComboBox radCombo))
                    return;

                ContextMenu contextMenu = comboBox.ContextMenu;
                contextMenu.PlacementTarget = comboBox;
                contextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Relative;
                // With Relative placement the mouse offsets put the menu at the cursor: a click at
                // (40, 12) opens it 40 right and 12 down from the box's top-left corner.
                contextMenu.HorizontalOffset = Mouse.GetPosition(comboBox).X;
                contextMenu.VerticalOffset = Mouse.GetPosition(comboBox).Y;
                contextMenu.IsOpen = true;
            }
            // Handling the event stops WPF from opening the menu itself, so when
            // ContextMenuVisibility is false no menu shows at all.
            e.Handled = true;
        }

        /// <summary>
        /// Leaving the box runs the view model's LostFocusCommand, which puts the text back to the
        /// selected item unless the page turned the command off.
        /// </summary>
        private void comboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // A DataContext of another type gives a null command and nothing runs; a
            // CanExecute(null) that returns false also skips Execute.
            var command = (DataContext as EditableComboBoxPropertyViewModel)?.LostFocusCommand;
            if (command != null && command.CanExecute(null))
                command.Execute(null);
        }
    }
}
