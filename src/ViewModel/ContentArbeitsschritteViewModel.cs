/*
 * Joins the work-step folder tree and the WORKSTEP favourite list to an
 * ArbeitsschrittePropertyGridViewModel, which loads, saves and deletes the records. The base
 * editor reaches these overrides through its ribbon commands and tree selection. Once Deinitialize
 * has cleared the grid field, status is NONE, the name counts as unchanged, saving does nothing
 * and delete returns false.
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
    /// Editor of the work steps (Workstep), with the folder table and favourite list of that kind.
    /// </summary>
    public class ContentArbeitsschritteViewModel : ContentBaseItemViewModel
    {
        private ArbeitsschrittePropertyGridViewModel _arbeitsschrittePropertyGridViewModel;

        public ContentArbeitsschritteViewModel()
        {
            IsVariablesHidden = true;
            _arbeitsschrittePropertyGridViewModel = new ArbeitsschrittePropertyGridViewModel();
            ContentViewModel = _arbeitsschrittePropertyGridViewModel;
            // FavouriteCommand in the base passes this list type when it puts the selected record
            // on top of the favourites.
            FavouriteList = new FavouriteListViewModel(FavoriteListType.WORKSTEP, ImageResources.EM_CMSWORKSTEP_16);
            Type = SelectedObjItemType.ARBEITSSCHRITTEN;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.Worksteps);
        }

        public override StatusFlags GetStatus()
        {
            return _arbeitsschrittePropertyGridViewModel != null ? _arbeitsschrittePropertyGridViewModel.GetStatus() : StatusFlags.NONE;
        }

        /// <summary>An error is logged and counts as unchanged.</summary>
        protected override bool IsNameChanged()
        {
            try
            {
                // Equals is case-sensitive, so a name that differs only in case makes SaveCommand
                // take the save-as path; a null Name throws and is caught below.
                return _arbeitsschrittePropertyGridViewModel != null && !_arbeitsschrittePropertyGridViewModel.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imos, ex, "Error in IsNameChanged()!");
                return false;
            }
        }

        public override bool Save()
        {
            if (_arbeitsschrittePropertyGridViewModel != null)
                _arbeitsschrittePropertyGridViewModel.SaveData();
            // The result of SaveData is not checked; the base resets the changed state on this
            // true.
            return true;
        }

        public override bool Save_As(string newName)
        {
            if (_arbeitsschrittePropertyGridViewModel != null)
                _arbeitsschrittePropertyGridViewModel.SaveAs(newName);
            return true;
        }

        /// <summary>The grid deletes the record it shows, so the record is loaded first.</summary>
        protected override bool DeleteItem(string itemName)
        {
            if (_arbeitsschrittePropertyGridViewModel == null)
                return false;
            // DeleteData works on the record the grid holds, so the grid now shows the deleted one
            // until the base command empties it.
            _arbeitsschrittePropertyGridViewModel.FillPropertyGrid(itemName);
            _arbeitsschrittePropertyGridViewModel.DeleteData();
            return true;
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            // Cleared after the base teardown, which disposes the grid through ContentViewModel.
            _arbeitsschrittePropertyGridViewModel = null;
        }
    }
}
