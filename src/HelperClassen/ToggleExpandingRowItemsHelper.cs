using System.Collections.Generic;
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

namespace ElementManagerControl.HelperClassen
{
    /// <summary>
    /// Expands or collapses all rows of a grid at once.
    /// </summary>
    public static class ToggleExpandingRowItemsHelper
    {
        /// <summary>Expands all rows, or collapses them when all are expanded already.</summary>
        public static void ToggleExpandinRowsState(List<GridRowItemViewModel> rows)
        {
            if (rows == null)
                return;
            bool expand = rows.Any(row => row != null && !row.IsExpanded);
            foreach (var row in rows.Where(row => row != null))
            {
                row.IsExpanded = expand;
            }
        }
    }
}
