// Stand-in for WPFFramework.ViewModel.FolderTree.Common.IDropable: a folder tree node that dragged nodes can be dropped on.
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace WPFFramework.ViewModel.FolderTree.Common
{
    public interface IDropable
    {
        /// <summary>True for a folder, which takes nodes; false for a leaf.</summary>
        bool IsContainer { get; }

        IDropable Parent { get; }

        /// <summary>True when the dragged nodes (a collection of IFolderItem) may move into this node.</summary>
        bool IsDroppable(object draggedData);

        /// <summary>Moves the node from its parent into this node.</summary>
        void Add(IFolderItem child);
    }
}
