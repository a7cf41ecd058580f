// Stand-in for WPFFramework.ViewModel.FolderTree.FolderItemCollection: the child nodes of a folder tree node, for the folders of one folder table.
using System.Collections.ObjectModel;
using imos.Data;
using imos.Data.Model.Folder;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace WPFFramework.ViewModel.FolderTree
{
    public class FolderItemCollection : ObservableCollection<IFolderItem>
    {
        public FolderItemCollection(ISQLConnect sqlConnect, Folder.FolderTable folderTable, IFolderItem parentItem = null)
        {
            SqlConnect = sqlConnect;
            FolderTable = folderTable;
            ParentItem = parentItem;
        }

        public ISQLConnect SqlConnect { get; private set; }

        public Folder.FolderTable FolderTable { get; private set; }

        /// <summary>The node whose children these are.</summary>
        public IFolderItem ParentItem { get; set; }
    }
}
