/*
 * Code-behind for a WPF user control defined in XAML; it adds no logic of its own.
 */
using System.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für BarcodeContentCollectionGridView.xaml
    /// </summary>
    public partial class BarcodeContentCollectionGridView : UserControl
    {
        public BarcodeContentCollectionGridView()
        {
            // Loads the control's XAML markup and its named elements.
            InitializeComponent();
        }
    }
}
