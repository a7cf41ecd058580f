/*
 * Attaches the connection-situation property grid to the base content item as its content view
 * model and gives it a variable list, a favourites list and an item type. The folder tree is
 * loaded through the base loader from the ConstructionConnectionheader table. Deinitialize
 * disposes the grid and clears the field before base teardown. After that, status, name check,
 * save and delete fall back to their null-grid results: NONE, false, true and false.
 */
namespace ElementManagerControl.ViewModel
{
    using imos.Base;
    using imos.Data.Model.Folder;
    using System;
    using ElementManagerControl.ViewModel.Content;
    using ElementManagerControl.ViewModel.PropertyGridViewModel;
    using WPFFramework.ViewModel.FolderTree.Constraints;
    using EnumShare;
    using WPFFramework.HelperClassen;

    /// <summary>
    /// Content Parameter Information ViewModel
    /// </summary>
    public class ContentVerbindungssituationenViewModel : ContentBaseItemViewModel
    {
        #region *** vars ***

        /// <summary>
        /// Created once in the constructor and set to null only by Deinitialize.
        /// </summary>
        private VerbindungssituationenPropertyGridViewModel _verbindungssituationenPropertyGrid = null;

        #endregion

        #region *** constructors ***

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentVerbindungssituationenViewModel" /> class.
        /// </summary>
        public ContentVerbindungssituationenViewModel()
        {
            this.HelpID = "3581";
            this._verbindungssituationenPropertyGrid = new VerbindungssituationenPropertyGridViewModel();
            this.ContentViewModel = this._verbindungssituationenPropertyGrid;
            // Unlike several sibling contents, variables are given a list here and
            // IsVariablesHidden is not set.
            this.ListVariable = new ListVariableViewModel(IMOSVARIABLELIST_TYPE.VT_CONSTRUCTIONCONNECTIONVARIABLES, FolderItemType.FT__CONSTRUCTIONCONNECTION_ITEM_VARIABLES);
            this.FavouriteList = new FavouriteListViewModel(FavoriteListType.ConnectionSituationFavorites, ImageResources.EM_CONNECTIONSITUATION_16);
            this.Type = SelectedObjItemType.CONNECTIONSITUATION;
        }
        #endregion

        #region *** methods ***

        /// <summary>
        /// Loads the folder tree.
        /// </summary>
        /// <returns>IFolderTreeViewModel</returns>
        public override IFolderTreeViewModel LoadFolderTree()
        {
            // Uses the base loader without a filter.
            return this.LoadAndGetFolderTree(Folder.FolderTable.ConstructionConnectionheader);
        }

        protected override void Deinitialize()
        {
            // The null check makes a second Deinitialize call do nothing to the grid.
            if (this._verbindungssituationenPropertyGrid != null)
            {
                this._verbindungssituationenPropertyGrid.Dispose();
                // Cleared so that later calls through this class take their null-grid paths
                // instead of using a disposed grid.
                this._verbindungssituationenPropertyGrid = null;
            }
            // Base teardown runs only after the grid has been released.
            base.Deinitialize();
        }
        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <returns>StatusFlags</returns>
        public override ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // NONE is returned once the grid has been released.
            ContentBaseItemViewModel.StatusFlags retVal = ContentBaseItemViewModel.StatusFlags.NONE;
            if (this._verbindungssituationenPropertyGrid != null)
            {
                retVal = this._verbindungssituationenPropertyGrid.GetStatus();
            }
            return retVal;
        }
        /// <summary>
        /// Is the Name changed ?
        /// </summary>
        protected override bool IsNameChanged()
        {
            bool retVal = false;
            try
            {
                if (this._verbindungssituationenPropertyGrid != null)
                {
                    // ContentViewModel refers to the same grid, so the name is compared with that
                    // grid's SaveAsName; an exception, such as a null Name, is logged and gives
                    // false.
                    retVal = !this._verbindungssituationenPropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName);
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
            // Returns true even when the grid was already released and nothing was saved.
            bool retVal = true;
            if (this._verbindungssituationenPropertyGrid != null)
            {
                this._verbindungssituationenPropertyGrid.SaveData();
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
            // Also returns true when no grid exists.
            bool retVal = true;
            if (this._verbindungssituationenPropertyGrid != null)
            {
                this._verbindungssituationenPropertyGrid.SaveAs(newName);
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
            // False when the grid is null; otherwise the outcome reported by the grid's
            // DeleteData.
            bool retVal = false;
            if (this._verbindungssituationenPropertyGrid != null)
            {
                retVal = this._verbindungssituationenPropertyGrid.DeleteData(itemName);
            }
            return retVal;
        }
        #endregion
    }
}
