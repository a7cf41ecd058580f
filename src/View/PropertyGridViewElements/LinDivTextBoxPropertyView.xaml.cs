/*
 * Code-behind for a property grid cell whose text box selection is reported through the message
 * broker. The constructor passes the control, its grid and its value box to a
 * PropertyViewColumnWidths instance and stops GotFocus at this control. Loaded resolves the
 * broker, after which each selection change sends a NumVarTextBoxSelectionChangedMessage, the same
 * type the numeric variable text box view sends.
 */
using imos.MVVMHelper;
using System.Windows;
using System.Windows.Controls;
using ElementManagerControl.Services.Views;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaction logic for LinDivTextBoxPropertyView.xaml
    /// </summary>
    public partial class LinDivTextBoxPropertyView : UserControl
    {
        #region Construction and Destruction


        /// <summary>
        /// Null until Loaded resolves it, so selection changes before the first load send nothing.
        /// </summary>
        private IMessageBroker _messageBroker;

        public LinDivTextBoxPropertyView()
        {
            InitializeComponent();
            GotFocus += ComboBoxPropertyView_GotFocus;
            new PropertyViewColumnWidths().Init(this, textBoxGrid, TextBoxValue);
        }

        private void ComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }
        #endregion // Construction and Destruction

        #region Events
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ServiceLocator.TryResolve(out _messageBroker);
        }

        private void TextBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            var _textBox = sender as TextBox;
            if (_messageBroker != null && _textBox != null)
            {
                INumVarTextBoxSelectionChangedMessage messageToSend = new NumVarTextBoxSelectionChangedMessage();
                messageToSend.SelectedText = _textBox.SelectedText;
                messageToSend.Length = _textBox.SelectionLength;
                messageToSend.StartPosition = _textBox.SelectionStart;
                // Sender is null when the data context is not a ViewModelBase, and the message is
                // still sent.
                messageToSend.Sender = DataContext as ViewModelBase;
                _messageBroker.Receive(messageToSend);
            }
        }

        #endregion // Events
    }
}
