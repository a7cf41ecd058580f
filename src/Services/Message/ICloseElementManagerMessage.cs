using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// Asks the element manager to close.
    /// </summary>
    public interface ICloseElementManagerMessage : IMessage
    {
    }
}
