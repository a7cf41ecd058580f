/*
 * Code-behind for an editable combo box row whose value is checked by a validation rule. Once
 * loaded, it hands the rule a proxy holding the row's view model. On right-click it commits the
 * typed text to the view model and opens the combo box's context menu at the mouse, or shows no
 * menu when the view model hides it.
 */
using System.Windows;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    using System.Windows.Controls;
    using System.Windows.Input;
    using ElementManagerControl.HelperClassen;
    using ElementManagerControl.Services.Views;
    using WPFFramework.ViewModel;

    /// <summary>
    ///     Interaktionslogik für FavoriteMultipleEditableComboBoxPropertyView.xaml
    /// </summary>
    // ReSharper disable once RedundantExtendsListEntry
    public partial class FavoriteMultipleEditableComboBoxPropertyView : UserControl
    {
        public FavoriteMultipleEditableComboBoxPropertyView()
        {
            InitializeComponent();

            GotFocus += ComboBoxPropertyView_GotFocus;

            var widthProvider = new PropertyViewColumnWidths();
            widthProvider.Init(this, comboBoxGrid, ComboBoxValue);
            Loaded += UserControl_Loaded;
        }

        /// <summary>
        /// The value's rule looks the text up in the field's favourites, so it gets the field.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // If DataContext is not a BasePropertyViewModel, the proxy holds null; each Loaded
            // replaces the proxy with a new one.
            ValueValidationRule.ValueProxy = new HelperClassen.ValueProxy { PropertyViewModel = DataContext as BasePropertyViewModel };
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

        private void comboBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var viewModel = DataContext as BasePropertyViewModel;
            // Without a BasePropertyViewModel the event stays unhandled, and the default menu
            // behaviour applies.
            if (viewModel == null) return;

            if (viewModel.ContextMenuVisibility)
            {
                // Pushes the current text to its source first, so the view model holds what was
                // typed before the menu opens.
                comboBox.GetBindingExpression(Telerik.Windows.Controls.RadComboBox.TextProperty)?.UpdateSource();

                if(!(sender is Telerik.Windows.Controls.RadComboBox radCombo))
                    return;
              
                ContextMenu contextMenu = comboBox.ContextMenu;
                contextMenu.PlacementTarget = comboBox;
                contextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Relative;
                // Relative placement with the mouse position as offsets puts the menu at the
                // cursor: a click at (40, 12) in the box opens it 40 right and 12 down from its
                // top-left corner.
                contextMenu.HorizontalOffset = Mouse.GetPosition(comboBox).X;
                contextMenu.VerticalOffset = Mouse.GetPosition(comboBox).Y;
                contextMenu.IsOpen = true;
            }
            // Handling the event stops WPF from opening the menu itself, so the menu opens only
            // through the code above.
            e.Handled = true;
        }
    }
}
