// Stand-in for WPFFramework.Services.Message.IPropertyItemLostFocusMessage: a field of a property grid lost the focus.
using imos.MVVMHelper;

namespace WPFFramework.Services.Message
{
    public interface IPropertyItemLostFocusMessage : IMessage
    {
    }
}
