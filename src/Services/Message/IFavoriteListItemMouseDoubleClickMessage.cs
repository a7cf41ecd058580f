using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// Sent when an entry of the favourites list is double-clicked.
    /// </summary>
    public interface IFavoriteListItemMouseDoubleClickMessage : IMessage
    {
    }
}
