using ElementManagerControl.Services.Views;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Telerik.Windows.Controls;
using WPFFramework.ViewModel;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für EditableComboBoxPropertyView.xaml
    /// </summary>
    public partial class EditableComboBoxPropertyView : UserControl
    {
        /// <summary>
        /// Editable combo box row; the context menu is opened by hand because the RadComboBox
        /// replaces the normal one.
        /// </summary>
        public EditableComboBoxPropertyView()
        {
            InitializeComponent();

            // Focus must stop here, or the parent grid moves focus away while the user is typing.
            this.GotFocus += ComboBoxPropertyView_GotFocus;

            var PropertyViewColumnWidths = new PropertyViewColumnWidths();
            PropertyViewColumnWidths.Init(this, comboBoxGrid, ComboBoxValue);
        }

        /// <summary>
        /// Eat Focus Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Event-Handler for right-Click Event.
        /// Build and Open the associated ContextMenu as Control Context Menu
        /// This is necessary because the Radcombobox overwrites the Context-Menu
        /// </summary>
        private void RadComboBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Without a BasePropertyViewModel the event is left unhandled and the default menu
            // behaviour stays in place.
            var viewModel = this.DataContext as BasePropertyViewModel;
            if (viewModel != null)
            {
                // open the Context menu 
                if (viewModel.ContextMenuVisibility)
                {
                    // Sender in this Context must be the ComboBox
                    var thisComboBox = sender as RadComboBox;
                    // A sender other than a RadComboBox returns before e.Handled is set, so the
                    // event keeps routing.
                    if (thisComboBox is null) return;

                    // Prepare Conntext Menu
                    ContextMenu contextMenu = this.comboBox.ContextMenu;
                    contextMenu.PlacementTarget = this.comboBox;
                    // Relative placement plus the mouse offsets opens the menu at the cursor
                    // position inside the combo box.
                    contextMenu.Placement = PlacementMode.Relative;
                    contextMenu.HorizontalOffset = Mouse.GetPosition(comboBox).X;
                    contextMenu.VerticalOffset = Mouse.GetPosition(comboBox).Y;
                    contextMenu.IsOpen = true; // Show Context Menu
                }
                // Set whether or not the menu was shown, so with ContextMenuVisibility false no
                // menu opens at all.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Leaving the box runs the view model's LostFocusCommand, which puts the text back to the
        /// selected item unless the page turned the command off.
        /// </summary>
        private void comboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var command = (DataContext as EditableComboBoxPropertyViewModel)?.LostFocusCommand;
            if (command != null && command.CanExecute(null))
                command.Execute(null);
        }
    }
}
