using System.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// The machine's attribute group (CAMMachineAttributesViewModel): the expander of its attribute
    /// list, with the toggle between all attributes and the checked ones in the header.
    /// </summary>
    public partial class CAMMachineAttributesPropertyView : UserControl
    {
        public CAMMachineAttributesPropertyView()
        {
            InitializeComponent();
        }
    }
}
