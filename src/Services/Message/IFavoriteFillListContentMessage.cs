using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// Asks the favourite principle selection to fill its list for the selected type.
    /// </summary>
    public interface IFavoriteFillListContentMessage : IMessage
    {
    }
}
