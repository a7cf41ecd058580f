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

        /// <summary>The node the user selected last; setting it makes it the only selected node.</summary>
        IFolderItem SelectedItem { get; set; }

        /// <summary>The selected nodes.</summary>
        ObservableCollection<IFolderItem> SelectedItems { get; }

        /// <summary>The node that was selected before SelectedItem.</summary>
        IFolderItem PreviouslySelectedItem { get; }

        /// <summary>Raised when the selection changed.</summary>
        event EventHandler OnSelectedItemsChanged;

        /// <summary>The cached list of all nodes; null makes the tree list them anew.</summary>
        System.Collections.Generic.List<IFolderItem> FolderItemsList { get; set; }

        /// <summary>Tells the view that nodes were added.</summary>
        void FolderDataInserted();

        /// <summary>Tells the view to draw the tree anew.</summary>
        void RefreshTreeView();

        /// <summary>True when the user may not add folders to the tree.</summary>
        bool IsNewDirectoryDisabled { get; set; }

        /// <summary>Shows only the nodes the filter accepts.</summary>
        void ViewFilter(Predicate<object> filter);

        /// <summary>As FindFirstElement, over the given nodes and those below them.</summary>
        IFolderItem FindFirstElement(Func<IFolderItem, bool> predicate, System.Collections.Generic.IEnumerable<IFolderItem> items);
    }
}
