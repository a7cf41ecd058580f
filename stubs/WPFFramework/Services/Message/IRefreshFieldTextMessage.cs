// Stand-in for WPFFramework.Services.Message.IRefreshFieldTextMessage: a field tells the page the help text that goes with its new value.
using imos.MVVMHelper;

namespace WPFFramework.Services.Message
{
    public interface IRefreshFieldTextMessage : IMessage
    {
        string NewFieldText { get; }
    }
}
