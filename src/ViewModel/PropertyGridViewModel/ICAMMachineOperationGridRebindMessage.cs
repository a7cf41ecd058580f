using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Marker message: its receivers rebind the operation grid of a CAM machine.
    /// </summary>
    public interface ICAMMachineOperationGridRebindMessage : IMessage
    {
    }
}
