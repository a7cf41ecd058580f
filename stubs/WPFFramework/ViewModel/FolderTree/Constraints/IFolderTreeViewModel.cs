// Stand-in for WPFFramework.ViewModel.FolderTree.Constraints.IFolderTreeViewModel: a tree of folder items.
using System;
using System.Collections.ObjectModel;

namespace WPFFramework.ViewModel.FolderTree.Constraints
{
    public interface IFolderTreeViewModel
    {
        /// <summary>The top level nodes.</summary>
        ObservableCollection<IFolderItem> FolderData { get; set; }

        /// <summary>The first node, depth first, that matches; null when none does.</summary>
        IFolderItem FindFirstElement(Func<IFolderItem, bool> predicate);

        /// <summary>As FindFirstElement, over the nodes the view shows (SubItemsView).</summary>
        IFolderItem FindFirstViewElement(Func<IFolderItem, bool> predicate);

        /// <summary>Set by the view: scrolls a node into view.</summary>
        Func<IFolderItem, bool> BringItemIntoView { get; set; }
    }
}
