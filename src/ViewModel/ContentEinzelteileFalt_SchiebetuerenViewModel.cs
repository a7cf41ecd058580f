/*
 * Presents an EinzelteileFalt_SchiebetuerenPropertyGridViewModel as the content of an editor page.
 * The constructor creates the grid, publishes it as ContentViewModel, hides the variables area,
 * and sets the favourites list, item type and help ID. Status, rename detection, save, save-as and
 * delete are all delegated to that one grid instance. The folder tree comes from the
 * EDITOR_CABfoldingslidingdoor table.
 */
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using static imos.Data.Model.Folder.Folder;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;
using EnumShare;
using System;
using Telerik.Windows.Controls;
using imos.Base;

namespace ElementManagerControl.ViewModel
{
    public class ContentEinzelteileFalt_SchiebetuerenViewModel : ContentBaseItemViewModel
    {
        /// <summary>
        /// Built in the constructor and reused by every override. The null checks guard each call
        /// and fall back to the method's starting value.
        /// </summary>
        private EinzelteileFalt_SchiebetuerenPropertyGridViewModel _einzelteileFalt_SchiebetuerenPropertyGrid;

        public ContentEinzelteileFalt_SchiebetuerenViewModel()
        {
            HelpID = "7701";

            _einzelteileFalt_SchiebetuerenPropertyGrid = new EinzelteileFalt_SchiebetuerenPropertyGridViewModel();
            ContentViewModel = _einzelteileFalt_SchiebetuerenPropertyGrid;
            // This page assigns no ListVariable and hides the variables area instead.
            IsVariablesHidden = true;
            FavouriteList = new FavouriteListViewModel(FavoriteListType.Cabfoldingslidingdoor, ImageResources.EM_CABINFOLDINGSLIDINGDOOR_16);
            Type = SelectedObjItemType.EINZELTEIL_FALT_UND_SCHIEBETUER;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(FolderTable.EDITOR_CABfoldingslidingdoor);
        }

        public override StatusFlags GetStatus()
        {
            // NONE is the status reported when no grid exists; otherwise the grid's own flags are
            // returned.
            var value = StatusFlags.NONE;
            if (_einzelteileFalt_SchiebetuerenPropertyGrid != null)
            {
                value = _einzelteileFalt_SchiebetuerenPropertyGrid.GetStatus();
            }

            return value;
        }

        protected override bool IsNameChanged()
        {
            bool value = false;
            try
            {
                if (_einzelteileFalt_SchiebetuerenPropertyGrid != null)
                {
                    // ContentViewModel is this same grid, so the comparison is between its current
                    // name and its save-as name. If Name is null the call throws, the catch logs
                    // it, and false is returned.
                    value = !_einzelteileFalt_SchiebetuerenPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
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
            bool value = true;

            if (_einzelteileFalt_SchiebetuerenPropertyGrid != null)
            {
                _einzelteileFalt_SchiebetuerenPropertyGrid.SaveData();
            }

            return value;
        }

        public override bool Save_As(string newName)
        {
            bool value = true;

            if (_einzelteileFalt_SchiebetuerenPropertyGrid != null)
            {
                _einzelteileFalt_SchiebetuerenPropertyGrid.SaveAs(newName);
            }

            return value;
        }

        protected override bool DeleteItem(string itemName)
        {
            // Defaults to false, so a delete with no grid is reported as failed; otherwise the
            // grid's DeleteData result is returned.
            bool value = false;
            if (_einzelteileFalt_SchiebetuerenPropertyGrid != null)
            {
                value = _einzelteileFalt_SchiebetuerenPropertyGrid.DeleteData(itemName);
            }

            return value;
        }
    }
}
