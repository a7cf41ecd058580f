using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Marker message: its receivers rebind the step grid of a workflow.
    /// </summary>
    public interface ICAMWorkflowStepGridRebindMessage : IMessage
    {
    }
}
