using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// Sent when the element manager window has its window handle.
    /// </summary>
    public interface IElementManagerWindowSourceInitializedMessage : IMessage
    {
    }
}
