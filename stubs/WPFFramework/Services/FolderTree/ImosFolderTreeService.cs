// Stand-in for WPFFramework.Services.FolderTree.ImosFolderTreeService: the tree of the variables (table IMOS, rows without an order): a root (the only folder) with the families, each family with its variables; a family is a record too.
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data;
using imos.Data.Model.Variables;
using imos.MVVMHelper;
using WPFFramework.ViewModel.FolderTree;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace WPFFramework.Services.FolderTree
{
    public class ImosFolderTreeService
    {
        /// <summary>The top level of the variables tree: its root; a variable hangs below the family its FAMILY names, else below the root.</summary>
        public ObservableCollection<IFolderItem> GetTreeRootCollection()
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            var root = new ImosRootFolderItem { IsDirectory = true, SubItems = new ObservableCollection<IFolderItem>() };
            var variables = new ImosCollection(sqlConnect).GetimosDataCollection().OfType<Imos>().Where(v => !IsInOrder(v)).ToList();
            var nodes = variables.ToDictionary(v => v.Name, v => new ImosFolderItem { Name = v.Name, Data = v, SubItems = new ObservableCollection<IFolderItem>() });
            foreach (var variable in variables)
            {
                var node = nodes[variable.Name];
                ImosFolderItem family;
                AFolderItem parent = !string.IsNullOrEmpty(variable.Family) && nodes.TryGetValue(variable.Family, out family) ? (AFolderItem)family : root;
                parent.Add(node);
            }
            return new ObservableCollection<IFolderItem> { root };
        }

        /// <summary>True when the variable of the node, or one below it, is used in an order (a row of its name with an order).</summary>
        public bool InUseRec(ImosFolderItem item)
        {
            if (item == null)
                return false;
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            var inOrders = new ImosCollection(sqlConnect).GetimosDataCollection().OfType<Imos>().Where(IsInOrder).Select(v => v.Name).ToList();
            return item.Any(node => node.Data is Imos && inOrders.Contains(((Imos)node.Data).Name));
        }

        private static bool IsInOrder(Imos variable)
        {
            object orderId = variable.GetValue("ORDERID");
            return orderId != null && orderId.ToString() != string.Empty && orderId.ToString() != "0";
        }
    }
}
