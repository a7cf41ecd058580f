// Stand-in for Telerik.Windows.Controls.GridViewLength: a column width, converted to WPF's DataGridLength.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public struct GridViewLength
    {
        private readonly double _value;

        public GridViewLength(double value)
        {
            _value = value;
        }

        public static implicit operator DataGridLength(GridViewLength length)
        {
            return new DataGridLength(length._value);
        }
    }
}
