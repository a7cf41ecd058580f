/*
 * Base for interactive handlers: subclasses must supply Control1, while Control2 stays null unless
 * a subclass overrides it.
 */
using ElementManagerControl.ViewModel.InteractiveControls;
namespace ElementManagerControl.Services.Interactive
{
    public abstract class AInteractiveHandler : IInteractiveHandler
    {       
        public abstract BaseInteracviteControlViewModel Control1{get;}

        public virtual BaseInteracviteControlViewModel Control2
        {
            get
            {
                return null;
            }
        }
    }
}
