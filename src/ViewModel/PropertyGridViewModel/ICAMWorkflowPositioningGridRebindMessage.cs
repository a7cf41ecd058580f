using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Marker message: its receivers rebind the positioning grid of a workflow.
    /// </summary>
    public interface ICAMWorkflowPositioningGridRebindMessage : IMessage
    {
    }
}
