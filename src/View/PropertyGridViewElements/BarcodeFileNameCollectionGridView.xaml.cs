/*
 * Code-behind for a WPF user control whose layout and bindings all live in its XAML.
 */
using System.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für BarcodeFileNameCollectionGridView.xaml
    /// </summary>
    public partial class BarcodeFileNameCollectionGridView : UserControl
    {
        public BarcodeFileNameCollectionGridView()
        {
            // Builds the visual tree declared in the XAML.
            InitializeComponent();
        }
    }
}
