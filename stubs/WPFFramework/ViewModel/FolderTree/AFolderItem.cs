// Stand-in for WPFFramework.ViewModel.FolderTree.AFolderItem: the base of the folder tree nodes; a container node takes dropped nodes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Media;
using imos.Data;
using imos.MVVMHelper;
using WPFFramework.ViewModel.FolderTree.Common;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace WPFFramework.ViewModel.FolderTree
{
    public abstract class AFolderItem : ViewModelBase, IFolderItem, IDropable
    {
        private string _name;
        private string _displayedName;
        private EnumShare.FolderItemType _type;
        private bool _textForeground;
        private IimosData _data;
        private IFolderItem _parent;
        private ObservableCollection<IFolderItem> _subItems;
        private bool _isExpanded;
        private FOLDERITEM_STATE _folderitemState;
        private bool _isSticky;
        private object _icon;
        private bool _isEditMode;
        private Predicate<object> _viewFilter;

        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value, () => Name); OnPropertyChanged(() => DisplayedName); }
        }

        /// <summary>The name the tree shows.</summary>
        public virtual string DisplayedName
        {
            get { return _displayedName ?? Name; }
            set { SetProperty(ref _displayedName, value, () => DisplayedName); }
        }

        public EnumShare.FolderItemType Type
        {
            get { return _type; }
            set { SetProperty(ref _type, value, () => Type); }
        }

        public bool TextForeground
        {
            get { return _textForeground; }
            set { SetProperty(ref _textForeground, value, () => TextForeground); }
        }

        public IimosData Data
        {
            get { return _data; }
            set { SetProperty(ref _data, value, () => Data); }
        }

        public IFolderItem Parent
        {
            get { return _parent; }
            set { SetProperty(ref _parent, value, () => Parent); }
        }

        IDropable IDropable.Parent => _parent as IDropable;

        public ObservableCollection<IFolderItem> SubItems
        {
            get { return _subItems; }
            set
            {
                if (_subItems != null)
                    _subItems.CollectionChanged -= SubItems_CollectionChanged;
                SetProperty(ref _subItems, value, () => SubItems);
                if (value != null)
                    value.CollectionChanged += SubItems_CollectionChanged;
                OnPropertyChanged(() => SubItemsView);
            }
        }

        /// <summary>The filter of the tree (its ViewFilter), the parent's when none is set; null shows all.</summary>
        public Predicate<object> ViewFilter
        {
            get { return _viewFilter ?? (Parent as AFolderItem)?.ViewFilter; }
            set { _viewFilter = value; OnPropertyChanged(() => SubItemsView); }
        }

        /// <summary>The sub items that the ViewFilter passes, listed anew when the sub items change.</summary>
        public virtual IEnumerable SubItemsView => ViewFilter == null || SubItems == null ? SubItems : new ObservableCollection<IFolderItem>(SubItems.Where(item => ViewFilter(item)));

        private void SubItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(() => SubItemsView);
        }

        public bool HasSubItems => SubItems != null && SubItems.Count > 0;

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set { SetProperty(ref _isExpanded, value, () => IsExpanded); }
        }

        public FOLDERITEM_STATE FolderitemState
        {
            get { return _folderitemState; }
            set { SetProperty(ref _folderitemState, value, () => FolderitemState); }
        }

        public bool IsSticky
        {
            get { return _isSticky; }
            set { SetProperty(ref _isSticky, value, () => IsSticky); }
        }

        public ImageSource Icon
        {
            get { return _icon as ImageSource; }
            set { SetProperty(ref _icon, value, () => Icon); }
        }

        public bool IsEditMode
        {
            get { return _isEditMode; }
            set { SetProperty(ref _isEditMode, value, () => IsEditMode); }
        }

        public virtual bool IsContainer => false;

        /// <summary>True for a container that is none of the dragged nodes nor below one of them.</summary>
        public virtual bool IsDroppable(object draggedData)
        {
            if (!IsContainer || !(draggedData is IEnumerable items))
                return false;
            var dragged = items.OfType<IFolderItem>().ToList();
            for (IFolderItem node = this; node != null; node = node.Parent)
                if (dragged.Contains(node))
                    return false;
            return dragged.Count > 0;
        }

        /// <summary>Takes the node out of its parent's sub items and adds it to this node's.</summary>
        public virtual void Add(IFolderItem child)
        {
            child.Parent?.SubItems?.Remove(child);
            if (SubItems == null)
                SubItems = new ObservableCollection<IFolderItem>();
            SubItems.Add(child);
            child.Parent = this;
            OnPropertyChanged(() => HasSubItems);
        }

        public bool IsDirectory { get; set; }

        dynamic IFolderItem.Icon => _icon;

        public int Dir_Id { get; set; }

        public int CompareName(string name)
        {
            return string.Compare(Name, name, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>This node, then the nodes below it, depth first.</summary>
        public IEnumerator<IFolderItem> GetEnumerator()
        {
            yield return this;
            if (SubItems == null)
                yield break;
            foreach (var child in SubItems.ToList())
            {
                foreach (var item in child)
                    yield return item;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
