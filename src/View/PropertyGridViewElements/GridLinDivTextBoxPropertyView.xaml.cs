using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.MVVMHelper;
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Logik für GridLinDivTextBoxPropertyView.xaml
    /// </summary>
    public partial class GridLinDivTextBoxPropertyView : UserControl
    {
        #region Private Fields
        /// <summary>
        /// The instance that implements the <see cref="T:IMessageBroker"/> interface
        /// </summary>
        private IMessageBroker _messageBroker;
        #endregion

        #region Contructors
        /// <summary>
        /// Default Standard Constructor
        /// </summary>
        public GridLinDivTextBoxPropertyView()
        {
            this.InitializeComponent();
            // Marks GotFocus as handled so the focus event does not bubble up to the property
            // grid.
            this.GotFocus += this.ComboBoxPropertyView_GotFocus;
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Got focus event handler for stopping the bubbling
        /// </summary>
        /// <param name="sender">the sender which has fired the event</param>
        /// <param name="e">routed event Arguments for the got focus event</param>
        private void ComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Unloaded event handler of the user control
        /// </summary>
        /// <param name="sender">the object which has fired the event</param>
        /// <param name="e">routed event arguments for the unloaded event</param>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Loaded event handler for getting the <see cref="_messageBroker"/>
        /// </summary>
        /// <param name="sender">the object which has fired the event</param>
        /// <param name="e">routed event arguments for the loaded event</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The broker is looked up on every Loaded; when none is registered the field stays
            // null and selection changes are not reported.
            ServiceLocator.TryResolve<IMessageBroker>(out this._messageBroker);
        }

        /// <summary>
        /// Changed selection event handler for sending the value of selected text, the length of the selection and
        /// the position of the selection start.
        /// </summary>
        /// <param name="sender">the sender witch sets the event</param>
        /// <param name="e">routed event arguments for the changed selection event</param>
        private void TextBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (_messageBroker != null && textBox != null)
            {
                INumVarTextBoxSelectionChangedMessage selectionChangedMessage = new NumVarTextBoxSelectionChangedMessage();
                selectionChangedMessage.SelectedText = textBox.SelectedText;
                selectionChangedMessage.Length = textBox.SelectionLength;
                selectionChangedMessage.StartPosition = textBox.SelectionStart;
                // The DataContext goes in as Sender so receivers can tell which row the selection
                // belongs to; it is null if the DataContext is no ViewModelBase.
                selectionChangedMessage.Sender = this.DataContext as ViewModelBase;
                // Sent on every selection change, including caret moves with zero length, where
                // StartPosition is the caret index and SelectedText is empty.
                _messageBroker.Receive<INumVarTextBoxSelectionChangedMessage>(selectionChangedMessage);
            }
        }
        #endregion
    }
}
