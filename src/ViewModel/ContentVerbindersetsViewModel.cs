/*
 * Attaches the connector-set property grid to the base content item as its content view model and
 * loads the folder tree from the DowelGF390Header folder table, optionally narrowed to one
 * connection type name. The filter is looked up first in a service-located parameter dictionary
 * and then in the application settings, so a settings value overrides a dictionary value. When a
 * filter is present, search is switched off through the message broker before a filtered tree is
 * built by this class's own private loader. Status, name-change checks, saving and deletion all
 * forward to the property grid.
 */
namespace ElementManagerControl.ViewModel
{
    using imos.Base;
    using imos.Data.Model.Folder;
    using imos.MVVMHelper;
    using System;
    using System.Windows.Controls;
    using WPFFramework.HelperClassen;
    using WPFFramework.ViewModel;
    using WPFFramework.ViewModel.FolderTree;
    using ElementManagerControl.ViewModel.Content;
    using ElementManagerControl.ViewModel.PropertyGridViewModel;
    using WPFFramework.ViewModel.FolderTree.Constraints;
    using EnumShare;

    /// <summary>
    /// Content Parameter Information ViewModel
    /// </summary>
    public class ContentVerbindersetsViewModel : ContentBaseItemViewModel
    {
        #region *** vars ***

        /// <summary>
        /// The single property grid that every status, name, save and delete call forwards to; the
        /// constructor also assigns it to ContentViewModel, so the base class and this field refer
        /// to the same object.
        /// </summary>
        private VerbindersetsPropertyGridViewModel _verbindersetsPropertyGrid = null;

        #endregion

        #region *** constructors ***

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentVerbindersetsViewModel" /> class.
        /// </summary>
        public ContentVerbindersetsViewModel()
        {
            this.HelpID = "8403";
            this._verbindersetsPropertyGrid = new VerbindersetsPropertyGridViewModel();
            this.ContentViewModel = this._verbindersetsPropertyGrid;
            this.FavouriteList = new FavouriteListViewModel(FavoriteListType.VerbinderSetFavorites, ImageResources.EM_CONNECTORSET_16);
            this.Type = SelectedObjItemType.CONNECTIONSET;
            // No ListVariable is created for this content, and the variables area is hidden.
            this.IsVariablesHidden = true;
        }
        #endregion

        #region *** methods ***

        /// <summary>
        /// Loads the folder tree.
        /// </summary>
        /// <returns>IFolderTreeViewModel</returns>
        public override IFolderTreeViewModel LoadFolderTree()
        {
            // Stays null if neither source yields a string, which selects the unfiltered tree
            // below.
            string connTypeFilter = null;
            {
                IParameterDictionary parameters;
                // TryResolve returns false when no parameter dictionary is registered, and this
                // block is then skipped.
                if (ServiceLocator.TryResolve<IParameterDictionary>(out parameters))
                {
                    object obj;
                    // The type check means a non-string value under the key is ignored instead of
                    // being cast.
                    if (parameters.TryGetValue("CONNECTIONTYPE_FILTER", out obj) &&
                        (obj is string))
                    {
                        connTypeFilter = (string)obj;
                    }
                }
            }
            //* try get from app settings */
            {
                IApplicationSettings settings;
                // Runs after the dictionary lookup, so a string setting replaces the dictionary
                // value: dictionary "A" and setting "B" give filter "B", while a null or
                // non-string setting keeps "A".
                if (ServiceLocator.TryResolve<IApplicationSettings>(out settings))
                {
                    object obj = settings.GetSetting("CONNECTIONTYPE_FILTER");
                    if (obj != null &&
                        obj is string)
                    {
                        connTypeFilter = (string)obj;
                    }
                }
            }

            // A null or empty filter falls back to the base class's loader without a connection
            // type.
            if (string.IsNullOrEmpty(connTypeFilter))
            {
                return this.LoadAndGetFolderTree(Folder.FolderTable.DowelGF390Header);
            }
            else
            {
                /* we must enable/disable the search Filter */
                SearchEnabledMessage msg = new SearchEnabledMessage { IsEnabled = false };
                // Search is disabled on every load that uses a filter, and before the filtered
                // tree is built.
                this._messageBroker.Receive<ISearchEnabledMessage>(msg);

                return this.LoadAndGetFolderTree(Folder.FolderTable.DowelGF390Header, connTypeFilter);
            }
        }
        /// <summary>
        /// Loads the and get folder tree.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="connectionTypeName">Name of the connection type.</param>
        /// <returns>FolderTreeViewModel</returns>
        private FolderTreeViewModel LoadAndGetFolderTree(Folder.FolderTable folder, string connectionTypeName)
        {
            // Recorded before building so the base class knows which table the current tree came
            // from.
            this.CurrentFolderTable = folder;
            IFolderItem rootItem = null;
            var loadForView = new FolderTreeViewModel(folder);
            // Only when no filter database model is set is a tree built; otherwise rootItem stays
            // null and an empty tree is returned.
            if (this._filterDataBaseModel == null)
            {

                FolderItemCollection folderItemCollection = new FolderItemCollection(this._sqlConnect, folder);
                rootItem = folderItemCollection.BuildVerbindersetFolderItemTree(connectionTypeName);
                loadForView.FirstSelected = folderItemCollection.First;
                if (this.ContentViewModel != null)
                {
                    // The maximum name length comes from the loaded collection, so name entry is
                    // limited by the data actually read.
                    this.ContentViewModel.NameMaxLength = folderItemCollection.NameMaxLength;
                }
            }
            // Both references are assigned even when rootItem is null, which clears any root from
            // an earlier load.
            this._rootFolderItem = loadForView.RootFolderItem = rootItem;
            if (rootItem != null)
            {
                loadForView.FolderData.Add(this._rootFolderItem);
                this._rootFolderItem.IsExpanded = true;
                // Called only after the root has been added and expanded.
                loadForView.FolderDataInserted();
            }

            return loadForView;
        }

        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <returns>StatusFlags</returns>
        public override ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // NONE is returned when no property grid exists.
            ContentBaseItemViewModel.StatusFlags retVal = ContentBaseItemViewModel.StatusFlags.NONE;
            if (this._verbindersetsPropertyGrid != null)
            {
                retVal = this._verbindersetsPropertyGrid.GetStatus();
            }
            return retVal;

        }
        /// <summary>
        /// Is the Name changed ?
        /// </summary>
        /// <returns>true if name changed</returns>
        protected override bool IsNameChanged()
        {
            bool retVal = false;
            try
            {
                if (this._verbindersetsPropertyGrid != null)
                {
                    // ContentViewModel is the same grid object, so this compares the grid's Name
                    // with its own SaveAsName; a null Name makes Equals throw, which is logged,
                    // and false is returned.
                    retVal = !this._verbindersetsPropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName);
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.MN, ex, "Error in IsNameChanged()!");
            }
            return retVal;
        }
        /// <summary>
        /// Saves this instance.
        /// </summary>
        /// <returns>true if save succes</returns>
        public override bool Save()
        {
            // The result is true on every path, including when the grid is null.
            bool retVal = true;
            if (this._verbindersetsPropertyGrid != null)
            {
                this._verbindersetsPropertyGrid.SaveData();
            }
            return retVal;
        }
        /// <summary>
        /// Saves this instance as given Name.
        /// </summary>
        /// <param name="newName">New name of this Item</param>
        /// <returns>true if save new name succes</returns>
        public override bool Save_As(string newName)
        {
            // As with Save, true is returned whether or not a grid exists.
            bool retVal = true;
            if (this._verbindersetsPropertyGrid != null)
            {
                this._verbindersetsPropertyGrid.SaveAs(newName);
            }
            return retVal;
        }
        /// <summary>
        /// Delete the specified name.
        /// </summary>
        /// <param name="itemName">name to Delete</param>
        /// <returns>true if delete succes</returns>
        protected override bool DeleteItem(string itemName)
        {
            // False when there is no grid; otherwise the grid's own DeleteData result is returned.
            bool retVal = false;
            if (this._verbindersetsPropertyGrid != null)
            {
                retVal = this._verbindersetsPropertyGrid.DeleteData(itemName);
            }
            return retVal;
        }
        #endregion
    }
}
