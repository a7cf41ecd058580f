using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// Asks the order data picture to be reloaded.
    /// </summary>
    public interface IUpdatePicContent : IMessage
    {
    }
}
