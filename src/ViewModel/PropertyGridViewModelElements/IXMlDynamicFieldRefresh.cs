using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Data;
using imos.MVVMHelper;
using imos.XMLHandler.Logic;
using imosLIB.Logic.CAM;
using imosXMLHandler;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Lets a dynamic field reload itself and return its backing data.
    /// </summary>
    public interface IXMlDynamicFieldRefresh
    {
        void Refresh();
        CAMAttributeDynamicData GetDynamicField();
    }
}
