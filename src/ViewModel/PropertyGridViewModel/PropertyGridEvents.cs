/*
 * Delegates for property grid events; two of them return a boolean.
 */
using System;
using ElementManagerControl.ViewModel.InteractiveControls;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public delegate void ChangeInteractiveControlEvent(params InteractiveControlProperty[] changeParams);

    public delegate void OnFavoriteButtonClick(object sender, EventArgs e);

    /// <summary>
    /// Returns a boolean result after saving all profiles.
    /// </summary>
    public delegate bool SaveAllProfileEvent();

    public delegate bool SaveAsEventHandler(object sender, EventArgs e);
}
