// Stand-in for WPFFramework.Services.Message.FolderTreeViewRefreshMessage: the message of IFolderTreeViewRefreshMessage.
namespace WPFFramework.Services.Message
{
    public class FolderTreeViewRefreshMessage : IFolderTreeViewRefreshMessage
    {
    }
}
