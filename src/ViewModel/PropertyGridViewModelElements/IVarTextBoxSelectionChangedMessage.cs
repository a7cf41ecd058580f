using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// StartPosition and Length give the selected range within Text.
    /// </summary>
    public interface IVarTextBoxSelectionChangedMessage : IMessage
    {
        ViewModelBase Sender { get; set; }
        string SelectedText { get; set; }
        string Text { get; set; }

        int StartPosition { get; set; }

        int Length { get; set; }
    }
}
