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
    public class ContentGriffhoehenViewModel : ContentBaseItemViewModel
    {
        #region *** vars ***
        /// <summary>
        /// Same role as in the other categories: this grid is also ContentViewModel.
        /// </summary>
        GriffhoehenPropertyGridViewModel _griffhoehenPropertyGrid = null;
        #endregion

        #region *** constructors ***
        /// <summary>
        /// Initializes a new instance of the <see cref="ContentGriffhoehenViewModel" /> class.
        /// </summary>
        public ContentGriffhoehenViewModel()
        {
            this.HelpID = "1002";
            this._griffhoehenPropertyGrid = new GriffhoehenPropertyGridViewModel();
            this.ContentViewModel = this._griffhoehenPropertyGrid;
            // Handle heights have no variable list, so the variables panel is hidden and
            // ListVariable is never set.
            this.IsVariablesHidden = true;
            this.FavouriteList = new FavouriteListViewModel(FavoriteListType.GrifHightFavorites, ImageResources.EM_PULLHEIGHT_16);
            this.Type = SelectedObjItemType.GRIFFHOEHEN;
        }
		#endregion
        #region *** methods ***

        /// <summary>
        /// Loads the folder tree.
        /// </summary>
        /// <returns>IFolderTreeViewModel</returns>
        public override IFolderTreeViewModel LoadFolderTree()
        {
            // Reads the tree from the handle height header table; the base helper also records it
            // as the current folder table.
            return this.LoadAndGetFolderTree(Folder.FolderTable.GriffhoehenHeader);
        }
        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <returns>StatusFlags</returns>
        public override ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // NONE is the fallback when the grid is missing.
            ContentBaseItemViewModel.StatusFlags retVal = ContentBaseItemViewModel.StatusFlags.NONE;
            if (this._griffhoehenPropertyGrid != null)
            {
                retVal = this._griffhoehenPropertyGrid.GetStatus();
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
                if (this._griffhoehenPropertyGrid != null)
                {
                    // A null Name throws here and is logged by the catch, leaving the result
                    // false.
                    retVal = !this._griffhoehenPropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName);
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
            // Returns true whatever SaveData does.
            bool retVal = true;
            if (this._griffhoehenPropertyGrid != null)
            {
                this._griffhoehenPropertyGrid.SaveData();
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
            // Returns true whatever SaveAs does with newName.
            bool retVal = true;
            if (this._griffhoehenPropertyGrid != null)
            {
                this._griffhoehenPropertyGrid.SaveAs(newName);
            }
            return retVal;
        }
        /// <summary>
        /// Delete the specified name.
        /// </summary>
        /// <param name="itemName">name to Delete</param>
        protected override bool DeleteItem(string itemName)
        {
            // Deletes through the static method by name and always returns true, even if nothing
            // matched.
            GriffhoehenPropertyGridViewModel.DeleteData(this._sqlConnect, itemName, false);
            return true;
        }
        #endregion
    }
}
