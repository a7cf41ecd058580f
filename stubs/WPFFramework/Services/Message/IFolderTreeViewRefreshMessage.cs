// Stand-in for WPFFramework.Services.Message.IFolderTreeViewRefreshMessage: the folder tree is asked to be built again (after the host's dialog may have removed a record).
using imos.MVVMHelper;

namespace WPFFramework.Services.Message
{
    public interface IFolderTreeViewRefreshMessage : IMessage
    {
    }
}
