using imos.Data.Model.Folder;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using System;

namespace ElementManagerControl.ViewModel
{
    /// <summary>
    /// Content ViewModel for element Manager "Dimensioning"
    /// </summary>
    public class ContentDimensioningViewModel : ContentBaseItemViewModel
    {
        /// <summary>
        /// Owned here. It is disposed and set to null in Deinitialize, so every member checks it
        /// for null.
        /// </summary>
        private DimensioningPropertyGridViewModel _dimPropertyGrid;

        /// <summary>
        /// Constructor 
        /// </summary>
        public ContentDimensioningViewModel()
        {
            // Also shows the favourites list but hides the variables panel.
            HelpID = "1022";

            _dimPropertyGrid = new DimensioningPropertyGridViewModel();
            this.ContentViewModel = _dimPropertyGrid;

            IsVariablesHidden = true;
            IsFavoritesHidden = false;

            Type = EnumShare.SelectedObjItemType.Dimensioning;
            FavouriteList = new Content.FavouriteListViewModel(EnumShare.FavoriteListType.DIMENSIONING, WPFFramework.HelperClassen.ImageResources.EM_DIMPRINC_PART_16);
        }

        /// <summary>
        /// Load and get the folder tree according the designer.  
        /// </summary>
        /// <returns>Specified folder tree for element manager</returns>
        public override WPFFramework.ViewModel.FolderTree.Constraints.IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.IMOS_DIM);
        }

        /// <summary>
        /// Initialize
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Deinitialize
        /// </summary>
        protected override void Deinitialize()
        {
            // The base is deinitialized before the grid is disposed.
            base.Deinitialize();

            if (_dimPropertyGrid != null)
            {
                _dimPropertyGrid.Dispose();
                _dimPropertyGrid = null;
            }
        }

        /// <summary>
        /// Gets the status for object in PropertyGrid
        /// </summary>
        /// <returns>StatusFlags of property grid.</returns>
        public override ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // After Deinitialize, the status is NONE.
            ContentBaseItemViewModel.StatusFlags status = StatusFlags.NONE;

            if (_dimPropertyGrid != null)
            {
                status = _dimPropertyGrid.GetStatus();
            }

            return status;
        }

        /// <summary>
        /// Returns true if the name is changed.
        /// </summary>
        /// <returns>Returns true if name changed</returns>
        protected override bool IsNameChanged()
        {
            // Any exception, for example from a null Name, is logged and treated as no change.
            bool nameChanged = false;

            try
            {
                if (_dimPropertyGrid != null)
                {
                    nameChanged = !_dimPropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName);
                }
            }
            catch (Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.System, ex, "Error in IsNameChanged()!");
            }

            return nameChanged;
        }

        /// <summary>
        /// Saves the content
        /// </summary>
        /// <returns>true if successful</returns>
        public override bool Save()
        {
            // This always returns true. A failure inside SaveData is not reflected in the result.
            bool retval = true;

            if (_dimPropertyGrid != null)
            {
                _dimPropertyGrid.SaveData();
            }

            return retval;
        }

        /// <summary>
        /// Deletes the item with the given name
        /// </summary>
        protected override bool DeleteItem(string itemName)
        {
            // Deletes through a static call using the connection, so it does not depend on the
            // grid, even after Deinitialize.
            DimensioningPropertyGridViewModel.DeleteData(_sqlConnect, itemName);
            return true;
        }

        /// <summary>
        /// Saves the content with a new unique name
        /// <param name="newName">uniqueName to save</param>
        /// </summary>
        /// <returns>true if successful</returns>
        public override bool Save_As(string newName)
        {
            // This always returns true, and it also returns true when the grid is already gone.
            bool retval = true;

            if (_dimPropertyGrid != null)
            {
                _dimPropertyGrid.SaveAs(newName);
            }

            return retval;
        }
    }
}
