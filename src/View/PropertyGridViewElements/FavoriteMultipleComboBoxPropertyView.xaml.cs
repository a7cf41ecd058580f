using ElementManagerControl.Services.Views;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Telerik.Windows.Controls;
using WPFFramework.ViewModel;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaction logic for FavoriteMultipleComboBoxPropertyView.xaml
    /// </summary>
    public partial class FavoriteMultipleComboBoxPropertyView : UserControl
    {
        /// <summary>
        /// Multiple-choice favourite row; same focus and column handling as the other combo rows.
        /// </summary>
        public FavoriteMultipleComboBoxPropertyView()
        {
            InitializeComponent();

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
        /// Opens the combo box's own context menu at the cursor, because the RadComboBox overrides
        /// the default menu.
        /// </summary>
        private void comboBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var viewModel = DataContext as BasePropertyViewModel;
            if (viewModel != null)
            {
                // open the Context menu 
                if (viewModel.ContextMenuVisibility)
                {
                    // Sender in this Context must be the ComboBox
                    var thisComboBox = sender as RadComboBox;
                    // Returns before e.Handled is set, so an unexpected sender lets the event keep
                    // routing.
                    if (thisComboBox is null) return;

                    // Prepare Context Menu
                    ContextMenu contextMenu = comboBox.ContextMenu; ;
                    // The target is always the comboBox field, even though the sender was checked
                    // above.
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
