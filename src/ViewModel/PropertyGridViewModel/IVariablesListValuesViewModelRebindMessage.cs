using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Marker message: its receivers rebind the value grid of a variable list.
    /// </summary>
    public interface IVariablesListValuesViewModelRebindMessage : IMessage
    {
    }
}
