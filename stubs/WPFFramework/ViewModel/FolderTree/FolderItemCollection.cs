// Stand-in for WPFFramework.ViewModel.FolderTree.FolderItemCollection: the child nodes of a folder tree node, for the folders of one folder table.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data;
using imos.Data.Model.Folder;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace WPFFramework.ViewModel.FolderTree
{
    public class FolderItemCollection : ObservableCollection<IFolderItem>
    {
        public FolderItemCollection(ISQLConnect sqlConnect, Folder.FolderTable folderTable, IFolderItem parentItem = null)
        {
            FolderTable = folderTable;
            ParentItem = parentItem;
        }

        public Folder.FolderTable FolderTable { get; private set; }

        /// <summary>The node whose children these are.</summary>
        public IFolderItem ParentItem { get; set; }

        /// <summary>The tree of the folder table: the root folder (PARENTID 0) with its entries below it; null when the table has no root.</summary>
        public IFolderItem BuildFolderItemTree()
        {
            return BuildFolderItemTree(null);
        }

        /// <summary>As BuildFolderItemTree(), keeping only the entries of these names and the folders above them.</summary>
        public IFolderItem BuildFolderItemTree(List<string> names)
        {
            var rows = ImosTableStore.Table(Folder.GetFolderTableName(FolderTable)).Rows;
            var root = rows.FirstOrDefault(r => Convert.ToInt32(r["PARENTID"]) == 0);
            IFolderItem tree = root == null ? null : BuildItem(rows, root, null, names, true, TypeOf(root));
            First = tree == null ? null : tree.FirstOrDefault(item => !item.IsDirectory);
            return tree;
        }

        /// <summary>As BuildFolderItemTree(), keeping only the connector sets (table CONNECTIONSET) of that connection type.</summary>
        public IFolderItem BuildVerbindersetFolderItemTree(string connectionTypeName)
        {
            var names = ImosTableStore.Table("CONNECTIONSET").Select(ImosDataBase.Where("CONNTYPE", connectionTypeName)).Select(r => Convert.ToString(r["NAME"])).ToList();
            return BuildFolderItemTree(names);
        }

        /// <summary>The first record of the tree built last.</summary>
        public IFolderItem First { get; private set; }

        /// <summary>The length that a name of the folder table may have.</summary>
        public int NameMaxLength
        {
            get { return ImosTableStore.Table(Folder.GetFolderTableName(FolderTable)).GetFieldInfo("NAME").ColumnSize; }
        }

        /// <summary>The folders of a table have the type of its root folder; the other entries are records.</summary>
        private static IFolderItem BuildItem(List<Dictionary<string, object>> rows, Dictionary<string, object> row, IFolderItem parent, List<string> names, bool isRoot, object folderType)
        {
            var item = new FolderItem { Name = Convert.ToString(row["NAME"]), Parent = parent, SubItems = new ObservableCollection<IFolderItem>() };
            int id = Convert.ToInt32(row["ID"]);
            item.IsDirectory = isRoot || Equals(TypeOf(row), folderType);
            if (item.IsDirectory)
            {
                item.Dir_Id = id;
                item.Type = (EnumShare.FolderItemType)Convert.ToInt32(folderType);
            }
            foreach (var child in rows.Where(r => Convert.ToInt32(r["PARENTID"]) == id))
            {
                IFolderItem sub = BuildItem(rows, child, item, names, false, folderType);
                if (sub != null)
                    item.SubItems.Add(sub);
            }
            bool keep = isRoot || names == null || item.HasSubItems || names.Contains(item.Name);
            return keep ? item : null;
        }

        private static object TypeOf(Dictionary<string, object> row)
        {
            object type;
            return row.TryGetValue("TYPE", out type) ? Convert.ToInt32(type) : (object)null;
        }
    }
}
