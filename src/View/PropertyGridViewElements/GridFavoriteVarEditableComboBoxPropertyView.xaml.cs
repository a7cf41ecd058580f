using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.MVVMHelper;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Logik für GridFavoriteVarEditableComboBoxPropertyView.xaml
    /// </summary>
    public partial class GridFavoriteVarEditableComboBoxPropertyView : UserControl
    {
        #region Private Fields
        /// <summary>
        /// The instance that implements the <see cref="T:IMessageBroker"/> interface
        /// </summary>
        private IMessageBroker _messageBroker;

        /// <summary>
        /// The flag if the ContextMenu is shown
        /// </summary>
        internal bool showingContextMenu = false;

        /// <summary>
        /// The reference to the internal <see cref="TextBox"/>
        /// </summary>
        private TextBox _textBox = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Default Standard Constructor
        /// </summary>
        public GridFavoriteVarEditableComboBoxPropertyView()
        {
            this.InitializeComponent();
            this.GotFocus += this.ComboBoxPropertyView_GotFocus;
            // Resolved once in the constructor; without a broker, selection changes are never
            // reported.
            ServiceLocator.TryResolve<IMessageBroker>(out _messageBroker);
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
        /// Changed selection event handler for sending the value of selected text, the length of the selection and
        /// the position of the selection start.
        /// </summary>
        /// <param name="sender">the sender witch sets the event</param>
        /// <param name="e">routed event arguments for the changed selection event</param>
        private void TextBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // Reports nothing until Loaded has found the inner TextBox.
            if(_messageBroker != null && _textBox != null)
            {
                INumVarTextBoxSelectionChangedMessage selectionChangedMessage = new NumVarTextBoxSelectionChangedMessage();
                selectionChangedMessage.SelectedText = _textBox.SelectedText;
                selectionChangedMessage.Length = _textBox.SelectionLength;
                selectionChangedMessage.StartPosition = _textBox.SelectionStart;
                selectionChangedMessage.Sender = this.DataContext as ViewModelBase;
                // The DataContext goes in as Sender so receivers can tell which row the selection
                // belongs to; it is null if the DataContext is no ViewModelBase.
                _messageBroker.Receive<INumVarTextBoxSelectionChangedMessage>(selectionChangedMessage);
            }
        }
        
        /// <summary>
        /// ContextMenu opening event handler for updated text in the row.
        /// </summary>
        /// <param name="sender">the source object</param>
        /// <param name="e">the context menu event arguments</param>
        private void textBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Set before the visibility check, so it is true even when opening is cancelled; it is
            // cleared again only in ContextMenuClosing.
            this.showingContextMenu = true;
            WPFFramework.ViewModel.BasePropertyViewModel vm = this.DataContext as WPFFramework.ViewModel.BasePropertyViewModel;
            if (vm != null)
            {
                if (vm.ContextMenuVisibility == true)
                {
                    System.Windows.Data.BindingExpression binding = this.FavoriteComboBox.GetBindingExpression(Telerik.Windows.Controls.RadComboBox.TextProperty);
                    if (binding != null)
                    {
                        // Commits the edited text to Value so commands in the menu see the current
                        // text.
                        binding.UpdateSource();
                    }
                }
                else
                {
                    // Cancels opening when the view model hides the context menu.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// ContextMenu closing event handler.
        /// </summary>
        /// <param name="sender">the source object</param>
        /// <param name="e">the context menu event arguments</param>
        private void textBox_ContextMenuClosing(object sender, ContextMenuEventArgs e)
        {
            this.showingContextMenu = false;
        }

        /// <summary>
        /// Loaded event handler for setting the textbox
        /// </summary>
        /// <param name="sender">the object which has fired the event</param>
        /// <param name="e">routed event arguments for the loaded event</param>
        private void FavoriteComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            // The editable combo box's template holds its TextBox one level below the first visual
            // child. Before the template is applied GetChild throws, which is why this runs on
            // Loaded.
            int children = System.Windows.Media.VisualTreeHelper.GetChildrenCount(System.Windows.Media.VisualTreeHelper.GetChild(this.FavoriteComboBox,0));
            if (children > 0)
            {
                DependencyObject child = null;
                for (int i = 0; i < children; i++)
                {
                    child = System.Windows.Media.VisualTreeHelper.GetChild(System.Windows.Media.VisualTreeHelper.GetChild(this.FavoriteComboBox, 0), i);
                    if(child is TextBox)
                    {
                        this._textBox = child as TextBox;
                        if(_textBox != null)
                        {
                            // The inner TextBox would otherwise show its own default context menu,
                            // so the combo box menu is handed down to it.
                            _textBox.ContextMenu = this.FavoriteComboBox.ContextMenu;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unloaded event handler for removing the reference
        /// </summary>
        /// <param name="sender">the object which has fired the event</param>
        /// <param name="e">routed event arguments for the unloaded event</param>
        private void FavoriteComboBox_Unloaded(object sender, RoutedEventArgs e)
        {
            if(this._textBox != null)
            {
                // Releases the reference to the template part; a new one is looked up on the next
                // Loaded.
                this._textBox = null;
            }
        }
        #endregion
    }
}
