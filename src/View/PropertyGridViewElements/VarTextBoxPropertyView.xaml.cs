/*
 * Reports each selection change in the row's text box to a message broker as a message. The
 * message carries the selected text, the full text, the selection start and length, and the row's
 * view model. The broker is looked up once in the constructor, and selection changes are dropped
 * when none was resolved.
 */
using ElementManagerControl.Services.Views;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.MVVMHelper;
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für VarTextBoxPropertyView.xaml
    /// </summary>
    public partial class VarTextBoxPropertyView : UserControl
    {
        readonly IMessageBroker _messageBroker;
        public VarTextBoxPropertyView()
        {
            InitializeComponent();
            this.GotFocus += TextBoxPropertyView_GotFocus;
            // The null check in the selection handler covers the case where no broker was resolved
            // here.
            ServiceLocator.TryResolve(out _messageBroker);
            new PropertyViewColumnWidths().Init(this, this.textBoxGrid, this.TextBoxValue);
        }

        private void TextBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        void TextBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            TextBox txt = sender as TextBox;

            if (_messageBroker != null && txt != null)
            {

                IVarTextBoxSelectionChangedMessage message = new VarTextBoxSelectionChangedMessage();
                message.SelectedText = txt.SelectedText;
                message.Text = txt.Text;
                // For example, selecting "abc" in "xabcy" gives a StartPosition of 1 and a Length
                // of 3.
                message.Length = txt.SelectionLength;
                message.StartPosition = txt.SelectionStart;
                // Sender is null when the DataContext is not a ViewModelBase.
                message.Sender = DataContext as ViewModelBase;
                _messageBroker.Receive(message);
            }
        }
    }
}
