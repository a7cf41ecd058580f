namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Asks the position grid to select the given position row and open its details.
    /// </summary>
    public class CAMWorkflowPositionItemSelectAndExpandedMessage : ICAMWorkflowPositionItemSelectAndExpandedMessage
    {
        public CAMWorkflows.CAMWorkflowPositionItemViewModel SelectedItem { get; set; }
    }
}
