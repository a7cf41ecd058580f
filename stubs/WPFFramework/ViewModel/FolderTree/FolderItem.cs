// Stand-in for WPFFramework.ViewModel.FolderTree.FolderItem: a folder of a folder tree.
namespace WPFFramework.ViewModel.FolderTree
{
    public class FolderItem : AFolderItem
    {
        public override bool IsContainer => true;
    }
}
