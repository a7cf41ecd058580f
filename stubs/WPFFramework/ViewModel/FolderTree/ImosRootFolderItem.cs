// Stand-in for WPFFramework.ViewModel.FolderTree.ImosRootFolderItem: the root of the variables tree; its sub items are the tree's top level.
namespace WPFFramework.ViewModel.FolderTree
{
    public class ImosRootFolderItem : FolderItem
    {
    }
}
