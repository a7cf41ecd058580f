// Stand-in for WPFFramework.Services.Message.IFolderTreeViewUpdateLayoutMessage: the element manager is asked to lay out its folder tree columns again.
using imos.MVVMHelper;

namespace WPFFramework.Services.Message
{
    public interface IFolderTreeViewUpdateLayoutMessage : IMessage
    {
    }
}
