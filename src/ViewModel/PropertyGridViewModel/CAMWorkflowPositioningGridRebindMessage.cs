/*
 * Empty message sent through the message broker after a positioning row moves.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class CAMWorkflowPositioningGridRebindMessage : ICAMWorkflowPositioningGridRebindMessage
    {
    }
}
