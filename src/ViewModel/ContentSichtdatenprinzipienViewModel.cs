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
    public class ContentSichtdatenprinzipienViewModel : ContentBaseItemViewModel
    {
        #region *** vars ***

        /// <summary>
        /// The grid for view data principles, also set as ContentViewModel.
        /// </summary>
        private SichtdatenprinzipienPropertyGridViewModel _sichtdatenprinzipienPropertyGrid = null;

        #endregion

        #region *** constructors ***

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentSichtdatenprinzipienViewModel" /> class.
        /// </summary>
        public ContentSichtdatenprinzipienViewModel()
        {
            this.HelpID = "638";
            this._sichtdatenprinzipienPropertyGrid = new SichtdatenprinzipienPropertyGridViewModel();
            this.ContentViewModel = this._sichtdatenprinzipienPropertyGrid;
            // Type is DESIGNATIONOFPRINCIPLES; the variable list below uses the matching list type
            // and folder item type.
            this.Type = SelectedObjItemType.DESIGNATIONOFPRINCIPLES;
            this.FavouriteList = new FavouriteListViewModel(FavoriteListType.DesigPricFavorites, ImageResources.EM_DESIGNPARAMETER_16);
            // This category keeps variables visible, and the list is bound to the principles item
            // variables.
            this.ListVariable = new ListVariableViewModel(IMOSVARIABLELIST_TYPE.VT_DESIGNATIONOFPRINCIPLESVARIABLES, FolderItemType.FT__DESIGNATIONOFPRINCIPLES_ITEM_VARIABLES);
        }
        #endregion
        #region *** methods ***

        /// <summary>
        /// Loads the folder tree.
        /// </summary>
        /// <returns>IFolderTreeViewModel</returns>
        public override IFolderTreeViewModel LoadFolderTree()
        {
            // The folder table enum member name is spelled as it is declared in
            // Folder.FolderTable.
            return this.LoadAndGetFolderTree(Folder.FolderTable.DariginationPrinciaplesHeader);
        }
        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <returns>StatusFlags</returns>
        public override ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // NONE is the fallback when the grid is missing.
            ContentBaseItemViewModel.StatusFlags retVal = ContentBaseItemViewModel.StatusFlags.NONE;
            if (this._sichtdatenprinzipienPropertyGrid != null)
            {
                retVal = this._sichtdatenprinzipienPropertyGrid.GetStatus();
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
                if (this._sichtdatenprinzipienPropertyGrid != null)
                {
                    // An exception here, such as a null Name, is logged, and the result stays
                    // false.
                    retVal = !this._sichtdatenprinzipienPropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName);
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
            // Returns true even if SaveData fails internally.
            bool retVal = true;
            if (this._sichtdatenprinzipienPropertyGrid != null)
            {
                this._sichtdatenprinzipienPropertyGrid.SaveData();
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
            // Returns true even if SaveAs fails internally.
            bool retVal = true;
            if (this._sichtdatenprinzipienPropertyGrid != null)
            {
                this._sichtdatenprinzipienPropertyGrid.SaveAs(newName);
            }
            return retVal;
        }
        /// <summary>
        /// Delete the specified name.
        /// </summary>
        /// <param name="itemName">name to Delete</param>
        protected override bool DeleteItem(string itemName)
        {
            // Static delete by name; it always returns true.
            SichtdatenprinzipienPropertyGridViewModel.DeleteData(this._sqlConnect, itemName, false);
            return true;
        }
        #endregion
    }
}
