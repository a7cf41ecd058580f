/*
 * Text box property editor that selects all text on keyboard focus except while its context menu
 * is open. It can insert names from a popup list at the caret. Double-clicking a list item inserts
 * the selected formula item, marks the view model changed and writes the new text back. The
 * context menu opens only when the view model allows it, pushing the current text to the source
 * first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.ViewModel;
using imos.MVVMHelper;
using System.Text;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für XMLDynamicTextBoxPropertyView.xaml
    /// </summary>
    public partial class XMLDynamicTextBoxPropertyView
    {
        private IMessageBroker _messageBroker;
        /// <summary>
        /// Set when the context menu opens and cleared when it closes or is refused; read by
        /// SelectAllText.
        /// </summary>
        internal bool showingContextMenu;

        public XMLDynamicTextBoxPropertyView()
        {
            InitializeComponent();

            new Services.Views.PropertyViewColumnWidths().Init(this, textBoxGrid, TextBoxValue);

            ServiceLocator.TryResolve(out _messageBroker);

            // Passing true also catches focus events already marked handled by inner controls.
            AddHandler(GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText), true);
            

        }

        /// <summary>
        /// Functions are inserted as they are and other names in brackets. Example: Text "a+b",
        /// index 2, "x", not a function gives "a+[x]b" with the caret at 2+3=5.
        /// </summary>
        public void insertString(int index, string newElement, bool isFormel)
        {
            int save_index = index;
            string insert = string.Empty;
            if (isFormel)
                insert = newElement;
            else
                insert = string.Format("[{0}]", newElement);
            // The index must lie in 0..Text.Length, as Substring requires.
            String resttext = textBox.Text.Substring(index);
            StringBuilder builder = new StringBuilder();
            String bis = textBox.Text.Substring(0, textBox.Text.Length - resttext.Length);
            builder.Append(bis);
            builder.Append(insert + resttext);
            textBox.Text = builder.ToString();
            textBox.CaretIndex = save_index + insert.Length;
        }

        private void textBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            showingContextMenu = true;
            var textbox = DataContext as BasePropertyViewModel;
            if (textbox != null)
            {
                if (textbox.ContextMenuVisibility)
                {
                    // Pushes the typed text to the view model before any menu command acts on it.
                    BindingExpression exp = textBox.GetBindingExpression(TextBox.TextProperty);
                    if (exp != null)
                    {
                        exp.UpdateSource();
                    }
                }
                else
                {
                    // The opening is cancelled, so no closing event will reset the flag; it is
                    // reset here instead.
                    showingContextMenu = false;
                    e.Handled = true;
                }
            }
        }

        private void textBox_ContextMenuClosing(object sender, ContextMenuEventArgs e)
        {
            showingContextMenu = false;
        }

        private void listViewItem_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            if (list.SelectedItem != null)
            {
                // Takes the item from the view model's SelectedFormulaItem, not from
                // list.SelectedItem, and expects the DataContext to be a
                // FormulaTextBoxPropertyViewModel.
                FormulaItem formulaItem = (this.DataContext as FormulaTextBoxPropertyViewModel).SelectedFormulaItem;
                insertString(textBox.CaretIndex, formulaItem.Name, formulaItem.Function);
                (this.DataContext as FormulaTextBoxPropertyViewModel).IsChanged = true;
                (this.DataContext as FormulaTextBoxPropertyViewModel).Value = textBox.Text;
            }
        }

        private void fxFunction(object sender, RoutedEventArgs e)
        {
            popup.IsOpen = true;
        }

        private void SelectAllText(object sender, RoutedEventArgs e)
        {
            // While the menu is shown, focus changes do not select the whole text.
            if (!showingContextMenu)
            {
                var textBox = e.OriginalSource as TextBox;
                if (textBox != null)
                    textBox.SelectAll();
            }
        }
    }
}
