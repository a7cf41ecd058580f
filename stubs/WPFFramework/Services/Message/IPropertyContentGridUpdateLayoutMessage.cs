// Stand-in for WPFFramework.Services.Message.IPropertyContentGridUpdateLayoutMessage: the property grid is asked to lay out its columns again.
using imos.MVVMHelper;

namespace WPFFramework.Services.Message
{
    public interface IPropertyContentGridUpdateLayoutMessage : IMessage
    {
    }
}
