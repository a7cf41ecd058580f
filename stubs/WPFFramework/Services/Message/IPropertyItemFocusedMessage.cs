// Stand-in for WPFFramework.Services.Message.IPropertyItemFocusedMessage: a field of a property grid got the focus.
using imos.MVVMHelper;

namespace WPFFramework.Services.Message
{
    public interface IPropertyItemFocusedMessage : IMessage
    {
    }
}
