// Stand-in for WPFFramework.ViewModel.FolderTree.Constraints.FOLDERITEM_STATE: the state of a folder tree node.
namespace WPFFramework.ViewModel.FolderTree.Constraints
{
    public enum FOLDERITEM_STATE
    {
        FOLDERED,
        NEW,
        /// <summary>The same state as NEW (a node whose record is not stored yet); the editors name it so.</summary>
        NewItem = NEW,
        Missing,
    }
}
