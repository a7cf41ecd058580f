/*
 * Contracts for a handler exposing two interactive control view models, and for one exposing a
 * formula string and a settable length.
 */
using ElementManagerControl.ViewModel.InteractiveControls;

namespace ElementManagerControl.Services.Interactive
{
    public interface IInteractiveHandler
    {
        BaseInteracviteControlViewModel Control1 { get; }
        BaseInteracviteControlViewModel Control2 { get; }
    }

    public interface ILinDivHandler
    {
        string Formular { get; }
        double Length { get; set; }
    }
}
