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
    public class ContentGriffeUndSchloesserViewModel : ContentBaseItemViewModel
    {
        #region *** vars ***

        /// <summary>
        /// Holds the grid that is also ContentViewModel, so status, name checks, saves and deletes
        /// all go to this one object.
        /// </summary>
        private GriffeUndSchloesserPropertyGridViewModel _griffeUndSchloesserPropertyGrid = null;

        #endregion

        #region *** constructors ***
        /// <summary>
        /// Initializes a new instance of the <see cref="ContentGriffeUndSchloesserViewModel" /> class.
        /// </summary>
        public ContentGriffeUndSchloesserViewModel()
        {
            this.HelpID = "634";
            // The grid must exist before ContentViewModel is set, because the base class reads
            // SaveAsName and NameMaxLength from ContentViewModel.
            this._griffeUndSchloesserPropertyGrid = new GriffeUndSchloesserPropertyGridViewModel();
            this.ContentViewModel = this._griffeUndSchloesserPropertyGrid;
            // Unlike the categories that set IsVariablesHidden, this one shows a variable list
            // bound to its own list type and folder item type.
            this.ListVariable = new ListVariableViewModel(IMOSVARIABLELIST_TYPE.VT_BESCHLAG_PARAMETERS, FolderItemType.FT__BOHRBESCHLAGGF);
            this.FavouriteList = new FavouriteListViewModel(FavoriteListType.PullLockFavorites, ImageResources.EM_PULLLOCK_16);
            this.Type = SelectedObjItemType.GRIFFEUNDSCHLOESSER;
        }
        #endregion

        #region *** methods ***

        /// <summary>
        /// Loads the folder tree.
        /// </summary>
        /// <returns>IFolderTreeViewModel</returns>
        public override IFolderTreeViewModel LoadFolderTree()
        {
            return this.LoadAndGetFolderTree(Folder.FolderTable.GF_Materialpackage);
        }
        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <returns>StatusFlags</returns>
        public override ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // With no grid the status stays NONE, so the view reports nothing to save.
            ContentBaseItemViewModel.StatusFlags retVal = ContentBaseItemViewModel.StatusFlags.NONE;
            if (this._griffeUndSchloesserPropertyGrid != null)
            {
                retVal = this._griffeUndSchloesserPropertyGrid.GetStatus();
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
                if (this._griffeUndSchloesserPropertyGrid != null)
                {
                    // Name.Equals throws if Name is null; the catch below logs it and the method
                    // returns false, treating the name as unchanged.
                    retVal = !this._griffeUndSchloesserPropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName);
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
            // Always returns true; any failure inside SaveData is not reflected in the result.
            bool retVal = true;
            if (this._griffeUndSchloesserPropertyGrid != null)
            {
                this._griffeUndSchloesserPropertyGrid.SaveData();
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
            // Always returns true, even when there is no grid and nothing was saved.
            bool retVal = true;
            if (this._griffeUndSchloesserPropertyGrid != null)
            {
                this._griffeUndSchloesserPropertyGrid.SaveAs(newName);
            }
            return retVal;
        }
        /// <summary>
        /// Delete the specified name.
        /// </summary>
        /// <param name="itemName">name to Delete</param>
        protected override bool DeleteItem(string itemName)
        {
            // Static delete works from the connection and name alone, so it does not depend on the
            // grid still existing; it always reports success.
            GriffeUndSchloesserPropertyGridViewModel.DeleteData(this._sqlConnect, itemName, false);
            return true;
        }
        #endregion
    }
}
