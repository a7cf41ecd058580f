// Stand-in for WPFFramework.Services.Message.IPropertyItemFocusedMessage: a field of a property grid got the focus.
using imos.MVVMHelper;
using WPFFramework.ViewModel;

namespace WPFFramework.Services.Message
{
    public interface IPropertyItemFocusedMessage : IMessage
    {
        BasePropertyViewModel FocusedItem { get; }
    }
}
