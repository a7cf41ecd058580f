// Stand-in for WPFFramework.ViewModel.FolderTree.Constraints.FOLDERITEM_STATE: the state of a folder tree node.
namespace WPFFramework.ViewModel.FolderTree.Constraints
{
    public enum FOLDERITEM_STATE
    {
        FOLDERED,
        NEW,
        NewItem,
        Missing,
    }
}
