/*
 * Connects one floor dimensioning property grid to the shared content editor. The constructor
 * builds the grid, makes it the ContentViewModel, and sets the floor favourite list and item type.
 * Every override afterwards delegates loading, status, saving, renaming and deletion to that one
 * grid. Deinitialize drops the grid. After that, saves succeed as no-ops, deletes fail, and the
 * status reads NONE.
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
    /// Editor of the floor dimensioning principles (DimPlan), with the folder table and favourite list of that kind.
    /// </summary>
    public class ContentFloorDimensioningViewModel : ContentBaseItemViewModel
    {
        /// <summary>
        /// Kept as the concrete type because the save, save-as, fill and delete calls are not
        /// reached through ContentViewModel; it is the same instance assigned there.
        /// </summary>
        private FloorDimensioningPropertyGridViewModel _floorDimensioningPropertyGridViewModel;

        public ContentFloorDimensioningViewModel()
        {
            IsVariablesHidden = true;
            _floorDimensioningPropertyGridViewModel = new FloorDimensioningPropertyGridViewModel();
            ContentViewModel = _floorDimensioningPropertyGridViewModel;
            FavouriteList = new FavouriteListViewModel(FavoriteListType.FloorDimensioning, ImageResources.EM_DIMPRINC_PART_16);
            Type = SelectedObjItemType.POSTPROCESSING_FLOORDIMENSIONING;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.FloorDimensionings);
        }

        public override StatusFlags GetStatus()
        {
            // Without a grid the status is NONE instead of a null dereference.
            return _floorDimensioningPropertyGridViewModel != null ? _floorDimensioningPropertyGridViewModel.GetStatus() : StatusFlags.NONE;
        }

        /// <summary>An error is logged and counts as unchanged.</summary>
        protected override bool IsNameChanged()
        {
            try
            {
                // A null grid Name throws inside Equals; the catch logs it and reports the name as
                // unchanged.
                return _floorDimensioningPropertyGridViewModel != null && !_floorDimensioningPropertyGridViewModel.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imos, ex, "Error in IsNameChanged()!");
                return false;
            }
        }

        public override bool Save()
        {
            if (_floorDimensioningPropertyGridViewModel != null)
                return _floorDimensioningPropertyGridViewModel.SaveData();
            // Returning true when the grid is gone lets callers treat the save as done even though
            // nothing was written.
            return true;
        }

        public override bool Save_As(string newName)
        {
            if (_floorDimensioningPropertyGridViewModel != null)
                return _floorDimensioningPropertyGridViewModel.SaveAs(newName);
            return true;
        }

        /// <summary>The grid deletes the record it shows, so the record is loaded first.</summary>
        protected override bool DeleteItem(string itemName)
        {
            // Deletion cannot proceed without a grid, so it is reported as failed.
            if (_floorDimensioningPropertyGridViewModel == null)
                return false;
            _floorDimensioningPropertyGridViewModel.FillPropertyGrid(itemName);
            return _floorDimensioningPropertyGridViewModel.DeleteData();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            // Nulling the grid after base teardown sends later calls down the null-guarded paths.
            _floorDimensioningPropertyGridViewModel = null;
        }
    }
}
