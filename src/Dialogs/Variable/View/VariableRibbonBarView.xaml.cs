/*
 * Code-behind of the variable dialog's ribbon bar view; its constructor only loads the layout
 * defined in XAML.
 */
using System.Windows.Controls;

namespace ElementManagerControl.Dialogs.Variable.View
{
    /// <summary>
    /// Interaction logic for VariableRibbonBarView.xaml
    /// </summary>
    public partial class VariableRibbonBarView : UserControl
    {
        public VariableRibbonBarView()
        {
            InitializeComponent();
        }
    }
}
