/*
 * Code-behind for a text box property row that selects all of its text whenever keyboard focus
 * arrives, and lets the view model decide whether its context menu may open. Focus events are
 * marked handled so they stop bubbling, and the column-width helper gets the grid and value box.
 */
namespace ElementManagerControl.View.PropertyGridViewElements
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using ElementManagerControl.Services.Views;
    using WPFFramework.ViewModel;

    // ReSharper disable once RedundantExtendsListEntry
    public partial class InfoTextBoxPropertyView : UserControl
    {
        public InfoTextBoxPropertyView()
        {
            InitializeComponent();

            // The final true makes SelectAllText run even for GotKeyboardFocus events that another
            // handler already marked handled.
            AddHandler(GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText), true);

            GotFocus += TextBoxPropertyView_GotFocus;

            var widthProvider = new PropertyViewColumnWidths();
            widthProvider.Init(this, textBoxGrid, TextBoxValue);
        }

        /// <summary>
        ///     Verhindert das die gesamte Zeile markiert wird.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        private static void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            // Find the TextBox
            DependencyObject parent = e.OriginalSource as UIElement;
            // Walks up the visual tree from the clicked element until it reaches a TextBox or runs
            // out of parents; a source that is not a UIElement yields null, and nothing happens.
            while (parent != null && !(parent is TextBox))
                parent = VisualTreeHelper.GetParent(parent);

            if (parent != null)
            {
                var textBox = (TextBox) parent;
                if (!textBox.IsKeyboardFocusWithin)
                {
                    // If the text box is not yet focused, give it the focus and
                    // stop further processing of this click event.
                    textBox.Focus();
                    // Handling the first click keeps it from placing the caret, which would
                    // otherwise clear a selection made on focus.
                    e.Handled = true;
                }
            }
        }

        private static void SelectAllText(object sender, RoutedEventArgs e)
        {
            // OriginalSource is the element that gained focus; anything other than a TextBox is
            // ignored.
            if (e.OriginalSource is TextBox textBox) textBox.SelectAll();
        }

        private void textBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var viewModel = DataContext as BasePropertyViewModel;
            if (viewModel == null) return;

            if (viewModel.ContextMenuVisibility)
            {
                // Commits the current text to its source and leaves the event unhandled, so the
                // menu opens normally.
                textBox.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
            }
            else
            {
                // A handled event cancels the menu; with no view model, the method returns early
                // and the menu opens unhindered.
                e.Handled = true;
            }
        }
    }
}
