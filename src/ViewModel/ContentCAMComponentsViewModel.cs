using imos.Data.Model.ArticleXml;
using imos.Data.Model.Folder;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Data.Services.Data;
using imos.MVVMHelper;
using System;
using static imos.Data.Services.Data.ArticleXmlElementsData;
using Key = System.Windows.Input.Key;
using KeyboardNavigation = System.Windows.Input.KeyboardNavigation;

namespace ElementManagerControl.ViewModel
{
    /// <summary>
    /// Content ViewModel for element Manager "CAMComponents"
    /// </summary>
    public class ContentCAMComponentsViewModel : ContentBaseItemViewModel
    {
        /// <summary>
        /// This content has no Deinitialize override, so the grid is not disposed here.
        /// </summary>
        private CAMComponentsPropertyGridViewModel _componentPropertyGrid;

        /// <summary>
        /// Constructor 
        /// </summary>
        public ContentCAMComponentsViewModel()
        {
            HelpID = "1019";

            // Components hide both the variables panel and the favourites panel.
            IsVariablesHidden = true;
            IsFavoritesHidden = true;
            TreeViewTitle = Translate(7073, "Komponenten");

            Type = EnumShare.SelectedObjItemType.Components;

            _componentPropertyGrid = new CAMComponentsPropertyGridViewModel();
            this.ContentViewModel = _componentPropertyGrid;
        }

        /// <summary>
        /// Gets the status for object in PropertyGrid
        /// </summary>
        /// <returns>StatusFlags of property grid.</returns>
        public override ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags status = StatusFlags.NONE;

            if (_componentPropertyGrid != null)
            {
                status = _componentPropertyGrid.GetStatus();
            }

            return status;
        }

        /// <summary>
        /// Load and get the folder tree according the designer.  
        /// </summary>
        /// <returns>Specified folder tree for element manager</returns>
        public override WPFFramework.ViewModel.FolderTree.Constraints.IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.IMOS_COMPONENT);
        }

        /// <summary>
        /// Returns true if the name is changed.
        /// </summary>
        /// <returns>Returns true if name changed</returns>
        protected override bool IsNameChanged()
        {
            bool nameChanged = false;

            try
            {
                if (_componentPropertyGrid != null)
                {
                    nameChanged = !_componentPropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName);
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
            // Unlike the other contents, this passes on the grid's own save result, and it returns
            // false when there is no grid.
            bool retval = false;

            if (_componentPropertyGrid != null)
            {
                retval = _componentPropertyGrid.Save();
            }

            return retval;
        }

        /// <summary>
        /// Saves the content with a new unique name
        /// <param name="newName">uniqueName to save</param>
        /// </summary>
        /// <returns>true if successful</returns>
        public override bool Save_As(string newName)
        {
            bool retval = false;

            if (_componentPropertyGrid != null)
            {
                retval = _componentPropertyGrid.SaveAs(newName);
            }

            return retval;
        }

        /// <summary>
        /// Deletes the item with the given name
        /// </summary>
        protected override bool DeleteItem(string itemName)
        {
            // Returns true even when there is no grid and nothing was deleted.
            if (_componentPropertyGrid != null)
            {
                _componentPropertyGrid.DeleteAll(itemName);
            }

            return true;
        }
    }
}
