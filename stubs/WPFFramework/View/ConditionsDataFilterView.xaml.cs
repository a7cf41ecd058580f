// Stand-in for the framework's view of a ConditionsDataFilterViewModel: shows the condition rows (its LogicNodes).
using System.Windows.Controls;

namespace WPFFramework.View
{
    public partial class ConditionsDataFilterView : UserControl
    {
        public ConditionsDataFilterView()
        {
            InitializeComponent();
        }
    }
}
