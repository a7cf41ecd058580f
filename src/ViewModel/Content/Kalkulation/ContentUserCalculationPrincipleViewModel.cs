/*
 * Editor for user calculation principles. The constructor builds one property grid view model,
 * makes it the shown content, and sets the favourite list and selection type. Status, the
 * name-change check, saving and deleting all go through that grid. After Deinitialize clears the
 * field, those calls return NONE, false or true without doing anything. Save and Save_As report
 * true in every case.
 */
using System;
using EnumShare;
using imos.Base;
using imos.Data.Model.Folder;
using ElementManagerControl.ViewModel;
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.Content.Kalkulation.PropertyGridElements;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel.Content.Kalkulation
{
    /// <summary>
    /// Editor of the user calculation principles, with the folder table and favourite list of that kind.
    /// </summary>
    public class ContentUserCalculationPrincipleViewModel : ContentBaseItemViewModel
    {
        private UserCalculationPrinciplePropertyGridViewModel _userCalculationPrinciplePropertyGridViewModel;

        public ContentUserCalculationPrincipleViewModel()
        {
            // This editor shows no variables panel.
            IsVariablesHidden = true;
            _userCalculationPrinciplePropertyGridViewModel = new UserCalculationPrinciplePropertyGridViewModel();
            ContentViewModel = _userCalculationPrinciplePropertyGridViewModel;
            FavouriteList = new FavouriteListViewModel(FavoriteListType.USERCALCULATIONPRINCIPLE, ImageResources.EM_CMSPERSCALCULATIONPRINCIPLE_16);
            Type = SelectedObjItemType.USERCALCULATIONPRINCIPLE;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.UserCalculationPrinciples);
        }

        public override StatusFlags GetStatus()
        {
            return _userCalculationPrinciplePropertyGridViewModel != null ? _userCalculationPrinciplePropertyGridViewModel.GetStatus() : StatusFlags.NONE;
        }

        /// <summary>An error is logged and counts as unchanged.</summary>
        protected override bool IsNameChanged()
        {
            try
            {
                // ContentViewModel is the same grid set in the constructor, so its Name is
                // compared with its own SaveAsName. A null Name throws, and the catch below turns
                // that into false.
                return _userCalculationPrinciplePropertyGridViewModel != null && !_userCalculationPrinciplePropertyGridViewModel.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imos, ex, "Error in IsNameChanged()!");
                return false;
            }
        }

        public override bool Save()
        {
            if (_userCalculationPrinciplePropertyGridViewModel != null)
                _userCalculationPrinciplePropertyGridViewModel.SaveData();
            // Returns true even when no grid is held, so the caller cannot tell whether anything
            // was saved.
            return true;
        }

        public override bool Save_As(string newName)
        {
            if (_userCalculationPrinciplePropertyGridViewModel != null)
                _userCalculationPrinciplePropertyGridViewModel.SaveAs(newName);
            return true;
        }

        /// <summary>The grid deletes with the record it shows, so the record is loaded first.</summary>
        protected override bool DeleteItem(string itemName)
        {
            if (_userCalculationPrinciplePropertyGridViewModel == null)
                return false;
            _userCalculationPrinciplePropertyGridViewModel.FillPropertyGrid(itemName);
            // The result of DeleteData is not checked, so true is returned whether or not a
            // matching record existed.
            _userCalculationPrinciplePropertyGridViewModel.DeleteData(itemName);
            return true;
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            // The field is cleared after the base teardown; later calls then take the null
            // branches in the methods above.
            _userCalculationPrinciplePropertyGridViewModel = null;
        }
    }
}
