// Stand-in for Telerik.Windows.Controls.GridViewColumn: a WPF DataGridTemplateColumn (CellTemplate, CellEditTemplate) with a UniqueName.
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class GridViewColumn : DataGridTemplateColumn
    {
        public static readonly DependencyProperty UniqueNameProperty =
            DependencyProperty.Register("UniqueName", typeof(string), typeof(GridViewColumn), new PropertyMetadata(null));

        public string UniqueName
        {
            get { return (string)GetValue(UniqueNameProperty); }
            set { SetValue(UniqueNameProperty, value); }
        }
    }
}
