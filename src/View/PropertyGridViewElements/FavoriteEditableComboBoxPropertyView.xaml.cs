using ElementManagerControl.Services.Views;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Telerik.Windows.Controls;
using WPFFramework.ViewModel;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaction logic for FavoriteEditableComboBoxPropertyView.xaml
    /// </summary>
    public partial class FavoriteEditableComboBoxPropertyView : UserControl
    {
        /// <summary>
        /// Editable favourite row; typed text must reach the model before a menu command acts on
        /// it.
        /// </summary>
        public FavoriteEditableComboBoxPropertyView()
        {
            InitializeComponent();

            this.GotFocus += ComboBoxPropertyView_GotFocus;

            var PropertyViewColumnWidths = new PropertyViewColumnWidths();
            PropertyViewColumnWidths.Init(this, comboBoxGrid, ComboBoxValue);
            this.Loaded += UserControl_Loaded;
        }

        /// <summary>
        /// The value's rule looks the text up in the field's favourites, so it gets the field.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ValueValidationRule.ValueProxy = new HelperClassen.ValueProxy { PropertyViewModel = DataContext as BasePropertyViewModel };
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
            // Without a view model nothing is pushed back or handled.
            var viewModel = DataContext as BasePropertyViewModel;
            if (viewModel != null)
            {
                // open the Context menu 
                if (viewModel.ContextMenuVisibility)
                {
                    // This is necessary because the update of binging is not done in bindingsourcetrigger binding.updatesource);
                    // Here is a update done
                    BindingExpression bindingExpression = comboBox.GetBindingExpression(RadComboBox.TextProperty);
                    if (bindingExpression != null)
                    {
                        // Runs before the sender check, so the source is updated even when no menu
                        // is then shown.
                        bindingExpression.UpdateSource();
                    }

                    // Sender in this Context must be the ComboBox
                    var thisComboBox = sender as RadComboBox;
                    // Returns after UpdateSource but before e.Handled is set.
                    if (thisComboBox is null) return;

                    // Prepare Context Menu
                    ContextMenu contextMenu = this.comboBox.ContextMenu; 
                    contextMenu.PlacementTarget = this.comboBox;
                    contextMenu.Placement = PlacementMode.Relative;
                    contextMenu.HorizontalOffset = Mouse.GetPosition(comboBox).X;
                    contextMenu.VerticalOffset = Mouse.GetPosition(comboBox).Y;
                    contextMenu.IsOpen = true; // Show Context Menu
                }

                //  no matter if context menu to  show -> repress event
                e.Handled = true;
            }

            return;
        }
    }
}
