using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// Asks the main control to update itself.
    /// </summary>
    public interface IUpdateMainControlMessage : IMessage
    {
    }
}
