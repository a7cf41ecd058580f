/*
 * Edits surface records through one BeschichtungenPropertyGridViewModel, shared between a typed
 * field and the inherited ContentViewModel. GetStatus, IsNameChanged, Save and Save_As forward to
 * that grid while it exists. DeleteItem uses a static grid method with the inherited _sqlConnect
 * instead of the instance. Deinitialize runs the base cleanup first and then clears the grid.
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
    /// Editor of the surfaces (Surface), with the folder table and favourite list of that kind.
    /// </summary>
    public class ContentBeschichtungenViewModel : ContentBaseItemViewModel
    {
        private BeschichtungenPropertyGridViewModel _beschichtungenPropertyGridViewModel;

        public ContentBeschichtungenViewModel()
        {
            IsVariablesHidden = true;
            _beschichtungenPropertyGridViewModel = new BeschichtungenPropertyGridViewModel();
            ContentViewModel = _beschichtungenPropertyGridViewModel;
            FavouriteList = new FavouriteListViewModel(FavoriteListType.HEADMATERIALS, ImageResources.EM_SURFACE_16);
            Type = SelectedObjItemType.BESCHICHTUNGEN;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.Surfaces);
        }

        public override StatusFlags GetStatus()
        {
            // NONE is reported once Deinitialize has cleared the grid.
            return _beschichtungenPropertyGridViewModel != null ? _beschichtungenPropertyGridViewModel.GetStatus() : StatusFlags.NONE;
        }

        /// <summary>An error is logged and counts as unchanged.</summary>
        protected override bool IsNameChanged()
        {
            try
            {
                // A null Name throws here and is caught below, so it yields false instead of
                // failing the caller.
                return _beschichtungenPropertyGridViewModel != null && !_beschichtungenPropertyGridViewModel.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imos, ex, "Error in IsNameChanged()!");
                return false;
            }
        }

        public override bool Save()
        {
            if (_beschichtungenPropertyGridViewModel != null)
                _beschichtungenPropertyGridViewModel.SaveData();
            return true;
        }

        public override bool Save_As(string newName)
        {
            if (_beschichtungenPropertyGridViewModel != null)
                _beschichtungenPropertyGridViewModel.SaveAs(newName);
            // Always true, whether or not SaveAs actually ran.
            return true;
        }

        protected override bool DeleteItem(string itemName)
        {
            // Being static, this still works after Deinitialize has cleared the grid.
            BeschichtungenPropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            // Cleared after the base call, so the base cleanup can still reach the grid through
            // ContentViewModel.
            _beschichtungenPropertyGridViewModel = null;
        }
    }
}
