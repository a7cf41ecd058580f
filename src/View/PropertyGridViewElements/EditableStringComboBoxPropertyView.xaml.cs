/*
 * Code-behind for an editable combo box row; unlike its sibling rows it leaves GotFocus alone and
 * only sets up the column-width helper.
 */
using System.Windows;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    using System.Windows.Controls;
    using ElementManagerControl.Services.Views;

    /// <summary>
    /// Interaktionslogik für EditableStringComboBoxPropertyView.xaml
    /// </summary>
    public partial class EditableStringComboBoxPropertyView : UserControl
    {
        public EditableStringComboBoxPropertyView()
        {
            InitializeComponent();

            // This must run after InitializeComponent, because the named grid and value box are
            // null before it.
            var widthProvider = new PropertyViewColumnWidths();
            widthProvider.Init(this, comboBoxGrid, ComboBoxValue);
        }
    }
}
