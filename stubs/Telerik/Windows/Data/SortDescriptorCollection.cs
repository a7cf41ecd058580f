// Stand-in for Telerik.Windows.Data.SortDescriptorCollection: the sort descriptors of a grid.
using System.Collections.ObjectModel;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Data
{
    public class SortDescriptorCollection : ObservableCollection<ColumnSortDescriptor>
    {
    }
}
