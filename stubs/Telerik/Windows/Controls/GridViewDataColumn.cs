// Stand-in for Telerik.Windows.Controls.GridViewDataColumn: the data column of the grids (a GridViewColumn); it shows its DataMemberBinding as text unless a cell template is given, and its edit template is the DataGrid's editing template.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class GridViewDataColumn : GridViewColumn
    {
        private Binding _dataMemberBinding;

        public DataTemplate CellEditTemplate
        {
            get { return CellEditingTemplate; }
            set { CellEditingTemplate = value; }
        }

        /// <summary>The member the column shows; its path is also the column's unique name and sort member unless they are set.</summary>
        public Binding DataMemberBinding
        {
            get { return _dataMemberBinding; }
            set
            {
                _dataMemberBinding = value;
                UniqueName = UniqueName ?? value?.Path?.Path;
                if (string.IsNullOrEmpty(SortMemberPath))
                {
                    SortMemberPath = value?.Path?.Path;
                }
            }
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            if (CellTemplate == null && DataMemberBinding != null)
            {
                var text = new TextBlock();
                text.SetBinding(TextBlock.TextProperty, DataMemberBinding);
                return text;
            }
            return base.GenerateElement(cell, dataItem);
        }
    }
}
