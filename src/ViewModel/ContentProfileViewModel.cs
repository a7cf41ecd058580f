/*
 * Edits profile records through one ProfilePropertyNewGridViewModel, built in the constructor and
 * set as ContentViewModel, with a PROFILE favourite list. The folder tree is taken from the
 * Profiles table. Status, save and save-as forward to the grid when it still exists. Delete calls
 * the type's static DeleteData with the base's _sqlConnect and the item name, without using the
 * grid instance.
 */
using System;
using EnumShare;
using imos.Base;
using imos.Data.Model.Folder;
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel
{
    /// <summary>
    /// Editor of the profiles (Profil), with the folder table and favourite list of that kind.
    /// </summary>
    public class ContentProfileViewModel : ContentBaseItemViewModel
    {
        /// <summary>
        /// Holds the same grid as ContentViewModel with its concrete type; it is cleared by
        /// Deinitialize.
        /// </summary>
        private ProfilePropertyNewGridViewModel _profilePropertyNewGridViewModel;

        public ContentProfileViewModel()
        {
            IsVariablesHidden = true;
            _profilePropertyNewGridViewModel = new ProfilePropertyNewGridViewModel();
            ContentViewModel = _profilePropertyNewGridViewModel;
            FavouriteList = new FavouriteListViewModel(FavoriteListType.PROFILE, ImageResources.EM_PROFILE_16);
            Type = SelectedObjItemType.PROFILE;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.Profiles);
        }

        public override StatusFlags GetStatus()
        {
            // A cleared grid gives StatusFlags.NONE.
            return _profilePropertyNewGridViewModel != null ? _profilePropertyNewGridViewModel.GetStatus() : StatusFlags.NONE;
        }

        /// <summary>An error is logged and counts as unchanged.</summary>
        protected override bool IsNameChanged()
        {
            try
            {
                // Any exception in the comparison, such as a null Name, is logged and read as
                // unchanged.
                return _profilePropertyNewGridViewModel != null && !_profilePropertyNewGridViewModel.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imos, ex, "Error in IsNameChanged()!");
                return false;
            }
        }

        public override bool Save()
        {
            if (_profilePropertyNewGridViewModel != null)
                _profilePropertyNewGridViewModel.SaveData();
            // True comes back whether or not anything was saved.
            return true;
        }

        public override bool Save_As(string newName)
        {
            if (_profilePropertyNewGridViewModel != null)
                _profilePropertyNewGridViewModel.SaveAs(newName);
            return true;
        }

        protected override bool DeleteItem(string itemName)
        {
            // Deletes by name through the static method and then reports true, even when the grid
            // is null.
            ProfilePropertyNewGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            // The base teardown runs before the grid is dropped.
            _profilePropertyNewGridViewModel = null;
        }
    }
}
