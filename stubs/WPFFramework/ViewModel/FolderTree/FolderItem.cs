// Stand-in for WPFFramework.ViewModel.FolderTree.FolderItem: a folder of a folder tree.
namespace WPFFramework.ViewModel.FolderTree
{
    public class FolderItem : AFolderItem
    {
        private bool? _isChecked;

        public override bool IsContainer => true;

        /// <summary>Whether the node is checked in a tree with check boxes.</summary>
        public bool? IsChecked
        {
            get { return _isChecked; }
            set { SetProperty(ref _isChecked, value, () => IsChecked); }
        }
    }
}
