// Stand-in for WPFFramework.Services.Message.IOrderDataFillTreeContentMessage: the order window is loaded and asks for its order tree.
using imos.MVVMHelper;

namespace WPFFramework.Services.Message
{
    public interface IOrderDataFillTreeContentMessage : IMessage
    {
    }
}
