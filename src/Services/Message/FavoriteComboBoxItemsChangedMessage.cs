using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// MVVVM Messagetyp der im Falle eines Items Wechsels in der Favoritenbox (z.B. Listennahem suchen) verwendet wird.
    /// </summary>
    public class FavoriteComboBoxItemsChangedMessage : IFavoriteComboBoxItemsChangedMessage
    {
        /// <summary>
        /// Tells receivers which favorites list changed.
        /// </summary>
        public EnumShare.FavoriteListType FavoriteType { get; set; }
    }
}
