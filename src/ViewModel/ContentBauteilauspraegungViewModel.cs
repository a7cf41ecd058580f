/*
 * Edits part characteristic records through one BauteilauspraegungPropertyGridViewModel, which the
 * constructor creates and also hands to the inherited ContentViewModel. Status, the name-change
 * check, Save and Save_As all forward to that grid. Deletion calls a static method of the grid
 * class with the inherited _sqlConnect, so it does not need the instance. After Deinitialize
 * clears the grid, the forwarding members fall back to NONE, false or doing nothing.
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
    /// Editor of the part characteristics (KmsDataModel), with the folder table and favourite list of that kind.
    /// </summary>
    public class ContentBauteilauspraegungViewModel : ContentBaseItemViewModel
    {
        private BauteilauspraegungPropertyGridViewModel _bauteilauspraegungPropertyGridViewModel;

        public ContentBauteilauspraegungViewModel()
        {
            IsVariablesHidden = true;
            _bauteilauspraegungPropertyGridViewModel = new BauteilauspraegungPropertyGridViewModel();
            // The typed field and ContentViewModel point to the same grid, so SaveAsName read in
            // IsNameChanged comes from this instance unless the base replaces ContentViewModel.
            ContentViewModel = _bauteilauspraegungPropertyGridViewModel;
            FavouriteList = new FavouriteListViewModel(FavoriteListType.KMSParts, ImageResources.EM_PARTDEFINITION_16);
            Type = SelectedObjItemType.BAUTEILAUSPRAEGUNG;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.PartCharacteristics);
        }

        public override StatusFlags GetStatus()
        {
            return _bauteilauspraegungPropertyGridViewModel != null ? _bauteilauspraegungPropertyGridViewModel.GetStatus() : StatusFlags.NONE;
        }

        /// <summary>An error is logged and counts as unchanged.</summary>
        protected override bool IsNameChanged()
        {
            try
            {
                // If Name is a string, Equals compares ordinally and case-sensitively, so "Door"
                // against "door" counts as changed.
                return _bauteilauspraegungPropertyGridViewModel != null && !_bauteilauspraegungPropertyGridViewModel.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imos, ex, "Error in IsNameChanged()!");
                return false;
            }
        }

        public override bool Save()
        {
            if (_bauteilauspraegungPropertyGridViewModel != null)
                _bauteilauspraegungPropertyGridViewModel.SaveData();
            // True is returned even when the grid is null, so a skipped save cannot be told apart
            // from a real one.
            return true;
        }

        public override bool Save_As(string newName)
        {
            if (_bauteilauspraegungPropertyGridViewModel != null)
                _bauteilauspraegungPropertyGridViewModel.SaveAs(newName);
            return true;
        }

        protected override bool DeleteItem(string itemName)
        {
            // The result of DeleteData is not checked; true is returned regardless.
            BauteilauspraegungPropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            _bauteilauspraegungPropertyGridViewModel = null;
        }
    }
}
