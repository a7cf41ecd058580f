using imos.MVVMHelper;
using System.Windows;

namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// Message-Klasse, in der die neue Grid-ColumnGröße
    /// übergeben wird.
    /// </summary>
    public class GridColumnSizeChange : IGridColumnSizeChange
    {
        /// <summary>
        /// Public field rather than a property, so bindings cannot observe it.
        /// </summary>
        public GridLength ActialWidth;
    }
}
