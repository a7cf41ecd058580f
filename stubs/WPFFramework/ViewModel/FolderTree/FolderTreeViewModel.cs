// Stand-in for WPFFramework.ViewModel.FolderTree.FolderTreeViewModel: the folder tree of one folder table that an editor shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Folder;
using imos.MVVMHelper;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace WPFFramework.ViewModel.FolderTree
{
    public class FolderTreeViewModel : ViewModelBase, IFolderTreeViewModel
    {
        private ObservableCollection<IFolderItem> _folderData = new ObservableCollection<IFolderItem>();
        private IFolderItem _selectedItem;
        private List<IFolderItem> _folderItemsList;

        public FolderTreeViewModel()
        {
        }

        public FolderTreeViewModel(Folder.FolderTable folderTable)
        {
            FolderTable = folderTable;
        }

        /// <summary>The folder table the tree shows.</summary>
        public Folder.FolderTable FolderTable { get; private set; }

        public ObservableCollection<IFolderItem> FolderData
        {
            get { return _folderData; }
            set { SetProperty(ref _folderData, value, () => FolderData); }
        }

        /// <summary>Setting it makes the node the only selected one and raises OnSelectedItemsChanged.</summary>
        public IFolderItem SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (_selectedItem == value)
                    return;
                PreviouslySelectedItem = _selectedItem;
                SetProperty(ref _selectedItem, value, () => SelectedItem);
                SelectedItems.Clear();
                if (value != null)
                    SelectedItems.Add(value);
                OnSelectedItemsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public ObservableCollection<IFolderItem> SelectedItems { get; } = new ObservableCollection<IFolderItem>();

        public IFolderItem PreviouslySelectedItem { get; private set; }

        public event EventHandler OnSelectedItemsChanged;

        /// <summary>All nodes, depth first; listed anew after it was set to null.</summary>
        public List<IFolderItem> FolderItemsList
        {
            get { return _folderItemsList ?? (_folderItemsList = FolderData.SelectMany(item => item).ToList()); }
            set { _folderItemsList = value; }
        }

        public void RefreshTreeView()
        {
            OnPropertyChanged(() => FolderData);
        }

        /// <summary>The root node of the tree.</summary>
        public IFolderItem RootFolderItem { get; set; }

        /// <summary>The node selected when the tree is shown first.</summary>
        public IFolderItem FirstSelected { get; set; }

        public Func<IFolderItem, bool> BringItemIntoView { get; set; }

        /// <summary>Tells the view that nodes were added.</summary>
        public void FolderDataInserted()
        {
            OnPropertyChanged(() => FolderData);
        }

        public IFolderItem FindFirstElement(Func<IFolderItem, bool> predicate)
        {
            return Find(FolderData, predicate, item => item.SubItems);
        }

        public IFolderItem FindFirstViewElement(Func<IFolderItem, bool> predicate)
        {
            return Find(FolderData, item => (Filter == null || Filter(item)) && predicate(item), item => item.SubItemsView);
        }

        public bool IsNewDirectoryDisabled { get; set; }

        /// <summary>The filter of the nodes the view shows; null shows all.</summary>
        public Predicate<object> Filter { get; private set; }

        public void ViewFilter(Predicate<object> filter)
        {
            Filter = filter;
            foreach (var item in FolderData.SelectMany(node => node).OfType<AFolderItem>())
                item.ViewFilter = filter;
            OnPropertyChanged(() => FolderData);
        }

        public IFolderItem FindFirstElement(Func<IFolderItem, bool> predicate, IEnumerable<IFolderItem> items)
        {
            return Find(items, predicate, item => item.SubItems);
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
