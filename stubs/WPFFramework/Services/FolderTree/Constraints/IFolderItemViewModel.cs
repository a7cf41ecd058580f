// Stand-in for WPFFramework.Services.FolderTree.Constraints.IFolderItemViewModel: marks a view model that works on the folder tree's items; the code calls no member of it.
namespace WPFFramework.Services.FolderTree.Constraints
{
    public interface IFolderItemViewModel
    {
    }
}
