/*
 * Handles two UI events for a grid user control: a button click cancels any open edit in the
 * property grid and then runs the grid's Delete command with the button's parameter, and a combo
 * box losing focus passes its text to a message broker resolved at construction.
 */
using System.Windows;
using System.Windows.Controls;
using imos.MVVMHelper;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using ElementManagerControl.Services.Message;

namespace ElementManagerControl.View.Root
{
    /// <summary>
    /// Interaction logic for FertigungsprinzipienInfoGridView.xaml
    /// </summary>
    public partial class FertigungsprinzipienInfoGridView : UserControl
    {
        /// <summary>
        /// Stays null if resolution fails, and then focus changes send nothing.
        /// </summary>
        IMessageBroker _messageBroker = null;


        public FertigungsprinzipienInfoGridView()
        {
            this.InitializeComponent();
            ServiceLocator.TryResolve<IMessageBroker>(out _messageBroker);
        }

        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Ends any pending edit before the delete command runs.
            this.IdentInfoPropertyGridView.CancelEdit();

            var button = e.Source as Button;
            if (button != null)
            {
                var c = RadGridViewCommands.Delete;
                if (c != null)
                {
                    c.Execute(button.CommandParameter);
                }
            }
        }

        private void RadComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (_messageBroker != null)
            {
                IAttributeComboBoxLostFocusMessage tmpMesg = new AttributeComboBoxLostFocusMessage();

                // If the sender is not a RadComboBox, the text is left unset but the message is
                // still sent.
                if (sender is RadComboBox)
                {
                    tmpMesg.ComboBoxText = ((RadComboBox)sender).Text;
                }

                _messageBroker.Receive<IAttributeComboBoxLostFocusMessage>(tmpMesg);
            }
        }

    }
}
