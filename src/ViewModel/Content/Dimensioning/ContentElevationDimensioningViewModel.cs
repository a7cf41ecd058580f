/*
 * Connects one elevation dimensioning property grid to the shared content editor. The constructor
 * builds the grid, exposes it as ContentViewModel, and sets the favourite list and item type. Each
 * override then hands status, save, save-as and delete to that same grid instance. The grid field
 * is the only state. Once Deinitialize clears it, Save and Save_As report success without writing
 * anything, delete reports failure, and status becomes NONE.
 */
using System;
using EnumShare;
using imos.Base;
using imos.Data.Model.Folder;
using ElementManagerControl.ViewModel;
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.Content.Dimensioning.PropertyGridElements;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel.Content.Dimensioning
{
    /// <summary>
    /// Editor of the elevation dimensioning principles (DimElev), with the folder table and favourite list of that kind.
    /// </summary>
    public class ContentElevationDimensioningViewModel : ContentBaseItemViewModel
    {
        /// <summary>
        /// Held as the concrete grid type so SaveData, SaveAs, DeleteData and FillPropertyGrid can
        /// be called on it; the constructor assigns the same object to ContentViewModel.
        /// </summary>
        private ElevationDimensioningPropertyGridViewModel _elevationDimensioningPropertyGridViewModel;

        public ContentElevationDimensioningViewModel()
        {
            IsVariablesHidden = true;
            _elevationDimensioningPropertyGridViewModel = new ElevationDimensioningPropertyGridViewModel();
            ContentViewModel = _elevationDimensioningPropertyGridViewModel;
            FavouriteList = new FavouriteListViewModel(FavoriteListType.ELEVATION_LINE, ImageResources.EM_DIMPRINC_PART_16);
            Type = SelectedObjItemType.POSTPROCESSING_ELEVATIONDIMENSIONING;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.ElevationDimensionings);
        }

        public override StatusFlags GetStatus()
        {
            // After Deinitialize has cleared the grid, the status falls back to NONE rather than
            // throwing.
            return _elevationDimensioningPropertyGridViewModel != null ? _elevationDimensioningPropertyGridViewModel.GetStatus() : StatusFlags.NONE;
        }

        /// <summary>An error is logged and counts as unchanged.</summary>
        protected override bool IsNameChanged()
        {
            try
            {
                // The grid's Name is compared with the base's SaveAsName; a null Name makes Equals
                // throw, which the catch below turns into false.
                return _elevationDimensioningPropertyGridViewModel != null && !_elevationDimensioningPropertyGridViewModel.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imos, ex, "Error in IsNameChanged()!");
                return false;
            }
        }

        public override bool Save()
        {
            if (_elevationDimensioningPropertyGridViewModel != null)
                return _elevationDimensioningPropertyGridViewModel.SaveData();
            // With no grid there is nothing to write, so saving counts as successful.
            return true;
        }

        public override bool Save_As(string newName)
        {
            if (_elevationDimensioningPropertyGridViewModel != null)
                return _elevationDimensioningPropertyGridViewModel.SaveAs(newName);
            return true;
        }

        /// <summary>The grid deletes the record it shows, so the record is loaded first.</summary>
        protected override bool DeleteItem(string itemName)
        {
            if (_elevationDimensioningPropertyGridViewModel == null)
                return false;
            _elevationDimensioningPropertyGridViewModel.FillPropertyGrid(itemName);
            return _elevationDimensioningPropertyGridViewModel.DeleteData();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            // Cleared after the base teardown, so any later call takes the null branches above.
            _elevationDimensioningPropertyGridViewModel = null;
        }
    }
}
