namespace ElementManagerControl.ViewModel
{
    using imos.Base;
    using imos.Data.Model.Folder;
    using System;
    using ElementManagerControl.ViewModel.PropertyGridViewModel;
    using WPFFramework.ViewModel.FolderTree.Constraints;
    using EnumShare;

    /// <summary>
    /// Content Parameter Information ViewModel
    /// </summary>
    public class ContentSchubkaesten_4_0ViewModel : ContentBaseItemViewModel
    {
        #region *** vars ***

        /// <summary>
        /// The drawer grid; this category sets no HelpID, FavouriteList or ListVariable.
        /// </summary>
        private Schubkaesten_4_0PropertyGridViewModel _schubkaesten_4_0PropertyGrid = null;

        #endregion

        #region *** constructors ***
        /// <summary>
        /// Initializes a new instance of the <see cref="ContentSchubkaesten_4_0ViewModel" /> class.
        /// </summary>
        public ContentSchubkaesten_4_0ViewModel()
        {
            // The grid is still assigned to ContentViewModel, so status and name comparison work
            // even though editing is not persisted.
            this._schubkaesten_4_0PropertyGrid = new Schubkaesten_4_0PropertyGridViewModel();
            this.ContentViewModel = this._schubkaesten_4_0PropertyGrid;
            this.Type = SelectedObjItemType.DRAWERDEVICE;
        }
        #endregion

        #region *** methods ***

        /// <summary>
        /// Loads the folder tree.
        /// </summary>
        /// <returns>IFolderTreeViewModel</returns>
        public override IFolderTreeViewModel LoadFolderTree()
        {
            // Loads the tree from the drawer box header table for browsing.
            return this.LoadAndGetFolderTree(Folder.FolderTable.DrawerBoxOrgaheader);
        }
        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <returns>StatusFlags</returns>
        public override ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // Falls back to NONE without a grid.
            ContentBaseItemViewModel.StatusFlags retVal = ContentBaseItemViewModel.StatusFlags.NONE;
            if (this._schubkaesten_4_0PropertyGrid != null)
            {
                retVal = this._schubkaesten_4_0PropertyGrid.GetStatus();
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
                if (this._schubkaesten_4_0PropertyGrid != null)
                {
                    // A null Name is caught and logged, and the method returns false.
                    retVal = !this._schubkaesten_4_0PropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName);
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
            // Never saves; always reports failure.
            return false;
        }
        /// <summary>
        /// Saves this instance as given Name.
        /// </summary>
        /// <param name="newName">New name of this Item</param>
        /// <returns>true if save new name succes</returns>
        public override bool Save_As(string newName)
        {
            // Ignores newName; always reports failure.
            return false;
        }
        /// <summary>
        /// Delete the specified name.
        /// </summary>
        /// <param name="itemName">name to Delete</param>
        protected override bool DeleteItem(string itemName)
        {
            // Never deletes; always reports failure.
            return false;
        }
        #endregion
    }
}
