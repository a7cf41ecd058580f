namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// Empty marker; the receivers react to the type alone.
    /// </summary>
    public class FavoriteFillListContentMessage : IFavoriteFillListContentMessage
    {
    }
}
