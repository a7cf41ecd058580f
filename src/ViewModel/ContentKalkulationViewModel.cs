/*
 * Edits cost-centre records through one KalkulationPropertyGridViewModel. The constructor creates
 * that grid and hands it to the base as ContentViewModel. Status, save, save-as, the name-change
 * check and delete all forward to the same grid, while the folder tree comes from the CostCenters
 * table. After Deinitialize the grid field is null, so the forwarding methods check it first and
 * fall back to NONE, false or doing nothing.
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
    /// Editor of the cost centres (Costcenter), with the folder table and favourite list of that kind.
    /// </summary>
    public class ContentKalkulationViewModel : ContentBaseItemViewModel
    {
        /// <summary>
        /// Holds the grid given to ContentViewModel in the constructor, kept with its concrete type
        /// so that SaveData, SaveAs, FillPropertyGrid and DeleteData need no cast.
        /// </summary>
        private KalkulationPropertyGridViewModel _kalkulationPropertyGridViewModel;

        public ContentKalkulationViewModel()
        {
            // With variables hidden, MainUserControlViewModel's StateEM and ButtonsVisibility
            // treat this editor as having no variables list.
            IsVariablesHidden = true;
            _kalkulationPropertyGridViewModel = new KalkulationPropertyGridViewModel();
            ContentViewModel = _kalkulationPropertyGridViewModel;
            FavouriteList = new FavouriteListViewModel(FavoriteListType.COSTCENTER, ImageResources.EM_CMSCOSTCENTER_16);
            Type = SelectedObjItemType.KALKULATION_OBB;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.CostCenters);
        }

        public override StatusFlags GetStatus()
        {
            // Once Deinitialize has cleared the grid, the editor reports no status flags.
            return _kalkulationPropertyGridViewModel != null ? _kalkulationPropertyGridViewModel.GetStatus() : StatusFlags.NONE;
        }

        /// <summary>An error is logged and counts as unchanged.</summary>
        protected override bool IsNameChanged()
        {
            try
            {
                // Compares the grid's current name with the base ContentViewModel's SaveAsName; a
                // null Name throws here and is caught below.
                return _kalkulationPropertyGridViewModel != null && !_kalkulationPropertyGridViewModel.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imos, ex, "Error in IsNameChanged()!");
                return false;
            }
        }

        public override bool Save()
        {
            if (_kalkulationPropertyGridViewModel != null)
                _kalkulationPropertyGridViewModel.SaveData();
            // Reports true whether or not a grid was there to save.
            return true;
        }

        public override bool Save_As(string newName)
        {
            if (_kalkulationPropertyGridViewModel != null)
                _kalkulationPropertyGridViewModel.SaveAs(newName);
            return true;
        }

        /// <summary>The grid deletes the record it shows, so the record is loaded first.</summary>
        protected override bool DeleteItem(string itemName)
        {
            // False tells the caller that nothing was deleted because the editor has been
            // deinitialized.
            if (_kalkulationPropertyGridViewModel == null)
                return false;
            _kalkulationPropertyGridViewModel.FillPropertyGrid(itemName);
            _kalkulationPropertyGridViewModel.DeleteData();
            return true;
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            // The base is torn down first, and then the reference is dropped, so later calls take
            // the null branches.
            _kalkulationPropertyGridViewModel = null;
        }
    }
}
