using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Marker message: its receivers rebind the parameter grid of a CAM component.
    /// </summary>
    public interface ICAMComponentsParamaterGridRebindMessage : IMessage
    {
    }
}
