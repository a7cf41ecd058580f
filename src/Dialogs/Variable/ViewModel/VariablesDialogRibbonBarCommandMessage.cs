/*
 * Defines the commands a variable dialog ribbon bar can issue and the message that carries one:
 * Command picks the action, with a string Value and a boolean Toggle passed alongside it.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.Dialogs.Variable.ViewModel
{
    /// <summary>
    /// Members have no explicit values, so they number from zero in declaration order; inserting a
    /// member shifts the numbers of all later ones.
    /// </summary>
    public enum RIBBON_BAR_COMMAND
    {
        /// <summary>
        /// NONE is zero, the value an unset Command holds.
        /// </summary>
        NONE,
        EXPORT,
        IMPORT,
        APPLY,
        DISCARD,
        CLOSE,
        TOGGLE_EXPAND,
        TOGGLE_DETAILS,
        CREATE_ARTICLE_XML,
        SAVE,
        NEW_VARIABLE,
        NEW_VARIABLE_FAMILY,
        DELETE,
        CUT,
        PASTE,
        MOVE_TO_ROOT,
        APPLY_WERTESATZ2,
        SELECT_GLOBAL_SPECS,
        SELECT_DETAIL_SPECS,
        SELECTED_GLOBAL_SPECS,
        SELECTED_DETAIL_SPECS,
        SELECTED_GLOBAL_SPECS_CANCEL,
        SELECTED_DETAIL_SPECS_CANCEL,
        SET_FROM_SPEC_USER,
        SET_TO_DEFAULT,
        FEEDBACK,
        RESOLVE_SPEC_CONFLICTS
    }

    public interface IVariableRibbonBarCommandMessage : IMessage
    {
        RIBBON_BAR_COMMAND Command { get; set; }

        string Value { get; set; }

        bool Toggle { get; set; }
    }
}
