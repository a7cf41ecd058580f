/*
 * Element-manager page for material categories. The constructor creates a
 * KategoriePropertyGridViewModel, makes it the ContentViewModel and sets the material-category
 * favourites list and item type. The folder tree is read from the material-category folder table.
 * Save, Save_As, GetStatus and IsNameChanged each forward to the grid when the field is not null,
 * and deletion uses the grid's static DeleteData with the connection and item name. This class
 * overrides neither Initialize nor Deinitialize, so nothing in it disposes or clears the grid.
 */
using System;
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Base;
using static imos.Data.Model.Folder.Folder;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel
{
    public class ContentKategorieViewModel : ContentBaseItemViewModel
    {
        private KategoriePropertyGridViewModel _kategoriePropertyGrid;

        public ContentKategorieViewModel()
        {
            HelpID = "4200";
            IsVariablesHidden = true;
            _kategoriePropertyGrid = new KategoriePropertyGridViewModel();
            ContentViewModel = _kategoriePropertyGrid;
            FavouriteList = new FavouriteListViewModel(EnumShare.FavoriteListType.MATERIALKATEGORIE, ImageResources.MATERIALCATEGORY_16);
            Type = EnumShare.SelectedObjItemType.MATERIALCATEGORY;
        }

        #region override functions

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(FolderTable.FOLDERITEM_MATERIAL_CATEGORY);
        }

        #endregion

        #region command Functions

        protected override bool IsNameChanged()
        {
            var returnResult = false;
            try
            {
                // Exceptions, such as one from a null grid Name, are logged and yield false rather
                // than propagating.
                if (_kategoriePropertyGrid != null)
                    returnResult = !_kategoriePropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE._11172, ex, "Error in IsNameChanged()!");
            }
            return returnResult;
        }

        public override bool Save()
        {
            // Returns true even when no grid exists and nothing is saved.
            var returnresult = true;
            if (_kategoriePropertyGrid != null)
                _kategoriePropertyGrid.SaveData();
            return returnresult;
        }

        public override bool Save_As(string newName)
        {
            var returnresult = true;
            if (_kategoriePropertyGrid != null) _kategoriePropertyGrid.SaveAs(newName);
            return returnresult;
        }

        protected override bool DeleteItem(string itemName)
        {
            KategoriePropertyGridViewModel.DeleteData(_sqlConnect, itemName);
            return true;
        }

        public override StatusFlags GetStatus()
        {
            var returnValue = StatusFlags.NONE;
            if (_kategoriePropertyGrid != null)
                returnValue = _kategoriePropertyGrid.GetStatus();
            return returnValue;
        }
        #endregion
    }
}
