/*
 * Code-behind for a formula text box in the property grid. Double-clicking an entry in the formula
 * list splices that item's name into the text at the caret, and a button opens the function popup.
 * When loaded, the view hands its view model to the value validation rule through a proxy.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für GridFormulaTextBoxView.xaml
    /// </summary>
    public partial class GridFormulaTextBoxView : UserControl
    {
        public GridFormulaTextBoxView()
        {
            InitializeComponent();
            // The value's rule checks nothing until it has its proxy, so it gets one with the field.
            Loaded += (s, e) => ValueValidationRule.ValueProxy = new HelperClassen.ValueProxy { PropertyViewModel = DataContext as FormulaTextBoxPropertyViewModel };
        }

        /// <summary>
        /// Index must lie within 0 to the text length, or Substring throws. Example: text "a+b",
        /// index 1, "SUM" gives "aSUMSUM"? no: "aSUM+b", caret 4.
        /// </summary>
        public void insertString(int index, string newElement)
        {
            int tmpindex = index;
            string restOfString = textBox.Text.Substring(index);
            StringBuilder str = new StringBuilder();
            string tmp = textBox.Text.Substring(0, textBox.Text.Length - restOfString.Length);
            str.Append(tmp);
            str.Append(newElement + restOfString);
            textBox.Text = str.ToString();
            textBox.CaretIndex = tmpindex + newElement.Length;
        }

        private void listViewItem_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            if (list.SelectedItem != null)
            {
                
                // Item comes from the view model's SelectedFormulaItem, not from
                // list.SelectedItem.
                FormulaItem item = (this.DataContext as FormulaTextBoxPropertyViewModel).SelectedFormulaItem;
                insertString(textBox.CaretIndex,item.Name);
            }
        }

        private void fxFunction(object sender, RoutedEventArgs e)
        {
            popup.IsOpen = true;
        }
    }
}
