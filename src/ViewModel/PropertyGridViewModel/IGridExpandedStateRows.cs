/*
 * Interface for grids whose row items can be listed, checked for existence and toggled between
 * expanded and collapsed.
 */
using System.Collections.Generic;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public interface IGridExpandedStateRows
    {
        List<GridRowItemViewModel> GetTableRowItems();
        void ToggleExpandingStateRows();
        bool ExistsRowItems();
    }
}
