/*
 * Declares a delegate for a selected dynamic context menu item, an interface for such items, and
 * an enum for database relation data kinds.
 */
using imos.Data.Model.Basisdaten;
using imos.Data;
using ElementManagerControl.ViewModel.PropertyGridViewModel.CAMWorkflows;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    #region IDynamicallyMenuItem

    /// <summary>
    /// Subscribers receive the sender and the menu item that was chosen.
    /// </summary>
    public delegate void DynamicallyMenuItemSelectedEvent(object sender, DynamicallyContextMenuItem selectedMenuItem);

    public interface IDynamicallyContextMenuItem
    {
        string DisplayName { get; set; }
        imos.MVVMHelper.RelayCommand Command { get; set; }
    }

    #endregion

    #region IDbRelationDataType

    /// <summary>
    /// Explicit values: 0 for e_NA, 1 for e_ParentData, 2 for e_ChildData.
    /// </summary>
    public enum te_DbRelDataType
    {
        e_NA = 0,
        e_ParentData = 1,
        e_ChildData = 2
    }

    #endregion
}
