/*
 * Code-behind for a numeric variable text box cell of the property grid. On load it resolves the
 * message broker and gives the validation rule a proxy with the bound field's flags, calculation
 * context type and separators. Each selection change in the text box is then sent to the broker as
 * a message. The message carries the selected text, its start and length, and the sending view
 * model. GotFocus stops at this control.
 */
using imos.MVVMHelper;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;


namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaction logic for GridNumVarTextBoxPropertyView.xaml
    /// </summary>
    public partial class GridNumVarTextBoxPropertyView : UserControl
    {
        /// <summary>
        /// Stays null until Loaded resolves it, and while it is null, selection changes send
        /// nothing.
        /// </summary>
        private IMessageBroker _messageBroker;

        public GridNumVarTextBoxPropertyView()
        {
            InitializeComponent();
            GotFocus += GridNumVarTextBoxPropertyView_GotFocus;
        }

        private void GridNumVarTextBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The broker is resolved here rather than in the constructor, so any selection change
            // before the first load is dropped.
            ServiceLocator.TryResolve(out _messageBroker);
            // The value's rule checks the text against the field's flags, so it gets them with the field.
            var field = DataContext as NumVarTextBoxPropertyViewModel;
            // Only a NumVarTextBoxPropertyViewModel data context sets the proxy; any other leaves
            // the rule without new flags.
            if (field != null)
            {
                ValueValidationRule.ValueProxy = new HelperClassen.ValueProxy { PropertyViewModel = field, IsEmptyValueValid = field.IsEmptyValueValid, IsZeroValueValid = field.IsZeroValueValid, IsLinDivValid = field.IsLinDivValid, IsDescriptorValid = field.IsDescriptorValid, CalculationContextType = field.CalculationContextType, SeparatorItems = field.SeparatorItems };
            }
        }

        private void TextBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            var _textBox = sender as TextBox;
            if (_messageBroker != null && _textBox != null)
            {
                INumVarTextBoxSelectionChangedMessage messageToSend = new NumVarTextBoxSelectionChangedMessage();
                messageToSend.SelectedText = _textBox.SelectedText;
                messageToSend.Length =_textBox.SelectionLength;
                messageToSend.StartPosition = _textBox.SelectionStart;
                // Sender is null when the data context is not a ViewModelBase, and the message is
                // still sent.
                messageToSend.Sender = DataContext as ViewModelBase;
                _messageBroker.Receive(messageToSend);
            }
        }

        #region Handlers
        /// <summary>
        /// Walks up the visual tree from the clicked element to the nearest TextBox. If the source
        /// is not a UIElement or no TextBox is found, nothing happens.
        /// </summary>
        private static void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            DependencyObject parent = e.OriginalSource as UIElement;
            while (parent != null && !(parent is TextBox))
                parent = VisualTreeHelper.GetParent(parent);

            if (parent != null)
            {
                var textBox = (TextBox)parent;
                if (!textBox.IsKeyboardFocusWithin)
                {
                    textBox.Focus();
                    e.Handled = true;
                }
            }
        }

        private static void SelectAllText(object sender, RoutedEventArgs e)
        {
            var textBox = e.OriginalSource as TextBox;
            textBox?.SelectAll();
        }
        #endregion // Handlers
    }
}
