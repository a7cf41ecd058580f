using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Marker message: its receivers rebind the output grid of a workflow step.
    /// </summary>
    public interface ICAMWorkflowOutputGridRebindMessage : IMessage
    {
    }
}
