/*
 * Joins the output-table folder tree and its favourite list to an
 * Ausgaben_TabellenPropertyGridViewModel for loading and saving. Unlike the other editors, delete
 * goes through a static method of the grid type, given the connection and the name. After
 * Deinitialize the grid field is null, so status and save fall back to NONE and no-ops, but delete
 * still runs.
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
    /// Editor of the output tables (ACadTable), with the folder table and favourite list of that kind.
    /// </summary>
    public class ContentAusgaben_TabellenViewModel : ContentBaseItemViewModel
    {
        private Ausgaben_TabellenPropertyGridViewModel _ausgaben_TabellenPropertyGridViewModel;

        public ContentAusgaben_TabellenViewModel()
        {
            IsVariablesHidden = true;
            _ausgaben_TabellenPropertyGridViewModel = new Ausgaben_TabellenPropertyGridViewModel();
            ContentViewModel = _ausgaben_TabellenPropertyGridViewModel;
            // The _ACADT list type is what FavouriteCommand passes on for output tables.
            FavouriteList = new FavouriteListViewModel(FavoriteListType._ACADT, ImageResources.EM_AUSGABEN_16);
            Type = SelectedObjItemType.AUSGABEN_TABELLEN;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.AcadTables);
        }

        public override StatusFlags GetStatus()
        {
            return _ausgaben_TabellenPropertyGridViewModel != null ? _ausgaben_TabellenPropertyGridViewModel.GetStatus() : StatusFlags.NONE;
        }

        /// <summary>An error is logged and counts as unchanged.</summary>
        protected override bool IsNameChanged()
        {
            try
            {
                // Case-sensitive comparison; a name changed only in case is saved as a new record,
                // and a null Name throws and is caught below.
                return _ausgaben_TabellenPropertyGridViewModel != null && !_ausgaben_TabellenPropertyGridViewModel.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imos, ex, "Error in IsNameChanged()!");
                return false;
            }
        }

        public override bool Save()
        {
            if (_ausgaben_TabellenPropertyGridViewModel != null)
                _ausgaben_TabellenPropertyGridViewModel.SaveData();
            return true;
        }

        public override bool Save_As(string newName)
        {
            if (_ausgaben_TabellenPropertyGridViewModel != null)
                _ausgaben_TabellenPropertyGridViewModel.SaveAs(newName);
            return true;
        }

        protected override bool DeleteItem(string itemName)
        {
            // The static call needs neither the grid nor a loaded record, so the record the grid
            // shows stays as it is, and it also runs after Deinitialize. True is returned without
            // a result from DeleteData.
            Ausgaben_TabellenPropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            // Cleared after the base teardown; only the static delete path still works afterwards.
            _ausgaben_TabellenPropertyGridViewModel = null;
        }
    }
}
