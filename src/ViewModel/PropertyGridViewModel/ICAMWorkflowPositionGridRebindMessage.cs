using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Marker message: its receivers rebind the position grid of a workflow step.
    /// </summary>
    public interface ICAMWorkflowPositionGridRebindMessage : IMessage
    {
    }
}
