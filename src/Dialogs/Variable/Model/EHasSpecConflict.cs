/*
 * Marks whether a spec conflict was checked: -1 not applied, 0 none, 1 conflict.
 */
namespace ElementManagerControl.Dialogs.Variable.Model
{
    using Telerik.Windows.Controls.GridView;

    /// <summary>
    /// Enumeration EHasSpecConflict
    /// </summary>
    public enum EHasSpecConflict
    {
        NotApplied = -1,
        NoConflict = 0,
        Conflict = 1,
    }
}
