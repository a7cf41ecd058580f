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
    public class ContentNutvererbungViewModel : ContentBaseItemViewModel
    {
        #region *** vars ***

        /// <summary>
        /// The groove grid, which is also exposed as ContentViewModel.
        /// </summary>
        private NutvererbungPropertyGridViewModel _nutvererbunglnPropertyGrid = null;

        #endregion

        #region *** constructors ***
        /// <summary>
        /// Initializes a new instance of the <see cref="ContentNutvererbungViewModel" /> class.
        /// </summary>
        public ContentNutvererbungViewModel()
        {
            this.HelpID = "3561";
            this._nutvererbunglnPropertyGrid = new NutvererbungPropertyGridViewModel();
            this.ContentViewModel = this._nutvererbunglnPropertyGrid;
            // Grooves have no variable list, so the variables panel is hidden.
            this.IsVariablesHidden = true;
            // Type is set before FavouriteList here; neither assignment depends on the other.
            this.Type = SelectedObjItemType.GROOVECONSTRUCTION;
            this.FavouriteList = new FavouriteListViewModel(FavoriteListType.GrooveFavorites, ImageResources.EM_GROOVECONSTRUCTION_16);
        }
        #endregion

        #region *** methods ***

        /// <summary>
        /// Loads the folder tree.
        /// </summary>
        /// <returns>IFolderTreeViewModel</returns>
        public override IFolderTreeViewModel LoadFolderTree()
        {
            // Reads the tree from the groove construction header table.
            return this.LoadAndGetFolderTree(Folder.FolderTable.ConstructionGrooveParametersheader);
        }
        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <returns>StatusFlags</returns>
        public override ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // Returns NONE when there is no grid.
            ContentBaseItemViewModel.StatusFlags retVal = ContentBaseItemViewModel.StatusFlags.NONE;
            if (this._nutvererbunglnPropertyGrid != null)
            {
                retVal = this._nutvererbunglnPropertyGrid.GetStatus();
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
                if (this._nutvererbunglnPropertyGrid != null)
                {
                    // A null Name or null ContentViewModel throws here; the catch logs it and the
                    // method reports no change.
                    retVal = !this._nutvererbunglnPropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName);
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
            // Always true, regardless of what SaveData does.
            bool retVal = true;
            if (this._nutvererbunglnPropertyGrid != null)
            {
                this._nutvererbunglnPropertyGrid.SaveData();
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
            // Always true, regardless of what SaveAs does.
            bool retVal = true;
            if (this._nutvererbunglnPropertyGrid != null)
            {
                this._nutvererbunglnPropertyGrid.SaveAs(newName);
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
            NutvererbungPropertyGridViewModel.DeleteData(this._sqlConnect, itemName, false);
            return true;
        }
    }

    #endregion
}
