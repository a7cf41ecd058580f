// Stand-in for WPFFramework.ViewModel.FolderTree.Constraints.IFolderItem: a node of a folder tree (a folder or a record).
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using imos.Data;

namespace WPFFramework.ViewModel.FolderTree.Constraints
{
    /// <summary>Enumerating a node gives the node and all nodes below it.</summary>
    public interface IFolderItem : IEnumerable<IFolderItem>
    {
        string Name { get; set; }

        /// <summary>The name the tree shows; the name when none is set.</summary>
        string DisplayedName { get; set; }

        /// <summary>The kind of the node (folder, order, record ...).</summary>
        EnumShare.FolderItemType Type { get; set; }

        /// <summary>Shows the node's text highlighted.</summary>
        bool TextForeground { get; set; }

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

        /// <summary>Compares the node's name with <paramref name="name"/>, case ignored; 0 when they are equal.</summary>
        int CompareName(string name);

        /// <summary>True for a folder, false for a record.</summary>
        bool IsDirectory { get; set; }

        /// <summary>The ID of the folder's row in the folder table.</summary>
        int Dir_Id { get; set; }

        /// <summary>The image of the node (an ImageSource; typed dynamic so that the stand-in loads where PresentationCore is missing).</summary>
        dynamic Icon { get; }
    }
}
