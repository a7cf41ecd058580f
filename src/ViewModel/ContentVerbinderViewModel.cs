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
    public class ContentVerbinderViewModel : ContentBaseItemViewModel
    {
        #region *** vars ***

        /// <summary>
        /// The connector grid; Deinitialize disposes it and then sets the field to null.
        /// </summary>
        private VerbinderPropertyGridViewModel _verbinderPropertyGrid = null;

        #endregion

        #region *** constructors ***
        /// <summary>
        /// Initializes a new instance of the <see cref="ContentVerbinderViewModel" /> class.
        /// </summary>
        public ContentVerbinderViewModel()
        {
            this.HelpID = "8401";
            this._verbinderPropertyGrid = new VerbinderPropertyGridViewModel();
            this.ContentViewModel = this._verbinderPropertyGrid;
            // Connectors show a variable list bound to the connector parameter types.
            this.ListVariable = new ListVariableViewModel(IMOSVARIABLELIST_TYPE.VT_CONNECTOR_PARAMETERS, FolderItemType.FT__DOWEL_PARAMETERS);
            this.FavouriteList = new FavouriteListViewModel(FavoriteListType.ConnectorFavorites, ImageResources.EM_CONNECTOR_16);
            this.Type = SelectedObjItemType.CONNECTOR;
            // Explicitly false so the connector variables panel is shown.
            this.IsVariablesHidden = false;
        }

        /// <summary>
        /// The base runs its teardown first, then the grid is disposed. Nulling the field makes
        /// later calls take their null branches.
        /// </summary>
        protected override void Deinitialize()
        {
            base.Deinitialize();
            if (this._verbinderPropertyGrid != null)
            {
                this._verbinderPropertyGrid.Dispose();
                this._verbinderPropertyGrid = null;
            }
        }
        #endregion

        #region *** methods ***

        /// <summary>
        /// Loads the folder tree.
        /// </summary>
        /// <returns>IFolderTreeViewModel</returns>
        public override IFolderTreeViewModel LoadFolderTree()
        {
            // Reads the tree from the dowel type header table.
            return this.LoadAndGetFolderTree(Folder.FolderTable.DowelTypHeader);
        }
        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <returns>StatusFlags</returns>
        public override ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // After Deinitialize the grid is null, so this returns NONE.
            ContentBaseItemViewModel.StatusFlags retVal = ContentBaseItemViewModel.StatusFlags.NONE;
            if (this._verbinderPropertyGrid != null)
            {
                retVal = this._verbinderPropertyGrid.GetStatus();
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
                if (this._verbinderPropertyGrid != null)
                {
                    // Exceptions are logged here, and the method returns false.
                    retVal = !this._verbinderPropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName);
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
            // Always true; after Deinitialize it returns true without saving anything.
            bool retVal = true;
            if (this._verbinderPropertyGrid != null)
            {
                this._verbinderPropertyGrid.SaveData();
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
            // Always true, even once the grid has been disposed and nulled.
            bool retVal = true;
            if (this._verbinderPropertyGrid != null)
            {
                this._verbinderPropertyGrid.SaveAs(newName);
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
            bool retVal = false;
            if (this._verbinderPropertyGrid != null)
            {
                // The grid decides the result; after Deinitialize this returns false.
                retVal = this._verbinderPropertyGrid.DeleteData(itemName);
            }
            return retVal;
        }
        #endregion
    }
}
