using System;

namespace ElementManagerControl.ViewModel
{
    using imos.Data.Model.Folder;
    using ElementManagerControl.ViewModel.PropertyGridViewModel;

    /// <summary>
    /// Content ViewModel for element Manager "Labelling"
    /// </summary>
    public class ContentLabellingViewModel : ContentBaseItemViewModel
    {
        /// <summary>
        /// Owned here and disposed in Deinitialize. Members check it for null because it may
        /// already be released.
        /// </summary>
        private LabellingPropertyGridViewModel _labellingPropertyGrid;

        /// <summary>
        /// Constructor 
        /// </summary>
        public ContentLabellingViewModel()
        {
            // The favourites list is shown, and the variables panel is hidden.
            HelpID = "1021";
            _labellingPropertyGrid = new LabellingPropertyGridViewModel();
            this.ContentViewModel = _labellingPropertyGrid;

            IsVariablesHidden = true;
            IsFavoritesHidden = false;

            Type = EnumShare.SelectedObjItemType.Labelling;
            FavouriteList = new Content.FavouriteListViewModel(EnumShare.FavoriteListType.LABELLING, WPFFramework.HelperClassen.ImageResources.EM_LABELLING_16);
        }

        /// <summary>
        /// Load and get the folder tree according the designer.  
        /// </summary>
        /// <returns>Specified folder tree for element manager</returns>
        public override WPFFramework.ViewModel.FolderTree.Constraints.IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.IMOS_LABELLING);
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
            base.Deinitialize();

            if (_labellingPropertyGrid != null)
            {
                _labellingPropertyGrid.Dispose();
                _labellingPropertyGrid = null;
            }
        }


        /// <summary>
        /// Gets the status for object in PropertyGrid
        /// </summary>
        /// <returns>StatusFlags of property grid.</returns>
        public override ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // Returns NONE when the grid has already been released.
            ContentBaseItemViewModel.StatusFlags status = StatusFlags.NONE;

            if (_labellingPropertyGrid != null)
            {
                status = _labellingPropertyGrid.GetStatus();
            }

            return status;
        }


        /// <summary>
        /// Returns true if the name is changed.
        /// </summary>
        /// <returns>Returns true if name changed</returns>
        protected override bool IsNameChanged()
        {
            // Exceptions, such as a null grid Name, are logged, and false is returned.
            bool nameChanged = false;

            try
            {
                if (_labellingPropertyGrid != null)
                {
                    nameChanged = !_labellingPropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName);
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
            // This reports success whether or not SaveData succeeded.
            bool retval = true;

            if (_labellingPropertyGrid != null)
            {
                _labellingPropertyGrid.SaveData();
            }

            return retval;
        }

        /// <summary>
        /// Deletes the item with the given name
        /// </summary>
        protected override bool DeleteItem(string itemName)
        {
            // The static delete uses only the connection, so it works without the grid.
            LabellingPropertyGridViewModel.DeleteData(_sqlConnect, itemName);
            return true;
        }

        /// <summary>
        /// Saves the content with a new unique name
        /// <param name="newName">uniqueName to save</param>
        /// </summary>
        /// <returns>true if successful</returns>
        public override bool Save_As(string newName)
        {
            // This returns true even when there is no grid and nothing was saved.
            bool retval = true;

            if (_labellingPropertyGrid != null)
            {
                _labellingPropertyGrid.SaveAs(newName);
            }

            return retval;
        }
    }
}
