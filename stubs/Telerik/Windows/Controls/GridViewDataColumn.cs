// Stand-in for Telerik.Windows.Controls.GridViewDataColumn: the data column of the grids (a GridViewColumn); its edit template is the DataGrid's editing template.
using System.Windows;

namespace Telerik.Windows.Controls
{
    public class GridViewDataColumn : GridViewColumn
    {
        public DataTemplate CellEditTemplate
        {
            get { return CellEditingTemplate; }
            set { CellEditingTemplate = value; }
        }
    }
}
