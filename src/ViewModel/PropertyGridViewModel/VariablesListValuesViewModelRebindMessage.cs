/*
 * Empty message sent through the broker after list rows are moved.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class VariablesListValuesViewModelRebindMessage : IVariablesListValuesViewModelRebindMessage
    {

    }
}
