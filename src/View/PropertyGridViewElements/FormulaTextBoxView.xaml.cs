using ElementManagerControl.Services.Views;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.MVVMHelper;
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für FormulaTextBoxView.xaml
    /// </summary>
    public partial class FormulaTextBoxView : UserControl
    {
        #region Contructors
        /// <summary>
        /// Defautl Standard Constructor
        /// </summary>
        public FormulaTextBoxView()
        {
            this.InitializeComponent();
            // Registers this view's grid and its first column with PropertyViewColumnWidths so the
            // text column follows the shared property grid column widths; it needs the named
            // elements, so it must run after InitializeComponent.
            new PropertyViewColumnWidths().Init(this, textBoxGrid, TextBoxValue);
            // The value's rule checks nothing until it has its proxy, so it gets one with the field.
            Loaded += (s, e) => ValueValidationRule.ValueProxy = new HelperClassen.ValueProxy { PropertyViewModel = DataContext as FormulaTextBoxPropertyViewModel };
        }
        #endregion

        /// <summary>
        /// The method to insert a string element or formula element to the textbox.
        /// </summary>
        /// <param name="index"> the index for inserting</param>
        /// <param name="newElement"> the string or formula as name called</param>
        /// <param name="isFormel"> the information whether the param is a formula or not</param>
        public void insertString(int index, string newElement, bool isFormel)
        {
            int indexStart = index;
            string param = String.Empty;
            if(isFormel)
            {
                param = newElement;
            }
            else
            {
                // Non-function names are wrapped in brackets, so inserting "Width" at index 2 of
                // "a+" gives "a+[Width]" with the caret at 2 + 7 = 9.
                param = string.Format("[{0}]", newElement);
            }

            // Substring throws ArgumentOutOfRangeException when index is negative or greater than
            // the text length; CaretIndex always lies in that range.
            string textBoxEnd = this.textBox.Text.Substring(index);

            StringBuilder stringBuilder = new StringBuilder();
            // The prefix length is the total length minus the tail length, which equals index.
            // Example: text "ab+cd", index 3 gives begin "ab+" and end "cd".
            string textBoxBegin = this.textBox.Text.Substring(0, this.textBox.Text.Length - textBoxEnd.Length);
            stringBuilder.Append(textBoxBegin);
            stringBuilder.Append(param + textBoxEnd);
            this.textBox.Text = stringBuilder.ToString();
            // The caret is placed just after the inserted text, measured from the original index
            // and not from the end of the string.
            this.textBox.CaretIndex = indexStart + param.Length;
        }

        /// <summary>
        /// Mouse double click event handler for adding a formula in the textbox.
        /// </summary>
        /// <param name="sender">the sender which has fired the event</param>
        /// <param name="e">routed event Arguments for the mouse double click event</param>
        private void listViewItem_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            if(this.list.SelectedItem != null)
            {
                // Reads the item from the view model, not from the list, so it relies on the
                // SelectedItem binding having already pushed the selection; a DataContext of
                // another type throws a NullReferenceException here.
                FormulaItem formulaItem = (this.DataContext as FormulaTextBoxPropertyViewModel).SelectedFormulaItem;
                this.insertString(this.textBox.CaretIndex, formulaItem.Name, formulaItem.Function);

                (this.DataContext as FormulaTextBoxPropertyViewModel).IsChanged = true;
                (this.DataContext as FormulaTextBoxPropertyViewModel).Value = this.textBox.Text;
            }
        }

        /// <summary>
        /// Click event handler for opening the popup with possible formulas.
        /// </summary>
        /// <param name="sender">the sender which has fired the event</param>
        /// <param name="e">routed event Arguments for the click event</param>
        private void fxFunction(object sender, RoutedEventArgs e)
        {
            popup.IsOpen = true;
        }
    }

}
