/*
 * Connects the descriptor property grid to the generic editor base. The constructor creates the
 * grid, makes it the content, hides the variables panel and sets the favourites and item type. The
 * base's folder, status, name, save and delete calls each pass on to the grid or to its static
 * delete. After Deinitialize the field is null, so the status is NONE and both saves write nothing
 * yet return true.
 */
using System;
using EnumShare;
using imos.Base;
using imos.Data.Model.Folder;
using ElementManagerControl.ViewModel;
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.Content.Root.PropertyGridElements;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel.Content.Root
{
    /// <summary>
    /// Editor of the descriptors of construction principles (Descriptor), with the folder table and favourite list of that kind.
    /// </summary>
    public class ContentDescriptoren_2_0ViewModel : ContentBaseItemViewModel
    {
        private Descriptoren_2_0PropertyGridViewModel _descriptoren_2_0PropertyGridViewModel;

        public ContentDescriptoren_2_0ViewModel()
        {
            IsVariablesHidden = true;
            _descriptoren_2_0PropertyGridViewModel = new Descriptoren_2_0PropertyGridViewModel();
            // The grid is both the private field and the base's ContentViewModel, so later calls
            // through either reach the same object.
            ContentViewModel = _descriptoren_2_0PropertyGridViewModel;
            FavouriteList = new FavouriteListViewModel(FavoriteListType.DESCRIPTORS, ImageResources.EM_DESIGNPARAMETER_16);
            Type = SelectedObjItemType.DESCRIPTOREN_KONSTRUKTIONSPRINZIPIEN;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.Descriptors);
        }

        public override StatusFlags GetStatus()
        {
            return _descriptoren_2_0PropertyGridViewModel != null ? _descriptoren_2_0PropertyGridViewModel.GetStatus() : StatusFlags.NONE;
        }

        /// <summary>An error is logged and counts as unchanged.</summary>
        protected override bool IsNameChanged()
        {
            try
            {
                // Because ContentViewModel is this same grid, the grid's Name is compared with its
                // own SaveAsName. A null Name throws here and lands in the catch.
                return _descriptoren_2_0PropertyGridViewModel != null && !_descriptoren_2_0PropertyGridViewModel.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imos, ex, "Error in IsNameChanged()!");
                return false;
            }
        }

        public override bool Save()
        {
            if (_descriptoren_2_0PropertyGridViewModel != null)
                _descriptoren_2_0PropertyGridViewModel.SaveData();
            return true;
        }

        public override bool Save_As(string newName)
        {
            if (_descriptoren_2_0PropertyGridViewModel != null)
                _descriptoren_2_0PropertyGridViewModel.SaveAs(newName);
            return true;
        }

        protected override bool DeleteItem(string itemName)
        {
            // Deletion goes through the static method with the base's connection, so it works for
            // any name given, not only the shown one.
            Descriptoren_2_0PropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            _descriptoren_2_0PropertyGridViewModel = null;
        }
    }
}
