namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Selection change of a numeric variable text field; the same content as for a text field.
    /// </summary>
    public interface INumVarTextBoxSelectionChangedMessage : IVarTextBoxSelectionChangedMessage
    {
    }
}
