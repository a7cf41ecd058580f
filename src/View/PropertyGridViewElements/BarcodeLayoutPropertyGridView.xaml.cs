/*
 * Code-behind for a WPF user control defined in XAML, with no behavior beyond construction.
 */
using System.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für BarcodeLayoutPropertyGridView.xaml
    /// </summary>
    public partial class BarcodeLayoutPropertyGridView : UserControl
    {
        public BarcodeLayoutPropertyGridView()
        {
            // Creates the elements and bindings declared in the markup.
            InitializeComponent();
        }
    }
}
