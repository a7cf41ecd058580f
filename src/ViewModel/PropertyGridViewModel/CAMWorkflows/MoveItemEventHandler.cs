/*
 * Delegate that reports a sender and an integer move offset.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModel.CAMWorkflows
{
    public delegate void MoveItemEventHandler(object sender, int offset);
}
