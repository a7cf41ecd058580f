// Stand-in for WPFFramework.Services.Message.FolderItemRefreshMessage: carries the folder item whose record was saved.
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace WPFFramework.Services.Message
{
    public class FolderItemRefreshMessage : IFolderItemRefreshMessage
    {
        public IFolderItem SelectedItem { get; set; }
    }
}
