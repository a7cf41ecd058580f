using ElementManagerControl.Services.Message;
using imos.MVVMHelper;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using WPFFramework.ViewModel;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Logik für GridFavoriteEditableComboBoxPropertyView.xaml
    /// </summary>
    public partial class GridFavoriteEditableComboBoxPropertyView : UserControl
    {
        #region Contructors
        /// <summary>
        /// Default Standard Constructor
        /// </summary>
        public GridFavoriteEditableComboBoxPropertyView()
        {
            this.InitializeComponent();
            // Marks GotFocus as handled so the focus event does not bubble up to the property
            // grid.
            this.GotFocus += this.ComboBoxPropertyView_GotFocus;
            this.Loaded += this.UserControl_Loaded;
        }

        /// <summary>
        /// The value's rule looks the text up in the field's favourites, so it gets the field.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ValueValidationRule.ValueProxy = new HelperClassen.ValueProxy { PropertyViewModel = DataContext as BasePropertyViewModel };
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Got focus event handler for stopping the bubbling
        /// </summary>
        /// <param name="sender">the sender which has fired the event</param>
        /// <param name="e">routed event Arguments for the got focus event</param>
        private void ComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// ContextMenu opening event handler that updates the bound text and opens the context menu at the mouse position.
        /// </summary>
        /// <param name="sender">the sender which has fired the event</param>
        /// <param name="e">routed event arguments for the open context menu event</param>
        private void RadComboBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            BasePropertyViewModel propertyViewModel = this.DataContext as BasePropertyViewModel;
            if (propertyViewModel != null)
            {
                if (propertyViewModel.ContextMenuVisibility == true)
                {
                    System.Windows.Data.BindingExpression binding = comboBox.GetBindingExpression(Telerik.Windows.Controls.RadComboBox.TextProperty);
                    if (binding != null)
                    {
                        // Pushes the text typed so far into Value before the menu opens, so menu
                        // commands work on the current text rather than the last committed one.
                        binding.UpdateSource();
                    }

                    // The handler only opens the menu itself when the combo box raised the event.
                    if (!(sender is Telerik.Windows.Controls.RadComboBox))
                    {
                        return;
                    }

                    ContextMenu menu = comboBox.ContextMenu;
                    menu.PlacementTarget = comboBox;
                    menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Relative;
                    // With Relative placement the offsets are the mouse position inside the combo
                    // box, so the menu opens at the cursor.
                    menu.HorizontalOffset = System.Windows.Input.Mouse.GetPosition(comboBox).X;
                    menu.VerticalOffset = System.Windows.Input.Mouse.GetPosition(comboBox).Y;
                    menu.IsOpen = true;
                }
                // Always handled when a view model is present, so the built-in opening never runs;
                // when ContextMenuVisibility is false the menu simply stays closed.
                e.Handled = true;
            }
        }
        #endregion
    }
}
