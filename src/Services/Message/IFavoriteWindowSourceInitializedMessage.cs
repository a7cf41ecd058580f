using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// Sent when the favourites window has its window handle.
    /// </summary>
    public interface IFavoriteWindowSourceInitializedMessage : IMessage
    {
    }
}
