// Stand-in for WPFFramework.Services.Message.IFolderItemRefreshMessage: a folder item's record was saved, so the views showing it draw it anew.
using imos.MVVMHelper;

namespace WPFFramework.Services.Message
{
    public interface IFolderItemRefreshMessage : IMessage
    {
    }
}
