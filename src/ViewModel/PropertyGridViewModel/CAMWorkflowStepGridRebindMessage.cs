namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Marker message with no data; sending it tells the step grid of a workflow to rebind.
    /// </summary>
    public class CAMWorkflowStepGridRebindMessage : ICAMWorkflowStepGridRebindMessage
    {
    }
}
