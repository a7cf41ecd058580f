namespace ElementManagerControl.ViewModel
{
    using imos.Base;
    using imos.Data.Model.Folder;
    using System;
    using WPFFramework.HelperClassen;
    using ElementManagerControl.ViewModel.Content;
    using ElementManagerControl.ViewModel.PropertyGridViewModel;
    using WPFFramework.ViewModel.FolderTree.Constraints;
    using EnumShare;

    /// <summary>
    /// Content Parameter Information ViewModel
    /// </summary>
    public class ContentTrennprinzipienViewModel : ContentBaseItemViewModel
    {
        #region *** vars ***
        /// <summary>
        /// The cutting principle grid, also ContentViewModel.
        /// </summary>
        private TrennprinzipienPropertyGridViewModel _trennprinzipienPropertyGrid = null;
        #endregion

        #region *** constructors ***
        /// <summary>
        /// Initializes a new instance of the <see cref="ContentTrennprinzipienViewModel" /> class.
        /// </summary>
        public ContentTrennprinzipienViewModel()
        {
            this.HelpID = "633";
            this._trennprinzipienPropertyGrid = new TrennprinzipienPropertyGridViewModel();
            this.ContentViewModel = this._trennprinzipienPropertyGrid;
            this.Type = SelectedObjItemType.CUTTINGPRINCIPLE;
            // Cutting principles have no variable list, so the panel is hidden.
            this.IsVariablesHidden = true;
            this.FavouriteList = new FavouriteListViewModel(FavoriteListType.CutPricFavorites, ImageResources.EM_CUTTINGPRINCIPLE_16);
        }
        #endregion

        #region *** methods ***

        /// <summary>
        /// Loads the folder tree.
        /// </summary>
        /// <returns>IFolderTreeViewModel</returns>
        public override IFolderTreeViewModel LoadFolderTree()
        {
            // Reads the tree from the cutting principle header table.
            return this.LoadAndGetFolderTree(Folder.FolderTable.SectionParticlesPrincipleheader);
        }
        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <returns>StatusFlags</returns>
        public override ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // Falls back to NONE without a grid.
            ContentBaseItemViewModel.StatusFlags retVal = ContentBaseItemViewModel.StatusFlags.NONE;
            if (this._trennprinzipienPropertyGrid != null)
            {
                retVal = this._trennprinzipienPropertyGrid.GetStatus();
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
                if (this._trennprinzipienPropertyGrid != null)
                {
                    // Exceptions from the comparison are logged, and the method answers false.
                    retVal = !this._trennprinzipienPropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName);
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
            // Always reports success.
            bool retVal = true;
            if (this._trennprinzipienPropertyGrid != null)
            {
                this._trennprinzipienPropertyGrid.SaveData();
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
            // Always reports success, for any newName.
            bool retVal = true;
            if (this._trennprinzipienPropertyGrid != null)
            {
                this._trennprinzipienPropertyGrid.SaveAs(newName);
            }
            return retVal;
        }
        /// <summary>
        /// Delete the specified name.
        /// </summary>
        /// <param name="itemName">name to Delete</param>
        protected override bool DeleteItem(string itemName)
        {
            // Deletes by name through the static method and always returns true.
            TrennprinzipienPropertyGridViewModel.DeleteData(this._sqlConnect, itemName, false);
            return true;
        }
        #endregion
    }
}
