// Stand-in for WPFFramework.Services.Message.IStartHelpMessage: the user asked for help (F1) in an order window.
using imos.MVVMHelper;

namespace WPFFramework.Services.Message
{
    public interface IStartHelpMessage : IMessage
    {
    }
}
