/*
 * Code-behind for an editable data-list combo box row; after loading its XAML it only hands the
 * control, its grid and the value box to a PropertyViewColumnWidths helper.
 */
using ElementManagerControl.Services.Views;
using WPFFramework.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für EditableDataListComboBoxPropertyView.xaml
    /// </summary>
    public partial class EditableDataListComboBoxPropertyView : UserControl
    {
        public EditableDataListComboBoxPropertyView()
        {
            InitializeComponent();

            var viewColumnWidths = new PropertyViewColumnWidths();
            viewColumnWidths.Init(this, this.comboBoxGrid, this.ComboBoxValue);
        }
    }
}
