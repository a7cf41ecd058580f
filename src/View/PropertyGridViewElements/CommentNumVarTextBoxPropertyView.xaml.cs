/*
 * Code-behind for a property-grid row whose text box edits a value that can hold comments and
 * variables. Focus arriving at the control resets the caret to the start and stops there, and
 * keyboard focus on the inner text box selects all of its text. Each selection change is sent to a
 * message broker with the selected text, start and length, if a broker was resolved and the data
 * context is a ViewModelBase. The showingContextMenu flag links the context-menu open and close
 * handlers to SelectAllText, so opening a menu does not reselect the text. On load, the view
 * model's validate request is hooked to push the text binding.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Views;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using Newtonsoft.Json.Linq;
using WPFFramework.ViewModel;
using imos.MVVMHelper;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für CommentNumVarTextBoxPropertyView.xaml
    /// </summary>
    public partial class CommentNumVarTextBoxPropertyView : UserControl
    {
        private IMessageBroker _messageBroker;

        public CommentNumVarTextBoxPropertyView()
        {
            InitializeComponent();
            GotFocus += TextBoxPropertyView_GotFocus;
            // TryResolve can leave _messageBroker null, and TextBox_SelectionChanged then sends
            // nothing.
            ServiceLocator.TryResolve(out _messageBroker);
            // Passing true means SelectAllText also runs when an inner control has already marked
            // the GotKeyboardFocus event handled.
            AddHandler(GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText), true);

            // The helper is given this control, its grid and the value box, and is not kept in a
            // field.
            var viewColumnWidths = new PropertyViewColumnWidths();
            viewColumnWidths.Init(this, this.textBoxGrid, this.TextBoxValue);
        }

        private void TextBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            textBox.SelectionStart = 0;
            textBox.SelectionLength = 0;
            // Marking the event handled keeps GotFocus from bubbling past this row.
            e.Handled = true;
        }

        private void TextBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            var tb = sender as TextBox;
            var mb = DataContext as imos.MVVMHelper.ViewModelBase;
            if (_messageBroker != null && tb != null && mb != null)
            {
                // ReSharper disable once SuspiciousTypeConversion.Global
                INumVarTextBoxSelectionChangedMessage m = new NumVarTextBoxSelectionChangedMessage();
                m.SelectedText = tb.SelectedText;
                m.Length = tb.SelectionLength;
                m.StartPosition = tb.SelectionStart;
                m.Sender = this.DataContext as imos.MVVMHelper.ViewModelBase;
                _messageBroker.Receive(m);
            }
        }

        /// <summary>
        /// The walk goes up the visual tree from the clicked element to the nearest TextBox, so a
        /// click on any of the box's inner parts is caught.
        /// </summary>
        private static void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            // Find the TextBox
            DependencyObject parent = e.OriginalSource as UIElement;
            while (parent != null && !(parent is TextBox))
                parent = VisualTreeHelper.GetParent(parent);

            if (parent != null)
            {
                var textBox = (TextBox)parent;
                if (!textBox.IsKeyboardFocusWithin)
                {
                    // If the text box is not yet focused, give it the focus and
                    // stop further processing of this click event.
                    textBox.Focus();
                    // The mouse-down then does not reach the text box's own handling, so the full
                    // selection made on focus is not replaced by a caret.
                    e.Handled = true;
                }
            }
        }
        
        private void SelectAllText(object sender, RoutedEventArgs e)
        {
            if (!showingContextMenu)
            {
                if (e.OriginalSource is TextBox textBox)
                {
                    textBox.SelectAll();
                }
            }
        }

        /// <summary>
        /// Set while a context menu is opening or open, and cleared on closing or when the menu is
        /// suppressed.
        /// </summary>
        private bool showingContextMenu = false;

        private void textBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Set before the early return, so SelectAllText is held back whenever a context menu
            // is opening; cleared again when the menu is suppressed.
            showingContextMenu = true;

            // With any other data context the menu opens normally, and the flag stays set until
            // ContextMenuClosing clears it.
            if (!(this.DataContext is BasePropertyViewModel context)) return;
            if (context.ContextMenuVisibility)
            {
                // Pushing the text to the source first means the view model holds what was typed
                // when the menu opens.
                var binding = textBox.GetBindingExpression(TextBox.TextProperty);
                binding?.UpdateSource();
            }
            else
            {
                // The suppressed menu never fires ContextMenuClosing, so the flag has to be
                // cleared here.
                showingContextMenu = false;
                e.Handled = true;
            }
        }

        private void textBox_ContextMenuClosing(object sender, ContextMenuEventArgs e)
        {
            showingContextMenu = false;
        }

        /// <summary>
        /// Runs when the view model raises OnValidate; UpdateSource writes the text to the source
        /// and runs the binding's validation.
        /// </summary>
        private void ValidateFields(object sender, System.EventArgs args)
        {
            // ReSharper disable once PossibleNullReferenceException
            this.textBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        private void textBox_Loaded(object sender, RoutedEventArgs e)
        {
            // ReSharper disable once SuspiciousTypeConversion.Global
            if (this.DataContext is NumVarTextBoxPropertyViewModel vm)
            {
                // Subscribes on each Loaded event while the data context is a
                // NumVarTextBoxPropertyViewModel.
                vm.OnValidate += this.ValidateFields;
            }
            // The value's rule checks the text against the field's flags, so it gets them with the field.
            if (this.DataContext is CommentNumVarTextBoxPropertyViewModel field)
            {
                this.ValueValidationRule.ValueProxy = new ValueProxy { PropertyViewModel = field, IsEmptyValueValid = field.IsEmptyValueValid, IsZeroValueValid = field.IsZeroValueValid, IsLinDivValid = field.IsLinDivValid, IsDescriptorValid = field.IsDescriptorValid, SeparatorItems = field.SeparatorItems };
            }
        }
    }
}
