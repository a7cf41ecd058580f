using ElementManagerControl.Services.Views;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using Telerik.Windows.Controls;
using WPFFramework.ViewModel;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaction logic for FavoriteComboBoxPropertyView.xaml
    /// </summary>
    public partial class FavoriteComboBoxPropertyView : UserControl
    {
        /// <summary>
        /// Single-choice favourite row; focus is swallowed and the value column is aligned with the
        /// other rows.
        /// </summary>
        public FavoriteComboBoxPropertyView()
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
        /// Shows the control's context menu at the mouse position only when the view model allows
        /// it.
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
                    // Leaving here skips e.Handled, unlike the case where there is no view model.
                    if (thisComboBox is null) return;

                    // Prepare Context Menu
                    ContextMenu contextMenu = comboBox.ContextMenu; ;
                    contextMenu.PlacementTarget = this.comboBox;
                    contextMenu.Placement = PlacementMode.Relative;
                    // Both offsets come from the same mouse position relative to comboBox, so the
                    // menu opens at the cursor.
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
