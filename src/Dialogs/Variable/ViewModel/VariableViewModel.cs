namespace ElementManagerControl.Dialogs.Variable.ViewModel
{
    /// <summary>
    /// Raised with the changed variable view model itself as sender, so handlers can read the new
    /// value directly.
    /// </summary>
    public delegate void ValueChangedEventHandler(VariableViewModel sender);
}
