// Stand-in for WPFFramework.Services.Message.OrderDataWndSourceInitializedMessage: the order window has its native handle.
namespace WPFFramework.Services.Message
{
    public class OrderDataWndSourceInitializedMessage : IOrderDataWndSourceInitializedMessage
    {
    }
}
