/*
 * Edits the dimension variables of bought-in parts through one
 * Massvariable_KaufteilePropertyGridViewModel. This editor hides both the variables and the
 * favourites panes. Its folder tree comes from the BoughtInPartDimensions table. Status, save and
 * save-as go through the grid instance. Delete instead calls the grid type's static DeleteData
 * with the base's _sqlConnect, so it does not load the record into the grid first.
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
    /// Editor of the dimension variables of bought-in parts; they have no favourite list, with the folder table and favourite list of that kind.
    /// </summary>
    public class ContentMassvariable_KaufteileViewModel : ContentBaseItemViewModel
    {
        /// <summary>
        /// Holds the grid that the constructor also sets as ContentViewModel; it is null after
        /// Deinitialize.
        /// </summary>
        private Massvariable_KaufteilePropertyGridViewModel _massvariable_KaufteilePropertyGridViewModel;

        public ContentMassvariable_KaufteileViewModel()
        {
            IsVariablesHidden = true;
            _massvariable_KaufteilePropertyGridViewModel = new Massvariable_KaufteilePropertyGridViewModel();
            ContentViewModel = _massvariable_KaufteilePropertyGridViewModel;
            // No FavouriteList is created, and with favourites hidden MainUserControlViewModel
            // never shows the favourites pane or its button for this editor.
            IsFavoritesHidden = true;
            Type = SelectedObjItemType.MASSVARIABLEN_KAUFTEILE;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.BoughtInPartDimensions);
        }

        public override StatusFlags GetStatus()
        {
            // Returns NONE when the grid is gone.
            return _massvariable_KaufteilePropertyGridViewModel != null ? _massvariable_KaufteilePropertyGridViewModel.GetStatus() : StatusFlags.NONE;
        }

        /// <summary>An error is logged and counts as unchanged.</summary>
        protected override bool IsNameChanged()
        {
            try
            {
                // Name is compared with ContentViewModel.SaveAsName; any exception is logged and
                // counts as no change.
                return _massvariable_KaufteilePropertyGridViewModel != null && !_massvariable_KaufteilePropertyGridViewModel.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imos, ex, "Error in IsNameChanged()!");
                return false;
            }
        }

        public override bool Save()
        {
            if (_massvariable_KaufteilePropertyGridViewModel != null)
                _massvariable_KaufteilePropertyGridViewModel.SaveData();
            // Reports success even when the grid is null and nothing was saved.
            return true;
        }

        public override bool Save_As(string newName)
        {
            if (_massvariable_KaufteilePropertyGridViewModel != null)
                _massvariable_KaufteilePropertyGridViewModel.SaveAs(newName);
            return true;
        }

        protected override bool DeleteItem(string itemName)
        {
            // The static call works on the name alone, so the delete runs even after Deinitialize
            // and leaves the grid's shown record untouched.
            Massvariable_KaufteilePropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            // After the base teardown, the reference is dropped, and the guarded methods then do
            // nothing.
            _massvariable_KaufteilePropertyGridViewModel = null;
        }
    }
}
