/*
 * Declares a button click event interface and flags for expander buttons.
 */
using System;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    #region Core

    public interface IButtonClickable
    {
        event EventHandler OnButtonClick;
    }

    /// <summary>
    /// Each flag is a distinct bit, so buttons combine with bitwise OR; NEW | DELETE gives 0x9.
    /// </summary>
    [Flags]
    public enum EXPANDER_BUTTON_FLAGS
    {
        NONE = 0x0,
        NEW = 0x1,
        ARROW_UP = 0x2,
        ARROW_DOWN = 0x4,
        DELETE = 0x8,
        FILTER = 0x10,
        EXPORT = 0x20,
    }

    #endregion
}
