// Stand-in for WPFFramework.ViewModel.FolderTree.ImosFolderTreeViewModel: the tree of the variables (families and their variables).
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using imos.MVVMHelper;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace WPFFramework.ViewModel.FolderTree
{
    public class ImosFolderTreeViewModel : ViewModelBase, IFolderTreeViewModel
    {
        private ObservableCollection<IFolderItem> _folderData = new ObservableCollection<IFolderItem>();

        public ObservableCollection<IFolderItem> FolderData
        {
            get { return _folderData; }
            set { SetProperty(ref _folderData, value, () => FolderData); }
        }

        public Func<IFolderItem, bool> BringItemIntoView { get; set; }

        public IFolderItem FindFirstElement(Func<IFolderItem, bool> predicate)
        {
            return Find(FolderData, predicate, item => item.SubItems);
        }

        public IFolderItem FindFirstViewElement(Func<IFolderItem, bool> predicate)
        {
            return Find(FolderData, predicate, item => item.SubItemsView);
        }

        private static IFolderItem Find(IEnumerable items, Func<IFolderItem, bool> predicate, Func<IFolderItem, IEnumerable> children)
        {
            foreach (var item in (items ?? new IFolderItem[0]).OfType<IFolderItem>())
            {
                if (predicate(item))
                    return item;
                var found = Find(children(item), predicate, children);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
