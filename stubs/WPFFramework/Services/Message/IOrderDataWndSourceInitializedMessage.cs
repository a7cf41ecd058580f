// Stand-in for WPFFramework.Services.Message.IOrderDataWndSourceInitializedMessage: the order window has its native handle.
using imos.MVVMHelper;

namespace WPFFramework.Services.Message
{
    public interface IOrderDataWndSourceInitializedMessage : IMessage
    {
    }
}
