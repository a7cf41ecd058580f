/*
 * Edits calculation-principle records through one KalkulationsprinzipPropertyGridViewModel. The
 * constructor builds the grid, sets it as the base ContentViewModel and wires up the
 * KALKULATIONSPRINZIP favourite list. The folder tree is loaded from the CalculationPrinciples
 * table. Status, saving, renaming checks and deletion are all passed on to the grid. Once
 * Deinitialize has cleared the grid, the guarded methods return NONE or false, or skip their work.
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
    /// Editor of the calculation principles (CalcSheme), with the folder table and favourite list of that kind.
    /// </summary>
    public class ContentKalkulationsprinzipViewModel : ContentBaseItemViewModel
    {
        /// <summary>
        /// The concrete-typed reference to the grid that the constructor also assigns to
        /// ContentViewModel.
        /// </summary>
        private KalkulationsprinzipPropertyGridViewModel _kalkulationsprinzipPropertyGridViewModel;

        public ContentKalkulationsprinzipViewModel()
        {
            // Hidden variables make MainUserControlViewModel leave the variables list and its
            // button out for this editor.
            IsVariablesHidden = true;
            _kalkulationsprinzipPropertyGridViewModel = new KalkulationsprinzipPropertyGridViewModel();
            ContentViewModel = _kalkulationsprinzipPropertyGridViewModel;
            // A FavouriteList here, with favourites not hidden, lets MainUserControlViewModel show
            // the favourites pane and its button.
            FavouriteList = new FavouriteListViewModel(FavoriteListType.KALKULATIONSPRINZIP, ImageResources.EM_CMSCALCULATIONPRINCIPLE_16);
            Type = SelectedObjItemType.KALKULATIONSPRINZIPIEN;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.CalculationPrinciples);
        }

        public override StatusFlags GetStatus()
        {
            // A missing grid yields StatusFlags.NONE instead of a null dereference.
            return _kalkulationsprinzipPropertyGridViewModel != null ? _kalkulationsprinzipPropertyGridViewModel.GetStatus() : StatusFlags.NONE;
        }

        /// <summary>An error is logged and counts as unchanged.</summary>
        protected override bool IsNameChanged()
        {
            try
            {
                // Reports a change when the grid's Name differs from ContentViewModel.SaveAsName;
                // an exception, such as a null Name, is logged and treated as unchanged.
                return _kalkulationsprinzipPropertyGridViewModel != null && !_kalkulationsprinzipPropertyGridViewModel.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imos, ex, "Error in IsNameChanged()!");
                return false;
            }
        }

        public override bool Save()
        {
            if (_kalkulationsprinzipPropertyGridViewModel != null)
                _kalkulationsprinzipPropertyGridViewModel.SaveData();
            // True is returned even when no grid exists and nothing was written.
            return true;
        }

        public override bool Save_As(string newName)
        {
            if (_kalkulationsprinzipPropertyGridViewModel != null)
                _kalkulationsprinzipPropertyGridViewModel.SaveAs(newName);
            return true;
        }

        /// <summary>The grid deletes the record it shows, so the record is loaded first.</summary>
        protected override bool DeleteItem(string itemName)
        {
            // Without a grid there is nothing to load the record into, so the delete reports
            // failure.
            if (_kalkulationsprinzipPropertyGridViewModel == null)
                return false;
            _kalkulationsprinzipPropertyGridViewModel.FillPropertyGrid(itemName);
            _kalkulationsprinzipPropertyGridViewModel.DeleteData();
            return true;
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            // Cleared after the base teardown; every grid call in this class checks for null
            // except LoadFolderTree, which does not use the grid.
            _kalkulationsprinzipPropertyGridViewModel = null;
        }
    }
}
