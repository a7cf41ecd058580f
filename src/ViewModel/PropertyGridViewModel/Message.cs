/*
 * Declares two messages: one with no data that asks for the profile list to be refreshed, and one
 * that carries a value to be pasted into the profile row identified by UniqueId.
 */
using imos.MVVMHelper;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    #region Message for refreshing the profile list
    public interface IRefreshProfilListMessage : IMessage { }

    public class RefreshProfilListMessage : IRefreshProfilListMessage { public RefreshProfilListMessage() { } }
    #endregion

    #region Message for paste profil item

    public interface IPasteValueToProfileItemMessage : IMessage
    {
        string UniqueId { get; set; }
        object Value { get; set; }
    }

    public class PasteValueToProfileItemMessage : IPasteValueToProfileItemMessage
    {
        public string UniqueId { get; set; }
        public object Value { get; set; }
    }

    #endregion
}
