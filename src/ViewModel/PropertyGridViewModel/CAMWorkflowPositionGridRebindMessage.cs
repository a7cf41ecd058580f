namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Marker message with no data; sending it tells the position grid of a workflow station to
    /// rebind.
    /// </summary>
    public class CAMWorkflowPositionGridRebindMessage : ICAMWorkflowPositionGridRebindMessage
    {
    }
}
