using ElementManagerControl.ViewModel.InteractiveControls;

namespace ElementManagerControl.Services.Interactive
{
    /// <summary>
    /// Handler for data without a preview: it shows nothing until a caller sets a control of its
    /// own, such as a fixed image.
    /// </summary>
    public class InteractiveNullHandler : IInteractiveHandler
    {
        public BaseInteracviteControlViewModel Control1 { get; set; }

        public BaseInteracviteControlViewModel Control2
        {
            get { return null; }
        }
    }
}
