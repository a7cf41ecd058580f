namespace ElementManagerControl.ViewModel
{
    using imos.Base;
    using imos.Data.Model.Folder;
    using System;
    using System.Windows;
    using WPFFramework.HelperClassen;
    using WPFFramework.ViewModel;
    using ElementManagerControl.ViewModel.Content;
    using ElementManagerControl.ViewModel.PropertyGridViewModel;
    using WPFFramework.ViewModel.FolderTree.Constraints;
    using EnumShare;

    /// <summary>
    /// Content Constructionrules ViewModel
    /// </summary>
    public class ContentKonstruktionsregelnViewModel : ContentBaseItemViewModel
    {
        #region *** vars ***

        /// <summary>
        /// The construction rules grid, stored both here and as ContentViewModel.
        /// </summary>
        private KonstruktionsregelnPropertyGridViewModel _konstruktionsregelnPropertyGrid = null;

        #endregion

        #region *** constructors ***

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentKonstruktionsregelnViewModel" /> class.
        /// </summary>
        public ContentKonstruktionsregelnViewModel()
        {
            this.HelpID = "1000";
            this._konstruktionsregelnPropertyGrid = new KonstruktionsregelnPropertyGridViewModel();
            this.ContentViewModel = this._konstruktionsregelnPropertyGrid;
            // No variable list for construction rules, so the panel is hidden.
            this.IsVariablesHidden = true;
            this.FavouriteList = new FavouriteListViewModel(FavoriteListType.ConstructionRuleFavorites, ImageResources.EM_CONSTRUCTIONRULE_16);
            // The type is RULESFORDESIGN, which differs from the class name; callers that switch
            // on Type must use this value.
            this.Type = SelectedObjItemType.RULESFORDESIGN;
        }

        #endregion

        #region *** methods ***

        /// <summary>
        /// Loads the folder tree.
        /// </summary>
        /// <returns>IFolderTreeViewModel</returns>
        public override IFolderTreeViewModel LoadFolderTree()
        {
            // Construction rules are read from the ConstructionParameters folder table.
            return this.LoadAndGetFolderTree(Folder.FolderTable.ConstructionParameters);
        }
        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <returns>StatusFlags</returns>
        public override ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // Falls back to NONE when the grid is missing.
            ContentBaseItemViewModel.StatusFlags retVal = ContentBaseItemViewModel.StatusFlags.NONE;
            if (this._konstruktionsregelnPropertyGrid != null)
            {
                retVal = this._konstruktionsregelnPropertyGrid.GetStatus();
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
                if (this._konstruktionsregelnPropertyGrid != null)
                {
                    // Compares the grid name with SaveAsName, case-sensitively and ordinally.
                    // Exceptions are logged and the result stays false.
                    retVal = !this._konstruktionsregelnPropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName);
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
            // The result is always true, so a caller cannot detect a failed SaveData from it.
            bool retVal = true;
            if (this._konstruktionsregelnPropertyGrid != null)
            {
                this._konstruktionsregelnPropertyGrid.SaveData();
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
            // The result is always true, even when the grid is null.
            bool retVal = true;
            if (this._konstruktionsregelnPropertyGrid != null)
            {
                this._konstruktionsregelnPropertyGrid.SaveAs(newName);
            }
            return retVal;
        }
        /// <summary>
        /// Delete the specified name.
        /// </summary>
        /// <param name="itemName">name to Delete</param>
        protected override bool DeleteItem(string itemName)
        {
            // Static delete by name with the shared connection; it reports success
            // unconditionally.
            KonstruktionsregelnPropertyGridViewModel.DeleteData(this._sqlConnect, itemName, false);
            return true;
        }
        #endregion
    }
}
