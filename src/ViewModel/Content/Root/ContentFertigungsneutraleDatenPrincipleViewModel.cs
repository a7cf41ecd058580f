/*
 * Ties the manufacturer-neutral data property grid into the generic editor base. The constructor
 * builds the grid, shows it as content, hides the variables panel and sets the favourite list and
 * item type. The base's folder, status, name check, save, save-as and delete calls are each passed
 * to the grid, or to its static delete using the base's SQL connection. Once Deinitialize nulls
 * the grid, GetStatus gives NONE and both saves return true without writing.
 */
using System;
using EnumShare;
using imos.Base;
using imos.Data.Model.Folder;
using ElementManagerControl.ViewModel;
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.Content.Root.PropertyGridElements;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel.Content.Root
{
    /// <summary>
    /// Editor of the manufacturer-neutral data principles (CmsDataMappingPrinciple), with the folder table and favourite list of that kind.
    /// </summary>
    public class ContentFertigungsneutraleDatenPrincipleViewModel : ContentBaseItemViewModel
    {
        private FertigungsneutraleDatenPropertyGridViewModel _fertigungsneutraleDatenPropertyGridViewModel;

        public ContentFertigungsneutraleDatenPrincipleViewModel()
        {
            IsVariablesHidden = true;
            _fertigungsneutraleDatenPropertyGridViewModel = new FertigungsneutraleDatenPropertyGridViewModel();
            // The field and ContentViewModel refer to one object, which IsNameChanged relies on.
            ContentViewModel = _fertigungsneutraleDatenPropertyGridViewModel;
            FavouriteList = new FavouriteListViewModel(FavoriteListType.MappingPrinciple, ImageResources.EM_MANUFACTORINGINFORMATION_16);
            Type = SelectedObjItemType.MANUFACTURERINFORMATIONPRINCIPLE;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.MappingPrinciples);
        }

        public override StatusFlags GetStatus()
        {
            return _fertigungsneutraleDatenPropertyGridViewModel != null ? _fertigungsneutraleDatenPropertyGridViewModel.GetStatus() : StatusFlags.NONE;
        }

        /// <summary>An error is logged and counts as unchanged.</summary>
        protected override bool IsNameChanged()
        {
            try
            {
                // Compares the grid's Name with the SaveAsName of that same grid. A null Name
                // throws inside the try and is logged, so the result is false.
                return _fertigungsneutraleDatenPropertyGridViewModel != null && !_fertigungsneutraleDatenPropertyGridViewModel.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imos, ex, "Error in IsNameChanged()!");
                return false;
            }
        }

        public override bool Save()
        {
            if (_fertigungsneutraleDatenPropertyGridViewModel != null)
                _fertigungsneutraleDatenPropertyGridViewModel.SaveData();
            return true;
        }

        public override bool Save_As(string newName)
        {
            if (_fertigungsneutraleDatenPropertyGridViewModel != null)
                _fertigungsneutraleDatenPropertyGridViewModel.SaveAs(newName);
            return true;
        }

        protected override bool DeleteItem(string itemName)
        {
            // Uses the static delete, so any stored principle can be removed by name, whatever the
            // grid currently shows.
            FertigungsneutraleDatenPropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }

        protected override void Deinitialize()
        {
            // The base teardown runs first, while the field is still set; only then is the field
            // cleared.
            base.Deinitialize();
            _fertigungsneutraleDatenPropertyGridViewModel = null;
        }
    }
}
