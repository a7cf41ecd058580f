using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// Asks the editors to save their tree and layout status.
    /// </summary>
    public interface ISaveStatusMessage : IMessage
    {
    }
}
