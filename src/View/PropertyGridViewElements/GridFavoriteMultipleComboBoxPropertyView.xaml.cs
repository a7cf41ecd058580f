/*
 * Code-behind for a combo box property view in the property grid; it only loads its XAML layout,
 * and its context-menu handler does nothing.
 */
using System.Windows;
using System.Windows.Controls;
using ElementManagerControl.ViewModel;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für GridFavoriteMultipleComboBoxPropertyView.xaml
    /// </summary>
    public partial class GridFavoriteMultipleComboBoxPropertyView : UserControl
    {
        public GridFavoriteMultipleComboBoxPropertyView()
        {
            // Builds the controls declared in the XAML; without it the view shows nothing.
            InitializeComponent();
   
        }


        private void comboBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
        }


    }
}
