/*
 * Finds the text box inside a Telerik combo box's template once loaded, gives it the combo box's
 * context menu and publishes its selection changes through a message broker fetched at
 * construction. Before the context menu opens, the typed text is pushed to its binding source, and
 * a flag records whether the menu is open. The text box reference lives only between Loaded and
 * Unloaded, so selection messages are sent only in that span.
 */
using ElementManagerControl.Services.Views;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.MVVMHelper;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using Telerik.Windows.Controls;
using WPFFramework.ViewModel;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaction logic for FavoriteVarEditableComboBoxPropertyView.xaml
    /// </summary>
    public partial class FavoriteVarEditableComboBoxPropertyView : UserControl
    {
        /// <summary>
        /// Stays null when the service locator yields no broker; selection changes are then not
        /// published.
        /// </summary>
        private IMessageBroker _messageBroker;

        /// <summary>
        /// Description if the Context Menu is open or nit
        /// </summary>
        internal bool showingContextMenu;

        /// <summary>
        /// Set by FavoriteComboBox_Loaded and cleared on unload; the selection handler sends
        /// nothing while it is null.
        /// </summary>
        private TextBox _textBox;

        public FavoriteVarEditableComboBoxPropertyView()
        {
            InitializeComponent();

            this.GotFocus += ComboBoxPropertyView_GotFocus;

            imos.MVVMHelper.ServiceLocator.TryResolve(out _messageBroker);

            var PropertyViewColumnWidths = new PropertyViewColumnWidths();
            PropertyViewColumnWidths.Init(this, comboBoxGrid, ComboBoxValue);
        }

        /// <summary>
        /// Eat Focus Event
        /// </summary>
        private void ComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            // Marking focus handled stops it from bubbling up to parent elements.
            e.Handled = true;
        }

        /// <summary>
        /// Textbox Selection  Event-Handler
        /// </summary>
        private void TextBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            if (_messageBroker != null && _textBox != null)
            {
                // Sender is null when the DataContext is not a ViewModelBase.
                INumVarTextBoxSelectionChangedMessage message = new NumVarTextBoxSelectionChangedMessage();
                message.SelectedText = _textBox.SelectedText;
                message.Length = _textBox.SelectionLength;
                message.StartPosition = _textBox.SelectionStart;
                message.Sender = DataContext as imos.MVVMHelper.ViewModelBase;

                _messageBroker.Receive(message);
            }
        }

        /// <summary>
        /// Event-Handler for right-Click Event.
        /// Updates the bound text before the Context-Menu of the inner TextBox opens
        /// </summary>
        private void textBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Set before any view-model check and cleared again by textBox_ContextMenuClosing.
            showingContextMenu = true;

            // Without a BasePropertyViewModel the event is left unhandled, so the menu opens
            // without the text being pushed.
            var viewModel = DataContext as BasePropertyViewModel;
            if (viewModel != null)
            {
                // open the Context menu 
                if (viewModel.ContextMenuVisibility)
                {
                    // This is necessary because the update of binging is not done in bindingsourcetrigger binding.updatesource);
                    // Here is a update done
                    BindingExpression bindingExpression = FavoriteComboBox.GetBindingExpression(RadComboBox.TextProperty);
                    // Null when Text has no binding, in which case nothing is pushed.
                    if (bindingExpression != null)
                    {
                        bindingExpression.UpdateSource();
                    }
                }
                else e.Handled = true;   //  no context menu to show -> repress event
            }

            return;
        }

        private void textBox_ContextMenuClosing(object sender, ContextMenuEventArgs e)
        {
            showingContextMenu = false;
        }

        private void FavoriteComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Child 0 is the template root; only its direct children are searched, and the first
            // TextBox found wins.
            var childnum = VisualTreeHelper.GetChildrenCount(VisualTreeHelper.GetChild(FavoriteComboBox, 0));

            if (childnum > 0)
            {
                DependencyObject child = null;
                for (int i = 0; i < childnum; i++)
                {
                    child = VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(FavoriteComboBox, 0), i);
                    if (child is TextBox)
                    {
                        _textBox = child as TextBox;

                        // set textbox ContextMenu of Telerik Combobox
                        if (_textBox != null)
                        {
                            // Lets the editable text area show the same menu as the combo box
                            // itself.
                            _textBox.ContextMenu = FavoriteComboBox.ContextMenu;
                        }

                        break;
                    }
                }
            }
        }

        private void FavoriteComboBox_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_textBox != null)
            {
                // After this, selection changes send nothing until Loaded finds the text box
                // again.
                _textBox = null;
            }
        }
    }
}
