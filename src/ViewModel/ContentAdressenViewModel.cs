/*
 * Joins the address folder tree to an AdressenPropertyGridViewModel, which loads, saves and
 * deletes the records. The base editor calls these overrides from its ribbon commands and tree
 * selection. After Deinitialize the grid field is null: the overrides then do nothing, report NONE
 * or unchanged, and delete returns false.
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
    /// Editor of the addresses (Adress); addresses have no favourite list, with the folder table and favourite list of that kind.
    /// </summary>
    public class ContentAdressenViewModel : ContentBaseItemViewModel
    {
        private AdressenPropertyGridViewModel _adressenPropertyGridViewModel;

        public ContentAdressenViewModel()
        {
            IsVariablesHidden = true;
            _adressenPropertyGridViewModel = new AdressenPropertyGridViewModel();
            ContentViewModel = _adressenPropertyGridViewModel;
            // Because no FavouriteList is set, the base FavouriteCommand returns without doing
            // anything for addresses.
            IsFavoritesHidden = true;
            Type = SelectedObjItemType.ADRESSEN;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.Addresses);
        }

        public override StatusFlags GetStatus()
        {
            return _adressenPropertyGridViewModel != null ? _adressenPropertyGridViewModel.GetStatus() : StatusFlags.NONE;
        }

        /// <summary>An error is logged and counts as unchanged.</summary>
        protected override bool IsNameChanged()
        {
            try
            {
                // Equals is an exact, case-sensitive match, so changing only the case of a name
                // counts as a new name and SaveCommand takes the save-as path.
                return _adressenPropertyGridViewModel != null && !_adressenPropertyGridViewModel.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imos, ex, "Error in IsNameChanged()!");
                return false;
            }
        }

        public override bool Save()
        {
            if (_adressenPropertyGridViewModel != null)
                _adressenPropertyGridViewModel.SaveData();
            // True is returned without a result from SaveData, and even when no grid is left.
            return true;
        }

        public override bool Save_As(string newName)
        {
            if (_adressenPropertyGridViewModel != null)
                _adressenPropertyGridViewModel.SaveAs(newName);
            return true;
        }

        /// <summary>The grid deletes the record it shows, so the record is loaded first.</summary>
        protected override bool DeleteItem(string itemName)
        {
            if (_adressenPropertyGridViewModel == null)
                return false;
            // The grid switches to the deleted record; afterwards the base command empties the
            // grid.
            _adressenPropertyGridViewModel.FillPropertyGrid(itemName);
            _adressenPropertyGridViewModel.DeleteData();
            return true;
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            // From here on, the overrides see no grid.
            _adressenPropertyGridViewModel = null;
        }
    }
}
