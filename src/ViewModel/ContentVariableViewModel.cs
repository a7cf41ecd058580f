/*
 * Element-manager page for variables, whose tree items carry Imos records, with one
 * VariablePropertyGridViewModel serving as ContentViewModel and as the holder of the item being
 * saved. When Data holds a List<int> of type codes, both the folder tree and the SQL base filter
 * are narrowed to those types. Saving a NewItem variable takes its own path (trim, validate name
 * and nesting, save, log the insert), and every save attempt refreshes the global variables.
 * Unsaved new items are removed from the tree when the user declines to save. Deletion asks for
 * extra confirmation for items the in-use check flags and for families with children, and
 * NewVariable adds unsaved items under the selected family.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using static imos.Data.Model.Folder.Folder;
using imos.Data.Model.Variables;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.Services.FolderTree;
using WPFFramework.Services.Message;
using WPFFramework.ViewModel.FolderTree;
using WPFFramework.ViewModel.FolderTree.Constraints;
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.PropertyGridViewModel;

namespace ElementManagerControl.ViewModel
{
    public class ContentVariableViewModel : ContentBaseItemViewModel
    {
        private VariablePropertyGridViewModel _variablePropertyGrid;

        public ContentVariableViewModel()
        {
            HelpID = "20122";
            // Both the favourites and variables panes are hidden, and no FavouriteList is created
            // here.
            IsVariablesHidden = true;
            IsFavoritesHidden = true;
            _variablePropertyGrid = new VariablePropertyGridViewModel();
            ContentViewModel = _variablePropertyGrid;
            Type = EnumShare.SelectedObjItemType.VARIABLE;
        }

        #region override functions
        public override IFolderTreeViewModel LoadFolderTree()
        {
            // Anything other than a List<int>, including null, leads to the unfiltered tree in the
            // else branch.
            var types = Data as List<int>;
            IFolderTreeViewModel localTree = new ImosFolderTreeViewModel();
            ImosFolderTreeService service = new ImosFolderTreeService();
            if (types != null)
            {
                // New folders cannot be created while the tree is filtered by type.
                localTree.IsNewDirectoryDisabled = true;
                localTree.FolderData = service.GetTreeRootCollection();
                localTree.ViewFilter(o =>
                {
                    // round stays 0, so constited is true only when the type list is empty, and
                    // then every item is shown.
                    var round = 0;
                    var item = o as IFolderItem;
                    var constited = (round != 0 || types == null || types.Count == 0);
                    var imos = item.Data as Imos;
                    // Example with types [3]: the root item shows, an item whose Imos Typ is 3
                    // shows, and an item of another Typ shows only if some descendant's Imos Typ
                    // is 3.
                    var returnResult = constited || item is ImosRootFolderItem || (imos != null && types.Contains(imos.Typ));
                    // Items whose Data is not an Imos never match inside this descendant search.
                    return returnResult || item.SubItems != null && localTree.FindFirstElement(i => {
                        var imos2 = i.Data as Imos;
                        return imos2 != null && types.Contains(imos2.Typ);
                    }, item.SubItems) != null;

                });
            }
            else localTree.FolderData = service.GetTreeRootCollection();
            return localTree;
        }

        /// <summary>
        /// Base filter; with types [3, 7] it becomes "ORDERID=''AND TYP IN (3,7)". An empty list
        /// adds no type filter.
        /// </summary>
        protected override string GetBaseSQLSearchConstraint()
        {
            var types = Data as List<int>;
            var returnValue = "ORDERID=''";
            if (types != null && types.Count > 0)
            {
                returnValue += "AND TYP IN (" + string.Join(",", types) + ")";
            }
            return returnValue;
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            if (_variablePropertyGrid != null)
            {
                _variablePropertyGrid.Dispose();
                _variablePropertyGrid = null;
            }
        }

        public override StatusFlags GetStatus()
        {
            var returnValue = StatusFlags.NONE;
            if (_variablePropertyGrid != null)
                returnValue = _variablePropertyGrid.GetStatus();
            return returnValue;
        }
        #endregion

        protected override bool IsNameChanged()
        {
            var returnResult = false;
            try
            {
                if (_variablePropertyGrid != null)
                    returnResult = !_variablePropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                // The logged exception is rethrown here, so a null grid Name reaches the caller
                // instead of yielding false.
                imosLogging.Log(CoderE._11175, ex, "Error in IsNameChanged()!");
                throw;
            }
            return returnResult;
        }

        protected override bool SaveCommand(bool usePreviouslySelectedItemForSave = false, string defaultDataChangeLogText = null)
        {
            // New items are trimmed, checked for name and nesting, saved directly and logged as an
            // insert, while existing items pass the nesting check and then the base save. Success
            // refreshes rights, sends a refresh message and clears FolderItemsList, and the
            // global-variable update and FireOnChanged run whether or not the save succeeded.
            bool returnResult = false;
            if (!IsError && _variablePropertyGrid.FolderItem != null &&
                (((AFolderItem) _variablePropertyGrid.FolderItem).FolderitemState == FOLDERITEM_STATE.NewItem))
            {
                // Trimming first means both validators see a name such as ' Abc ' as 'Abc'.
                if (ContentViewModel.SaveAsName != null)
                    ContentViewModel.SaveAsName = ContentViewModel.SaveAsName.Trim();

                // Both checks must pass; if either fails nothing is saved and false is returned,
                // yet global variables are still refreshed below.
                if (ValidateSaveName(ContentViewModel.SaveAsName, _variablePropertyGrid.FolderItem) &&
                    _variablePropertyGrid.ValidateVariableNesting(ContentViewModel.SaveAsName, _variablePropertyGrid.FolderItem))
                {
                    Save();
                    // Change state is reset right after the save, before the data-change log entry
                    // is built from the grid's folder item.
                    ResetChangedState();

                    var service = new DataChangeLogFolderTreeService();
                    var dcl = service.GetNewInstanceForInsert(_variablePropertyGrid.FolderItem);
                    // A blank or whitespace default text keeps the text produced by
                    // GetNewInstanceForInsert.
                    if (!string.IsNullOrWhiteSpace(defaultDataChangeLogText)) dcl.Text = defaultDataChangeLogText;
                    InsertUniqueDataChangeLog(dcl);
                    returnResult = true;
                }
            }
            else if (_variablePropertyGrid.ValidateVariableNesting(ContentViewModel.SaveAsName, _variablePropertyGrid.FolderItem))
            {
                // Existing items still pass the nesting check first; a failure skips the base save
                // and returns false.
                returnResult = base.SaveCommand(usePreviouslySelectedItemForSave, defaultDataChangeLogText);
            }

            if (returnResult)
            {
                UpdateGuiRights(_variablePropertyGrid.FolderItem);
                _messageBroker.TryReceive<IFolderItemRefreshMessage>(new FolderItemRefreshMessage { SelectedItem = _variablePropertyGrid.FolderItem });
                TreeViewModel.FolderItemsList = null;
            }

            new InformImosService().UpdateGlobalVariablesFromDbIfRequired();
            FireOnChanged();
            return returnResult;
        }

        protected override bool IsSaveNameValid(string name, ref string errorTitle, ref string errorMessage, IFolderItem exceptMe = null)
        {
            // Only the plain space character is rejected here; every other rule comes from the
            // base check.
            if (name.IndexOf(" ", StringComparison.Ordinal) >= 0)
            {
                {
                    errorTitle = Translate(7808, "Speichern");
                    errorMessage = string.Format(Translate(26004, "Der Name enthält unerlaubte Leerzeichen!\n\rEin Name darf keine Leerzeichen enthalten."));
                }
                return false;
            }
            return base.IsSaveNameValid(name, ref errorTitle, ref errorMessage, exceptMe);
        }

        public override bool SaveItemConfirmation(bool usePreviouslySelectedItem, ref string logItemText, string messageText)
        {
            // Picks the previous or current selection by the flag, as SaveItem does.
            var state = (usePreviouslySelectedItem
                ? TreeViewModel.PreviouslySelectedItem
                : TreeViewModel.SelectedItem).FolderitemState;

            // Only for NewItem entries is the message replaced, warning that declining discards
            // the entry; other states keep the caller's text.
            if (state == FOLDERITEM_STATE.NewItem)
                messageText =
                    Translate(26005, "Möchten Sie die vorgenommenen Änderungen speichern?" +
                                     " Falls nicht wird der Eintrag verworfen. Name und Typ können später nicht mehr geändert werden.");

            return base.SaveItemConfirmation(usePreviouslySelectedItem, ref logItemText, messageText);
        }

        /// <summary>
        /// Runs when the user declines saving: an unsaved NewItem entry is removed from its
        /// parent's SubItems, and other items are left as they are.
        /// </summary>
        private void SaveItemConfirmedNo(bool usePreviouslySelectedItem = false)
        {
            var selection = usePreviouslySelectedItem ? TreeViewModel.PreviouslySelectedItem : TreeViewModel.SelectedItem;
            if (selection.FolderitemState == FOLDERITEM_STATE.NewItem)
            {
                selection.Parent.SubItems.Remove(selection);
            }
        }

        public override bool SaveItem(bool usePreviouslySelectedItem = false)
        {
            var returnResult = false;
            var saveItemOk = SaveItemOk(usePreviouslySelectedItem);
            IFolderItem selectedItem = null;
            if (TreeViewModel != null)
            {
                selectedItem = usePreviouslySelectedItem ? 
                    TreeViewModel.PreviouslySelectedItem : TreeViewModel.SelectedItem;
            }
            // A NewItem entry prompts even without edits, so a freshly added variable is either
            // saved or dropped.
            if (saveItemOk && 
                (DataChanged || (selectedItem != null && 
                    selectedItem.FolderitemState == FOLDERITEM_STATE.NewItem)))
            {
                var itemString = string.Empty;
                // The value returned is the user's answer, not whether SaveCommand succeeded.
                returnResult = SaveItemConfirmation(usePreviouslySelectedItem, ref itemString);
                if (returnResult)
                {
                    // InFkt is handed the setter of _inSaveItem_SaveCommand for the span of this
                    // SaveCommand call.
                    using (new InFkt(value => _inSaveItem_SaveCommand = value))
                    {
                        SaveCommand(usePreviouslySelectedItem);
                    }
                }
                else
                {
                    SaveItemConfirmedNo(usePreviouslySelectedItem);
                }

            }
            return returnResult;
        }

        public override bool Save()
        {
            var returnresult = true;
            if (_variablePropertyGrid != null)
                _variablePropertyGrid.SaveData();
            return returnresult;
        }

        protected override void DeleteItemCommand()
        {
            // Global variables are brought in line after whatever deletion the base command
            // performs.
            base.DeleteItemCommand();
            new InformImosService().UpdateGlobalVariablesFromDbIfRequired();
        }

        protected override bool DeleteItemCommandConfirmation()
        {
            // Three gates in order: the base check, then a yes/no prompt if any selected item is
            // in use, then another if any selected Typ 30 item has sub-items; a No at either
            // prompt returns false.
            bool hasAccess = base.DeleteItemCommandConfirmation();
            if (hasAccess)
            {
                var service = new ImosFolderTreeService();
                var inUse = false;
                foreach (var item in TreeViewModel.SelectedItems)
                {
                    // Once one item is found in use, short-circuiting stops InUseRec calls for the
                    // remaining items.
                    inUse = inUse || service.InUseRec(item as ImosFolderItem);
                }

                if (inUse)
                {
                    var content = Translate(26006, "Mindestens eine der ausgewählten "+
                        "Variablen ist in einem vorhandenen Auftrag enthalten. Möchten "+
                        "sie trotzdem mit dem löschen fortfahren?");

                    var msgbox = new MessageBoxHelper(Translate(11512, "Löschen"), content, 
                        System.Windows.MessageBoxImage.Question);
                    hasAccess = hasAccess && (msgbox.ShowYesNoBox() == System.Windows.MessageBoxResult.Yes);
                }
            }

            if (hasAccess)
            {
                var isFamily = false;
                foreach (var item in TreeViewModel.SelectedItems)
                {
                    // Typ 30 with sub-items is treated as a family holding children; items
                    // whose Data is not an Imos are skipped.
                    isFamily = isFamily || item.Data is Imos && ((Imos)item.Data).Typ == 30 && item.HasSubItems;
                }

                if (isFamily)
                {
                    var content = Translate(26007, "Mindestens eine der ausgewählten Variablen ist " +
                                                    "eine Familie und enthält Kinder."+
                                                    " Möchten sie trotzdem mit dem löschen fortfahren?");

                    var msgbox = new MessageBoxHelper(Translate(11512, "Löschen"), content,
                        System.Windows.MessageBoxImage.Question);
                    hasAccess = hasAccess && (msgbox.ShowYesNoBox() == System.Windows.MessageBoxResult.Yes);
                }

            }
            return hasAccess;
        }

        protected override bool DeleteItem(IFolderItem item)
        {
            // Deletes through the folder item, passing false as the third argument.
            return VariablePropertyGridViewModel.DeleteData(_sqlConnect, item, false);
        }

        protected override bool DeleteItem(string itemName)
        {
            // Only the folder-item overload deletes; a name alone always throws here.
            throw new Exception("I need the folder item to do a static delete");
        }

        public override bool Save_As(string newName)
        {
            var returnresult = true;
            if (_variablePropertyGrid != null) _variablePropertyGrid.SaveAs(newName);
            return returnresult;
        }

        /// <summary>
        /// A new variable (or family) under the selected family, else under the root, in state
        /// NewItem and selected, so that the page shows it; SaveItem saves or discards it when the
        /// user moves on.
        /// </summary>
        protected override bool NewVariable(bool family)
        {
            // With no TreeViewModel, or an empty tree and nothing selected, parent ends up null
            // and false is returned.
            IFolderItem selected = TreeViewModel != null ? TreeViewModel.SelectedItem ?? TreeViewModel.FolderData.FirstOrDefault() : null;
            // A selected container becomes the parent, otherwise the selected item's parent is
            // used, so selecting a variable inside family F adds the new item to F.
            var parent = (selected as AFolderItem)?.IsContainer == true ? (AFolderItem)selected : selected?.Parent as AFolderItem;
            if (parent == null)
                return false;
            var imos = new Imos(_sqlConnect);
            imos.ReadEmptyFields();
            imos.Name = family ? Translate(26063, "Neue Familie") : Translate(19230, "Neue Variable");
            imos.Typ = (int)(family ? Imos.EType.FAMILY : Imos.EType.UNDEFINED);
            // Family holds the parent's name when the parent is an ImosFolderItem; under a plain
            // folder it is empty.
            imos.Family = parent is ImosFolderItem ? parent.Name : string.Empty;
            // SubItems starts as an empty collection, so the new item has a non-null child list.
            var item = new ImosFolderItem { Name = imos.Name, Data = imos, FolderitemState = FOLDERITEM_STATE.NewItem, SubItems = new System.Collections.ObjectModel.ObservableCollection<IFolderItem>() };
            parent.Add(item);
            parent.IsExpanded = true;
            TreeViewModel.FolderItemsList = null;
            TreeViewModel.SelectedItem = item;
            return true;
        }

        protected override IFolderItem SaveFolderItemFromSaveAs()
        {
            // Save-as works on the folder item held by the grid.
            return _variablePropertyGrid.FolderItem;
        }
    }
}
