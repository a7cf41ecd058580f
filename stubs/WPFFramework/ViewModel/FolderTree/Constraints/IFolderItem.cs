// Stand-in for WPFFramework.ViewModel.FolderTree.Constraints.IFolderItem: a node of a folder tree (a folder or a record).
using System.Collections;
using System.Collections.ObjectModel;
using imos.Data;

namespace WPFFramework.ViewModel.FolderTree.Constraints
{
    public interface IFolderItem
    {
        string Name { get; set; }

        /// <summary>The record the node stands for.</summary>
        IimosData Data { get; set; }

        IFolderItem Parent { get; set; }

        ObservableCollection<IFolderItem> SubItems { get; set; }

        /// <summary>The sub items the view shows.</summary>
        IEnumerable SubItemsView { get; }

        bool HasSubItems { get; }

        bool IsExpanded { get; set; }

        FOLDERITEM_STATE FolderitemState { get; set; }

        /// <summary>A sticky node stays on top when the tree is sorted.</summary>
        bool IsSticky { get; set; }
    }
}
