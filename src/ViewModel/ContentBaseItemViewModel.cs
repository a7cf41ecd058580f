using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using EnumShare;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Folder;
using imos.MVVMHelper;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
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
    /// editor serves through its grid. Once MyInitialize has loaded the tree, a selected record is
    /// shown in the grid and the ribbon bar's commands (IRibbonBarCommandMessage) reach the editor
    /// until it is disposed or its tree is detached.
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
        private object _data;
        private string _treeViewTitle;
        /// <summary>Set while SaveItem runs SaveCommand.</summary>
        protected bool _inSaveItem_SaveCommand;
        /// <summary>The root folder of the tree loaded last.</summary>
        protected IFolderItem _rootFolderItem;
        /// <summary>The search filter whose results the tree shows instead of the folders; the search panel is the host's, so none is set here.</summary>
        protected object _filterDataBaseModel;
        /// <summary>The name the node had when RENAME began.</summary>
        private string _nameBeforeRename;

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

        /// <summary>What the caller hands over when it opens the editor (ContentViewModel.ShowHierarchyTreeView); the page gets it too.</summary>
        public object Data
        {
            get { return _data; }
            set
            {
                _data = value;
                if (ContentViewModel != null)
                    ContentViewModel.Data = value;
            }
        }

        /// <summary>The folder table the tree was loaded from last.</summary>
        public Folder.FolderTable CurrentFolderTable { get; set; }

        public FavouriteListViewModel FavouriteList { get; set; }

        public ListVariableViewModel ListVariable { get; set; }

        /// <summary>The property grid that shows the selected record.</summary>
        public BasePropertyGridViewModel ContentViewModel
        {
            get { return _contentViewModel; }
            set
            {
                SetProperty(ref _contentViewModel, value, () => ContentViewModel);
                if (_contentViewModel != null && _data != null)
                    _contentViewModel.Data = _data;
                if (_contentViewModel != null)
                    _contentViewModel.IsSaveNameValidFunc = (string name, ref string errorTitle, ref string errorMessage) => IsSaveNameValid(name, ref errorTitle, ref errorMessage, TreeViewModel != null ? TreeViewModel.SelectedItem : null);
            }
        }

        /// <summary>The folder tree of the records; loaded by MyInitialize.</summary>
        public IFolderTreeViewModel TreeViewModel
        {
            get { return _treeViewModel; }
            set
            {
                if (_treeViewModel != null)
                {
                    // A detached tree (ContentViewModel drops the editor so) ends the editor's commands.
                    if (value == null)
                        UnregisterMessages();
                    _treeViewModel.OnSelectedItemsChanged -= TreeViewModel_OnSelectedItemsChanged;
                }
                _treeViewModel = value;
                if (_treeViewModel != null)
                    _treeViewModel.OnSelectedItemsChanged += TreeViewModel_OnSelectedItemsChanged;
                OnPropertyChanged(() => TreeViewModel);
                OnTreeViewChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The title over the folder tree.</summary>
        public string TreeViewTitle
        {
            get { return _treeViewTitle; }
            set { SetProperty(ref _treeViewTitle, value, () => TreeViewTitle); }
        }

        /// <summary>True when the shown record has an error and can't be saved.</summary>
        public bool IsError
        {
            get { return GetIsError(); }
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
            RegisterMessages();
        }

        public override void RegisterMessages()
        {
            base.RegisterMessages();
            if (_messageBroker != null)
                _messageBroker.AddReceiver<IRibbonBarCommandMessage>(OnRibbonBarCommand);
        }

        public override void UnregisterMessages()
        {
            if (_messageBroker != null)
                _messageBroker.RemoveReceiver<IRibbonBarCommandMessage>(OnRibbonBarCommand);
            base.UnregisterMessages();
        }

        /// <summary>Carries out the ribbon bar's commands that an editor serves; the others are left to their receivers.</summary>
        private void OnRibbonBarCommand(IRibbonBarCommandMessage message)
        {
            if (message == null)
                return;
            switch (message.Command)
            {
                case RIBBON_BAR_COMMAND.SAVE_ELEMENT:
                    SaveCommand();
                    break;
                case RIBBON_BAR_COMMAND.SAVE_AS_ELEMENT:
                    SaveAsCommand();
                    break;
                case RIBBON_BAR_COMMAND.DELETE:
                    DeleteItemCommand();
                    break;
                case RIBBON_BAR_COMMAND.RENAME:
                    RenameCommand();
                    break;
                case RIBBON_BAR_COMMAND.NEW_ORDER:
                    NewFolderCommand();
                    break;
                case RIBBON_BAR_COMMAND.NEW_VARIABLE:
                    NewVariable(false);
                    break;
                case RIBBON_BAR_COMMAND.NEW_VARIABLE_FAMILY:
                    NewVariable(true);
                    break;
                case RIBBON_BAR_COMMAND.REFRESH_VIEW:
                    RefreshViewCommand();
                    break;
                case RIBBON_BAR_COMMAND.FAVOURITE:
                    FavouriteCommand();
                    break;
                case RIBBON_BAR_COMMAND.FXFLink:
                    FXFLink();
                    break;
                case RIBBON_BAR_COMMAND.HELP:
                    new InterfaceHelp().StartHelp(HelpID);
                    break;
            }
        }

        /// <summary>
        /// Shows the selected record in the grid, after offering to save the changes of the one
        /// shown before; a folder empties the grid.
        /// </summary>
        private void TreeViewModel_OnSelectedItemsChanged(object sender, EventArgs e)
        {
            if (ContentViewModel == null || TreeViewModel == null)
                return;
            // SaveItem asks only when there is something to save (a changed record, a new variable).
            if (!_inSaveItem_SaveCommand)
                SaveItem(true);
            IFolderItem item = TreeViewModel.SelectedItem;
            if (item != null && !item.IsDirectory)
            {
                ContentViewModel.FillPropertyGridByFolderItem(item, Data);
                ContentViewModel.SaveAsName = ContentViewModel.Name;
            }
            else
            {
                ContentViewModel.EmptyPropertyGrid();
            }
            FireOnChanged();
        }

        public void RaiseNameChanged()
        {
            OnNameChanged?.Invoke(this, EventArgs.Empty);
        }

        public void RaiseIconChanged()
        {
            OnIconChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The folder tree of the editor's records.</summary>
        public virtual IFolderTreeViewModel LoadFolderTree()
        {
            return null;
        }

        /// <summary>
        /// The tree of a folder table: its root folder, expanded, with the folders and records below
        /// it; its first record is the one shown first. No tree is built while a search filter is
        /// active.
        /// </summary>
        protected IFolderTreeViewModel LoadAndGetFolderTree(Folder.FolderTable folderTable)
        {
            CurrentFolderTable = folderTable;
            var treeViewModel = new FolderTreeViewModel(folderTable);
            IFolderItem rootItem = null;
            if (_filterDataBaseModel == null)
            {
                var folderItemCollection = new FolderItemCollection(_sqlConnect, folderTable);
                rootItem = folderItemCollection.BuildFolderItemTree();
                treeViewModel.FirstSelected = folderItemCollection.First;
                if (ContentViewModel != null)
                    ContentViewModel.NameMaxLength = folderItemCollection.NameMaxLength;
            }
            _rootFolderItem = treeViewModel.RootFolderItem = rootItem;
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
            if (GetStatus().HasFlag(StatusFlags.DATA_WRITE_PROTECTED) || IsError)
                return false;
            if (IsNameChanged())
                return SaveAsCommand();
            bool saved = Save();
            if (saved)
                ResetChangedState();
            FireOnChanged();
            return saved;
        }

        /// <summary>
        /// Saves the shown record under the name the user entered (SaveAsName), once the name is
        /// valid, and selects the new record in the tree.
        /// </summary>
        private bool SaveAsCommand()
        {
            if (ContentViewModel == null || IsError)
                return false;
            string newName = ContentViewModel.SaveAsName;
            if (!ValidateSaveName(newName, null) || !Save_As(newName))
                return false;
            ResetChangedState();
            IFolderItem newItem = SaveFolderItemFromSaveAs();
            if (TreeViewModel != null && newItem != null)
            {
                TreeViewModel.FolderItemsList = null;
                // While the user moves to another record (SaveItem), that record stays selected.
                if (!_inSaveItem_SaveCommand)
                    TreeViewModel.SelectedItem = newItem;
            }
            FireOnChanged();
            return true;
        }

        /// <summary>
        /// The tree node of the record saved as a new one: beside the record it was saved from (the
        /// one selected before, while SaveItem runs). Its row goes below the folder in the folder
        /// table, with the type of the table's records, unless the page wrote one.
        /// </summary>
        protected virtual IFolderItem SaveFolderItemFromSaveAs()
        {
            IFolderItem selected = TreeViewModel == null ? null : _inSaveItem_SaveCommand ? TreeViewModel.PreviouslySelectedItem : TreeViewModel.SelectedItem;
            IFolderItem folder = selected == null || selected.IsDirectory ? selected : selected.Parent;
            if (folder == null)
                return null;
            var newItem = new FolderItem { Name = ContentViewModel.SaveAsName, Parent = folder };
            folder.SubItems.Add(newItem);
            FolderItemType? type = FolderTableName == null ? null : Folder.GetItemType(_sqlConnect, FolderTableName);
            if (type != null && !Folder.HasItem(_sqlConnect, FolderTableName, newItem.Name))
                Folder.Insert(_sqlConnect, FolderTableName, newItem.Name, type.Value, folder.Dir_Id);
            return newItem;
        }

        /// <summary>The name of the folder table the tree shows; null for a tree of another kind.</summary>
        private string FolderTableName
        {
            get { return TreeViewModel is FolderTreeViewModel tree ? Folder.GetFolderTableName(tree.FolderTable) : null; }
        }

        /// <summary>Checks a name to save under; a name that can't be used is reported to the user.</summary>
        protected bool ValidateSaveName(string name, IFolderItem exceptMe)
        {
            string errorTitle = null;
            string errorMessage = null;
            bool valid = IsSaveNameValid(name, ref errorTitle, ref errorMessage, exceptMe);
            if (!valid && errorMessage != null)
                ShowMessage(errorTitle, errorMessage);
            return valid;
        }

        /// <summary>
        /// A name is valid when it is not empty, holds none of the illegal characters (setting
        /// ILLEGAL_CHARACTERS) and no other record of the tree has it.
        /// </summary>
        protected virtual bool IsSaveNameValid(string name, ref string errorTitle, ref string errorMessage, IFolderItem exceptMe = null)
        {
            errorTitle = Translate(9322, "Speichern unter...");
            if (string.IsNullOrWhiteSpace(name))
                return false;
            object illegalCharacters = _settings != null ? _settings.GetSetting("ILLEGAL_CHARACTERS") : null;
            if (illegalCharacters != null && !name.ValidateString(illegalCharacters.ToString()))
            {
                errorMessage = string.Format(Translate(20586, "Der Name enthält unerlaubte Zeichen!\n\rEin Name darf keines der folgenden Zeichen enthalten: {0} "), illegalCharacters);
                return false;
            }
            if (TreeViewModel != null && TreeViewModel.FolderItemsList.Any(i => i != null && !i.IsDirectory && i != exceptMe && i.CompareName(name) == 0))
            {
                errorMessage = Translate(10379, "Der Name wurde schon vergeben");
                return false;
            }
            return true;
        }

        /// <summary>True when the user may save the selected (or the previously selected) record.</summary>
        protected virtual bool SaveItemOk(bool usePreviouslySelectedItem = false)
        {
            IFolderItem item = TreeViewModel == null ? null : usePreviouslySelectedItem ? TreeViewModel.PreviouslySelectedItem : TreeViewModel.SelectedItem;
            return HasGuiRights(ImosUserRights.GuiFunctionality.Save, item);
        }

        /// <summary>Asks the user whether the changes are to be saved.</summary>
        public bool SaveItemConfirmation(bool usePreviouslySelectedItem, ref string logItemText)
        {
            return SaveItemConfirmation(usePreviouslySelectedItem, ref logItemText, Translate(10405, "Möchten Sie die vorgenommenen Änderungen speichern?"));
        }

        /// <summary>Asks the user with <paramref name="messageText"/> whether the changes are to be saved.</summary>
        public virtual bool SaveItemConfirmation(bool usePreviouslySelectedItem, ref string logItemText, string messageText)
        {
            return AskYesNo(Translate(5742, "Speichern"), messageText);
        }

        /// <summary>
        /// Writes the change-log entry of a record, stamped with time and user, unless the record
        /// has an entry that tells the same already.
        /// </summary>
        protected void InsertUniqueDataChangeLog(DataChangeLog dataChangeLog)
        {
            var same = new DataChangeLog(_sqlConnect);
            if (same.Read(new WhereTemplate { ID = "NAME", Value = dataChangeLog.Name }, new WhereTemplate { ID = "INTERNALEVENTTYPE", Value = dataChangeLog.InternalEventType }, new WhereTemplate { ID = "TEXT", Value = dataChangeLog.Text }) <= 0)
                dataChangeLog.PreInsert().Insert();
        }

        /// <summary>Tells the views that show the user's rights (the ribbon bar) to read them anew for the item.</summary>
        protected void UpdateGuiRights(IFolderItem item)
        {
            if (_messageBroker != null)
                _messageBroker.TryReceive<ImosUserRights.IUpdatedUserRightsMessage>(new ImosUserRights.UpdatedUserRightsMessage());
        }

        /// <summary>Offers to save the changes of the record; true when the user chose to save.</summary>
        public virtual bool SaveItem(bool usePreviouslySelectedItem = false)
        {
            bool confirmed = false;
            if (SaveItemOk(usePreviouslySelectedItem) && DataChanged)
            {
                string logItemText = string.Empty;
                confirmed = SaveItemConfirmation(usePreviouslySelectedItem, ref logItemText);
                if (confirmed)
                {
                    _inSaveItem_SaveCommand = true;
                    try
                    {
                        SaveCommand(usePreviouslySelectedItem, logItemText);
                    }
                    finally
                    {
                        _inSaveItem_SaveCommand = false;
                    }
                }
            }
            return confirmed;
        }

        /// <summary>Marks the shown record as saved.</summary>
        protected void ResetChangedState()
        {
            if (ContentViewModel != null)
                ContentViewModel.SetChange(false);
            DataChanged = false;
        }

        /// <summary>Tells the views that name and icon of the shown record may have changed.</summary>
        protected void FireOnChanged()
        {
            RaiseNameChanged();
            RaiseIconChanged();
        }

        /// <summary>Deletes the selected records, once the user has agreed, and takes them out of the tree.</summary>
        protected virtual void DeleteItemCommand()
        {
            if (TreeViewModel == null || !TreeViewModel.SelectedItems.Any(i => !i.IsDirectory) || !DeleteItemCommandConfirmation())
                return;
            foreach (IFolderItem item in TreeViewModel.SelectedItems.Where(i => !i.IsDirectory).ToList())
            {
                if (DeleteItem(item) && item.Parent != null && item.Parent.SubItems != null)
                    item.Parent.SubItems.Remove(item);
            }
            TreeViewModel.FolderItemsList = null;
            TreeViewModel.SelectedItem = null;
            ResetChangedState();
            if (ContentViewModel != null)
                ContentViewModel.EmptyPropertyGrid();
            FireOnChanged();
        }

        /// <summary>True when the user may delete the selected records and agrees to.</summary>
        protected virtual bool DeleteItemCommandConfirmation()
        {
            if (!TreeViewModel.SelectedItems.All(i => HasGuiRights(ImosUserRights.GuiFunctionality.Delete, i)))
                return false;
            return AskYesNo(Translate(11512, "Löschen"), Translate(10402, "Möchten Sie wirklich löschen?"));
        }

        /// <summary>Deletes the record of a tree node and its row in the folder table.</summary>
        protected virtual bool DeleteItem(IFolderItem item)
        {
            if (!DeleteItem(item.Name))
                return false;
            if (FolderTableName != null)
                Folder.DeleteItem(_sqlConnect, FolderTableName, item.Name);
            return true;
        }

        /// <summary>Lets the user type a new name for the selected node in the tree; it is stored when the edit mode ends (RenamedItem_PropertyChanged).</summary>
        private void RenameCommand()
        {
            var item = TreeViewModel != null ? TreeViewModel.SelectedItem as AFolderItem : null;
            if (item != null && HasGuiRights(ImosUserRights.GuiFunctionality.Rename, item))
            {
                _nameBeforeRename = item.Name;
                item.PropertyChanged += RenamedItem_PropertyChanged;
                item.IsEditMode = true;
            }
        }

        /// <summary>
        /// The edit mode of a renamed node ended: a valid new name (ValidateSaveName) goes to the
        /// folder table for a folder; a record is saved under it (save-as) and the old one deleted.
        /// Otherwise the node gets its old name back.
        /// </summary>
        private void RenamedItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = (AFolderItem)sender;
            if (e.PropertyName != nameof(AFolderItem.IsEditMode) || item.IsEditMode)
                return;
            item.PropertyChanged -= RenamedItem_PropertyChanged;
            string newName = item.Name;
            item.Name = _nameBeforeRename;
            var tree = TreeViewModel as FolderTreeViewModel;
            if (newName == _nameBeforeRename)
                return;
            if (item.IsDirectory)
            {
                if (tree != null && ValidateSaveName(newName, item))
                {
                    _sqlConnect.GetUpdateCommand(Folder.GetFolderTableName(tree.FolderTable), new[] { new ParameterTemplate { ID = "NAME", Value = newName } }, new[] { new WhereTemplate { ID = "ID", Value = item.Dir_Id } }).ExecuteNonQuery();
                    item.Name = newName;
                }
                return;
            }
            // Save-as takes the record the page shows: the selected one.
            if (ContentViewModel == null || item != TreeViewModel.SelectedItem)
                return;
            ContentViewModel.SaveAsName = newName;
            if (SaveAsCommand() && DeleteItem(item))
            {
                item.Parent.SubItems.Remove(item);
                TreeViewModel.FolderItemsList = null;
            }
            else
                ContentViewModel.SaveAsName = ContentViewModel.Name;
        }

        /// <summary>A new folder below the selected folder (or the folder of the selected record), in the tree and its folder table, named by the user; none where the tree disables new folders.</summary>
        private void NewFolderCommand()
        {
            var tree = TreeViewModel as FolderTreeViewModel;
            IFolderItem selected = tree != null ? tree.SelectedItem ?? _rootFolderItem : null;
            IFolderItem parent = selected == null || selected.IsDirectory ? selected : selected.Parent;
            if (parent == null || tree.IsNewDirectoryDisabled)
                return;
            var folder = new FolderItem { Name = Translate(19217, "Neuer Ordner"), Parent = parent, IsDirectory = true, Type = parent.Type, SubItems = new ObservableCollection<IFolderItem>() };
            folder.Dir_Id = Folder.Insert(_sqlConnect, Folder.GetFolderTableName(tree.FolderTable), folder.Name, folder.Type, parent.Dir_Id);
            parent.SubItems.Add(folder);
            parent.IsExpanded = true;
            tree.FolderItemsList = null;
            tree.SelectedItem = folder;
            RenameCommand();
        }

        /// <summary>A new variable (or family) in the tree (variable editor).</summary>
        protected virtual bool NewVariable(bool family)
        {
            return false;
        }

        /// <summary>Loads the tree anew and selects the record that was selected.</summary>
        private void RefreshViewCommand()
        {
            string selectedName = TreeViewModel != null && TreeViewModel.SelectedItem != null ? TreeViewModel.SelectedItem.Name : null;
            TreeViewModel = LoadFolderTree();
            if (TreeViewModel != null && selectedName != null)
                TreeViewModel.SelectedItem = TreeViewModel.FindFirstElement(i => !i.IsDirectory && i.CompareName(selectedName) == 0);
        }

        /// <summary>Puts the selected record on top of the editor's favourite list.</summary>
        private void FavouriteCommand()
        {
            IimosFavoriteList favoriteList;
            IFolderItem item = TreeViewModel != null ? TreeViewModel.SelectedItem : null;
            if (FavouriteList == null || item == null || item.IsDirectory || !ServiceLocator.TryResolve(out favoriteList))
                return;
            favoriteList.SelectFavorite(FavouriteList.ListType, item.Name);
            if (_messageBroker != null)
                _messageBroker.TryReceive<IFavoriteComboBoxItemsChangedMessage>(new FavoriteComboBoxItemsChangedMessage { FavoriteType = FavouriteList.ListType });
        }

        /// <summary>Links an FXF file into the tree (article editor).</summary>
        protected virtual bool FXFLink()
        {
            return false;
        }

        protected virtual bool GetIsError()
        {
            return ContentViewModel != null && ContentViewModel.IsError;
        }

        /// <summary>True when no user rights are registered or they allow the function on the item.</summary>
        private static bool HasGuiRights(ImosUserRights.GuiFunctionality function, IFolderItem item)
        {
            IImosUserRights userRights;
            return !ServiceLocator.TryResolve(out userRights) || userRights.GetGuiRights(item, null).HasFlag(function);
        }

        // The message boxes are kept in methods of their own: the others then run without PresentationFramework.
        private void ShowMessage(string caption, string text)
        {
            new MessageBoxHelper(caption, text, System.Windows.MessageBoxImage.Warning).ShowOKBox();
        }

        private bool AskYesNo(string caption, string text)
        {
            return new MessageBoxHelper(caption, text, System.Windows.MessageBoxImage.Question).ShowYesNoBox() == System.Windows.MessageBoxResult.Yes;
        }

        protected override bool GetDataChanged()
        {
            return ContentViewModel != null && ContentViewModel.DataChanged;
        }

        protected override void Deinitialize()
        {
            UnregisterMessages();
            if (ContentViewModel != null)
                ContentViewModel.Dispose();
            if (FavouriteList != null)
                FavouriteList.Dispose();
            base.Deinitialize();
        }
    }
}
