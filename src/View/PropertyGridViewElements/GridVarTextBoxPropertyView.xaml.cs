/*
 * Code-behind for a variable text box cell of the property grid. It resolves the message broker at
 * construction, and when a broker was found, each selection change in the text box is sent to it.
 * The message carries the selected text, start, length and sending view model. GotFocus stops at
 * this control.
 */
using imos.MVVMHelper;
using System.Windows;
using System.Windows.Controls;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;


namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaction logic for GridVarTextBoxPropertyView.xaml
    /// </summary>
    public partial class GridVarTextBoxPropertyView : UserControl
    {
        private IMessageBroker _messageBroker;

        public GridVarTextBoxPropertyView()
        {
            InitializeComponent();
            GotFocus += TextBoxPropertyView_GotFocus;
            // get IMessageBroker from ServiceLocator
            ServiceLocator.TryResolve(out _messageBroker);
        }

        private void TextBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        private void TextBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            var textBox = sender as TextBox;
            // With no broker, or a sender that is not a TextBox, nothing is sent.
            if (_messageBroker != null && textBox != null)
            {
                IVarTextBoxSelectionChangedMessage messageToSend = new VarTextBoxSelectionChangedMessage();
                messageToSend.SelectedText = textBox.SelectedText;
                messageToSend.Length =textBox.SelectionLength;
                messageToSend.StartPosition = textBox.SelectionStart;
                // Sender is null if the data context is not a ViewModelBase.
                messageToSend.Sender = DataContext as ViewModelBase;
                _messageBroker.Receive(messageToSend);
            }
        }
    }
}
