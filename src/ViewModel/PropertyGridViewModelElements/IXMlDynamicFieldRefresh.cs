/*
 * Interface for dynamic fields that can refresh themselves and return their dynamic CAM attribute
 * data.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.MVVMHelper;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public interface IXMlDynamicFieldRefresh
    {
        void Refresh();
        CAMAttributeDynamicData GetDynamicField();
    }
}
