// Stand-in for WPFFramework.Services.Message.OrderDataFillTreeContentMessage: the order window is loaded and asks for its order tree.
namespace WPFFramework.Services.Message
{
    public class OrderDataFillTreeContentMessage : IOrderDataFillTreeContentMessage
    {
    }
}
