using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Marker message: its receivers rebind the operation grid of a workflow position.
    /// </summary>
    public interface ICAMWorkflowOperationGridRebindMessage : IMessage
    {
    }
}
