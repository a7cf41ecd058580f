/*
 * Element-manager page for document-management entries. The constructor creates a
 * DocmanPropertyGridViewModel, installs it as the ContentViewModel and sets up a favourites list
 * that stays visible while variables are hidden. Saving, save-as, status and the name-change check
 * forward to that grid while it exists; once Deinitialize disposes and nulls it, those calls fall
 * back to true, NONE or false. The folder tree is read from the document-management folder table,
 * and deletion calls the grid's static DeleteData by name.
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
    public class ContentDocmanViewModel : ContentBaseItemViewModel
    {
        private DocmanPropertyGridViewModel _propertyGrid;

        public ContentDocmanViewModel()
        {
            HelpID = "20123";
            IsFavoritesHidden = false;
            IsVariablesHidden = true;

            _propertyGrid = new DocmanPropertyGridViewModel();
            ContentViewModel = _propertyGrid;
            FavouriteList = new FavouriteListViewModel(EnumShare.FavoriteListType.DOCMAN, ImageResources.EM_DOCMAN_16);
            Type = EnumShare.SelectedObjItemType.DOCMAN;
        }

        #region override functions

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(FolderTable.FOLDERITEM_DOCMAN);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            if (_propertyGrid != null)
            {
                _propertyGrid.Dispose();
                _propertyGrid = null;
            }
        }

        public override StatusFlags GetStatus()
        {
            // Stays NONE once Deinitialize has released the grid.
            var returnValue = StatusFlags.NONE;
            if (_propertyGrid != null)
                returnValue = _propertyGrid.GetStatus();
            return returnValue;
        }

        protected override bool IsNameChanged()
        {
            var returnResult = false;
            try
            {
                // A null grid Name throws inside the try; the exception is logged and false is
                // returned.
                if (_propertyGrid != null)
                    returnResult = !_propertyGrid.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE._11172, ex, "Error in IsNameChanged()!");
            }
            return returnResult;
        }

        public override bool Save()
        {
            var returnresult = true;
            if (_propertyGrid != null)
                _propertyGrid.SaveData();
            return returnresult;
        }

        protected override bool DeleteItem(string itemName)
        {
            // Static call, so it needs no grid instance; the third argument is passed as false and
            // true is returned in every case.
            DocmanPropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }

        public override bool Save_As(string newName)
        {
            var returnresult = true;
            if (_propertyGrid != null) _propertyGrid.SaveAs(newName);
            return returnresult;
        }
        #endregion
    }
}
