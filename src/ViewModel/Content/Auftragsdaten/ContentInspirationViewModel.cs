/*
 * Edits inspiration orders. The constructor builds one InspirationOrderPropertyGridViewModel,
 * shows it as ContentViewModel and sets up the favourites list and the item type. The status,
 * name-check, save and save-as overrides all hand their work to that grid. After Deinitialize
 * drops the grid, those overrides fall back to NONE, false or no write, yet Save and Save_As still
 * report true. Deletion uses a static call on the grid type with the shared SQL connection, so it
 * needs no loaded record.
 */
using System;
using EnumShare;
using imos.Base;
using imos.Data.Model.Folder;
using ElementManagerControl.ViewModel;
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.Content.Auftragsdaten.PropertyGridElements;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel.Content.Auftragsdaten
{
    /// <summary>
    /// Editor of the inspiration orders (InspirationOrder), with the folder table and favourite list of that kind.
    /// </summary>
    public class ContentInspirationViewModel : ContentBaseItemViewModel
    {
        private InspirationOrderPropertyGridViewModel _inspirationOrderPropertyGridViewModel;

        public ContentInspirationViewModel()
        {
            // Inspiration orders show no variables panel.
            IsVariablesHidden = true;
            _inspirationOrderPropertyGridViewModel = new InspirationOrderPropertyGridViewModel();
            ContentViewModel = _inspirationOrderPropertyGridViewModel;
            FavouriteList = new FavouriteListViewModel(FavoriteListType.MEASURES_GALLERY, ImageResources.EM_ARTICLEDESIGNER_16);
            Type = SelectedObjItemType.INSPIRATION;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.InspirationOrders);
        }

        public override StatusFlags GetStatus()
        {
            return _inspirationOrderPropertyGridViewModel != null ? _inspirationOrderPropertyGridViewModel.GetStatus() : StatusFlags.NONE;
        }

        /// <summary>An error is logged and counts as unchanged.</summary>
        protected override bool IsNameChanged()
        {
            try
            {
                // A null Name throws here; the catch turns that into false, so the name then
                // counts as unchanged.
                return _inspirationOrderPropertyGridViewModel != null && !_inspirationOrderPropertyGridViewModel.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imos, ex, "Error in IsNameChanged()!");
                return false;
            }
        }

        public override bool Save()
        {
            if (_inspirationOrderPropertyGridViewModel != null)
                _inspirationOrderPropertyGridViewModel.SaveData();
            return true;
        }

        public override bool Save_As(string newName)
        {
            if (_inspirationOrderPropertyGridViewModel != null)
                _inspirationOrderPropertyGridViewModel.SaveAs(newName);
            return true;
        }

        protected override bool DeleteItem(string itemName)
        {
            // The result is true whatever DeleteData does.
            InspirationOrderPropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            // The reference is cleared after base.Deinitialize, which makes the later overrides
            // above take their null branches.
            _inspirationOrderPropertyGridViewModel = null;
        }
    }
}
