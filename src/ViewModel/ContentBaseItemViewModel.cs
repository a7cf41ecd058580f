using System;
using EnumShare;
using imos.Data;
using imos.Data.Model.Folder;
using imos.MVVMHelper;
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel
{
    /// <summary>
    /// Abstract editor of one record kind (SelectedObjItemType): the folder tree of its records
    /// (LoadFolderTree), the property grid that shows the selected record (ContentViewModel), its
    /// favourites and variables lists, and save, save-as and delete of the record, which each
    /// editor serves through its grid.
    /// </summary>
    public abstract class ContentBaseItemViewModel : ViewModelBaseTranslate
    {
        /// <summary>What the editor allows with the shown record.</summary>
        [Flags]
        public enum StatusFlags
        {
            NONE = 0,
            DATA_WRITE_PROTECTED = 1,
        }

        protected ISQLConnect _sqlConnect;
        private BasePropertyGridViewModel _contentViewModel;
        private IFolderTreeViewModel _treeViewModel;

        public event EventHandler OnTreeViewChanged;
        public event EventHandler OnSearchModeChanged;
        public event EventHandler OnNameChanged;
        public event EventHandler OnIconChanged;

        protected ContentBaseItemViewModel()
        {
            ServiceLocator.TryResolve(out _sqlConnect);
        }

        /// <summary>The record kind this editor edits.</summary>
        public SelectedObjItemType Type { get; set; }

        /// <summary>The help page of the editor.</summary>
        public string HelpID { get; set; }

        public bool IsVariablesHidden { get; set; }

        public bool IsFavoritesHidden { get; set; }

        /// <summary>What the caller hands over when it opens the editor (ContentViewModel.ShowHierarchyTreeView).</summary>
        public object Data { get; set; }

        /// <summary>The folder table the tree was loaded from last.</summary>
        public Folder.FolderTable CurrentFolderTable { get; set; }

        public FavouriteListViewModel FavouriteList { get; set; }

        public ListVariableViewModel ListVariable { get; set; }

        /// <summary>The property grid that shows the selected record.</summary>
        public BasePropertyGridViewModel ContentViewModel
        {
            get { return _contentViewModel; }
            set { SetProperty(ref _contentViewModel, value, () => ContentViewModel); }
        }

        /// <summary>The folder tree of the records; loaded by MyInitialize.</summary>
        public IFolderTreeViewModel TreeViewModel
        {
            get { return _treeViewModel; }
            set
            {
                _treeViewModel = value;
                OnPropertyChanged(() => TreeViewModel);
                OnTreeViewChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The name of the shown record.</summary>
        public string Name
        {
            get { return ContentViewModel != null ? ContentViewModel.Name : string.Empty; }
        }

        /// <summary>Loads the folder tree once the caller has handed over Data.</summary>
        public void MyInitialize()
        {
            TreeViewModel = LoadFolderTree();
        }

        public void RaiseNameChanged()
        {
            OnNameChanged?.Invoke(this, EventArgs.Empty);
        }

        public void RaiseIconChanged()
        {
            OnIconChanged?.Invoke(this, EventArgs.Empty);
        }

        public void RaiseSearchModeChanged()
        {
            OnSearchModeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The folder tree of the editor's records.</summary>
        public virtual IFolderTreeViewModel LoadFolderTree()
        {
            return null;
        }

        /// <summary>The tree of a folder table: its root folder, expanded, with the folders and records below it.</summary>
        protected IFolderTreeViewModel LoadAndGetFolderTree(Folder.FolderTable folderTable)
        {
            CurrentFolderTable = folderTable;
            var treeViewModel = new FolderTreeViewModel(folderTable);
            IFolderItem rootItem = new FolderItemCollection(_sqlConnect, folderTable).BuildFolderItemTree();
            treeViewModel.RootFolderItem = rootItem;
            if (rootItem != null)
            {
                treeViewModel.FolderData.Add(rootItem);
                rootItem.IsExpanded = true;
                treeViewModel.FolderDataInserted();
            }
            return treeViewModel;
        }

        /// <summary>The WHERE part that limits a search to the editor's records; null for none.</summary>
        protected virtual string GetBaseSQLSearchConstraint()
        {
            return null;
        }

        public virtual StatusFlags GetStatus()
        {
            return StatusFlags.NONE;
        }

        /// <summary>True when the user entered another name to save under.</summary>
        protected virtual bool IsNameChanged()
        {
            return false;
        }

        public virtual bool Save()
        {
            return false;
        }

        public virtual bool Save_As(string newName)
        {
            return false;
        }

        protected virtual bool DeleteItem(string itemName)
        {
            return false;
        }

        /// <summary>
        /// Saves the shown record: under the new name when the user entered one (Save_As), else
        /// in place (Save); nothing is written while the record is write protected.
        /// </summary>
        protected virtual bool SaveCommand(bool usePreviouslySelectedItemForComparisonWithLastLogItem = false, string defaultDataChangeLogText = null)
        {
            if (GetStatus().HasFlag(StatusFlags.DATA_WRITE_PROTECTED))
                return false;
            if (IsNameChanged())
                return Save_As(ContentViewModel.SaveAsName);
            return Save();
        }

        protected override bool GetDataChanged()
        {
            return ContentViewModel != null && ContentViewModel.DataChanged;
        }

        protected override void Deinitialize()
        {
            if (ContentViewModel != null)
                ContentViewModel.Dispose();
            base.Deinitialize();
        }
    }
}
