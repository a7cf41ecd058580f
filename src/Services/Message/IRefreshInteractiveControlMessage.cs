using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// Asks the interactive preview controls to redraw.
    /// </summary>
    public interface IRefreshInteractiveControlMessage : IMessage
    {
    }
}
