/*
 * Presents an EinzelteileBlendenPropertyGridViewModel as the content of an editor page. The
 * constructor builds the grid once, hands it to the base class as ContentViewModel, and sets the
 * help ID, favourites list and item type. Every later override forwards to that same grid
 * instance, so status, rename detection, save, save-as and delete all act on the data the grid
 * holds. The folder tree is loaded from the EDITOR_CABfiller table.
 */
using System;
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Base;
using static imos.Data.Model.Folder.Folder;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;
using EnumShare;

namespace ElementManagerControl.ViewModel
{
    public class ContentEinzelteileBlendenViewModel : ContentBaseItemViewModel
    {
        /// <summary>
        /// Created in the constructor and shared by every override below. Each null check falls
        /// back to a default result if the field is ever cleared.
        /// </summary>
        private EinzelteileBlendenPropertyGridViewModel _einzelteileBlendenPropertyGrid;

        public ContentEinzelteileBlendenViewModel()
        {
            HelpID = "3576";

            _einzelteileBlendenPropertyGrid = new EinzelteileBlendenPropertyGridViewModel();
            ContentViewModel = _einzelteileBlendenPropertyGrid;
            FavouriteList = new FavouriteListViewModel(FavoriteListType.Cabfiller, ImageResources.EM_CABINFILLER_16);
            Type = SelectedObjItemType.EINZELTEIL_BLENDEN;
            // No ListVariable is assigned for this page; the variables area is hidden instead.
            IsVariablesHidden = true;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(FolderTable.EDITOR_CABfiller);
        }

        public override StatusFlags GetStatus()
        {
            // NONE is what callers get when no grid is present; otherwise the grid's own flags are
            // passed through unchanged.
            var value = StatusFlags.NONE;
            if (_einzelteileBlendenPropertyGrid != null)
            {
                value = _einzelteileBlendenPropertyGrid.GetStatus();
            }

            return value;
        }

        protected override bool IsNameChanged()
        {
            bool value = false;
            try
            {
                if (_einzelteileBlendenPropertyGrid != null)
                {
                    // The constructor passed the grid in as ContentViewModel, so this compares the
                    // grid's current name with its save-as name. A null Name throws here, gets
                    // logged below, and leaves the result false.
                    value = !_einzelteileBlendenPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.SW, ex, "Error in IsNameChanged()!");
            }

            return value;
        }

        public override bool Save()
        {
            // Starts as true, so a missing grid counts as a successful save; otherwise the grid's
            // SaveData result decides.
            bool value = true;

            if (_einzelteileBlendenPropertyGrid != null)
            {
                value = _einzelteileBlendenPropertyGrid.SaveData();
            }

            return value;
        }

        public override bool Save_As(string newName)
        {
            // Same default as Save: with no grid the call reports success without writing
            // anything.
            bool value = true;
            if (_einzelteileBlendenPropertyGrid != null)
            {
                value = _einzelteileBlendenPropertyGrid.SaveAs(newName);
            }

            return value;
        }

        protected override bool DeleteItem(string itemName)
        {
            if (_einzelteileBlendenPropertyGrid != null)
            {
                _einzelteileBlendenPropertyGrid.DeleteData(itemName);
            }

            return true;
        }
    }
}
