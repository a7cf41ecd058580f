using imos.Base;
using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// Messagetype um den Refreshvoerhang in der Umtschaltung Parameter/Renderung auszulösen.
    /// </summary>
    public class RefreshInteractiveControlMessage : IRefreshInteractiveControlMessage
    {
    }
}
