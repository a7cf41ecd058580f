/*
 * Joins the work-plan folder tree and its favourite list to an ArbeitsplaenePropertyGridViewModel,
 * which loads, saves and deletes the records. The overrides are called by the base editor's ribbon
 * commands and tree handling. After Deinitialize the grid field is null, so the status is NONE,
 * the name counts as unchanged, save does nothing and delete returns false.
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
    /// Editor of the work plans (Workplandef), with the folder table and favourite list of that kind.
    /// </summary>
    public class ContentArbetsplaeneViewModel : ContentBaseItemViewModel
    {
        private ArbeitsplaenePropertyGridViewModel _arbeitsplaenePropertyGridViewModel;

        public ContentArbetsplaeneViewModel()
        {
            IsVariablesHidden = true;
            _arbeitsplaenePropertyGridViewModel = new ArbeitsplaenePropertyGridViewModel();
            ContentViewModel = _arbeitsplaenePropertyGridViewModel;
            // Work plans use the Organizer_Workplan list type, which FavouriteCommand passes on
            // when it marks a favourite.
            FavouriteList = new FavouriteListViewModel(FavoriteListType.Organizer_Workplan, ImageResources.EM_CMSWORKPLAN_16);
            Type = SelectedObjItemType.ARBEITSPLAENE;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.Workplans);
        }

        public override StatusFlags GetStatus()
        {
            return _arbeitsplaenePropertyGridViewModel != null ? _arbeitsplaenePropertyGridViewModel.GetStatus() : StatusFlags.NONE;
        }

        /// <summary>An error is logged and counts as unchanged.</summary>
        protected override bool IsNameChanged()
        {
            try
            {
                // Exact, case-sensitive comparison: "Plan" against "plan" counts as a new name, so
                // SaveCommand turns into save-as.
                return _arbeitsplaenePropertyGridViewModel != null && !_arbeitsplaenePropertyGridViewModel.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imos, ex, "Error in IsNameChanged()!");
                return false;
            }
        }

        public override bool Save()
        {
            if (_arbeitsplaenePropertyGridViewModel != null)
                _arbeitsplaenePropertyGridViewModel.SaveData();
            // Reports success without a result from SaveData, so the base always clears the
            // changed state after it.
            return true;
        }

        public override bool Save_As(string newName)
        {
            if (_arbeitsplaenePropertyGridViewModel != null)
                _arbeitsplaenePropertyGridViewModel.SaveAs(newName);
            return true;
        }

        /// <summary>The grid deletes the record it shows, so the record is loaded first.</summary>
        protected override bool DeleteItem(string itemName)
        {
            if (_arbeitsplaenePropertyGridViewModel == null)
                return false;
            // The grid has to hold the record before DeleteData, so the shown record is replaced
            // by the one being deleted.
            _arbeitsplaenePropertyGridViewModel.FillPropertyGrid(itemName);
            _arbeitsplaenePropertyGridViewModel.DeleteData();
            return true;
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            // Cleared after the base teardown has disposed the grid, so the overrides no longer
            // reach it.
            _arbeitsplaenePropertyGridViewModel = null;
        }
    }
}
