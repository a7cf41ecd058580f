/*
 * Edits colour principle records through one FarbprinzipienPropertyGridViewModel, which the
 * constructor stores both in a typed field and in the inherited ContentViewModel. Status, the
 * name-change check, Save and Save_As forward to that grid. Deletion calls a static grid method
 * with the inherited _sqlConnect. Deinitialize runs the base cleanup and then clears the grid.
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
    /// Editor of the colour principles (Render), with the folder table and favourite list of that kind.
    /// </summary>
    public class ContentFarbprinzipienViewModel : ContentBaseItemViewModel
    {
        private FarbprinzipienPropertyGridViewModel _farbprinzipienPropertyGridViewModel;

        public ContentFarbprinzipienViewModel()
        {
            IsVariablesHidden = true;
            _farbprinzipienPropertyGridViewModel = new FarbprinzipienPropertyGridViewModel();
            ContentViewModel = _farbprinzipienPropertyGridViewModel;
            FavouriteList = new FavouriteListViewModel(FavoriteListType.RENDER, ImageResources.EM_COLORPRINCIPLE_16);
            Type = SelectedObjItemType.FARBPRINZIPIEN;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.ColorPrinciples);
        }

        public override StatusFlags GetStatus()
        {
            // Once the grid is cleared, NONE is reported.
            return _farbprinzipienPropertyGridViewModel != null ? _farbprinzipienPropertyGridViewModel.GetStatus() : StatusFlags.NONE;
        }

        /// <summary>An error is logged and counts as unchanged.</summary>
        protected override bool IsNameChanged()
        {
            try
            {
                // Compares the grid's Name with SaveAsName; if Name is a string, "Oak" against
                // "oak" counts as a change.
                return _farbprinzipienPropertyGridViewModel != null && !_farbprinzipienPropertyGridViewModel.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imos, ex, "Error in IsNameChanged()!");
                return false;
            }
        }

        public override bool Save()
        {
            if (_farbprinzipienPropertyGridViewModel != null)
                _farbprinzipienPropertyGridViewModel.SaveData();
            // True even when the grid is null and nothing was saved.
            return true;
        }

        public override bool Save_As(string newName)
        {
            if (_farbprinzipienPropertyGridViewModel != null)
                _farbprinzipienPropertyGridViewModel.SaveAs(newName);
            return true;
        }

        protected override bool DeleteItem(string itemName)
        {
            // Static, so it runs even after Deinitialize; its result is ignored and true is
            // returned.
            FarbprinzipienPropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            // Cleared after the base call, so the base cleanup still sees the grid.
            _farbprinzipienPropertyGridViewModel = null;
        }
    }
}
