/*
 * Presents an EinzelteileTuerenPropertyGridViewModel as editor content. The constructor creates
 * the grid, publishes it as ContentViewModel, and sets the variable list, favourites list, item
 * type and help ID. Every override delegates to that same grid instance for status, rename
 * detection, saving and deleting. The folder tree is read from the EDITOR_CABdoor table.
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
    public class ContentEinzelteileTuerenViewModel : ContentBaseItemViewModel
    {
        /// <summary>
        /// Created in the constructor and shared by every override. The null checks return each
        /// method's default when it is absent.
        /// </summary>
        private EinzelteileTuerenPropertyGridViewModel _einzelteileTuerenPropertyGrid;
        public ContentEinzelteileTuerenViewModel()
        {
            HelpID = "3524";

            _einzelteileTuerenPropertyGrid = new EinzelteileTuerenPropertyGridViewModel();
            ContentViewModel = _einzelteileTuerenPropertyGrid;
            // Two-argument form keyed by CABDOOR and CABHINGEDDOOR_WIDTH.
            ListVariable = new ListVariableViewModel(IMOSVARIABLELIST_TYPE.CABDOOR, FolderItemType.CABHINGEDDOOR_WIDTH);
            FavouriteList = new FavouriteListViewModel(FavoriteListType.Cabdoor, ImageResources.EM_CABINDOOR_16);
            Type = SelectedObjItemType.EINZELTEIL_TUEREN;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(FolderTable.EDITOR_CABdoor);
        }

        public override StatusFlags GetStatus()
        {
            // NONE is returned without a grid; otherwise the grid's own status flags.
            var value = StatusFlags.NONE;

            if (_einzelteileTuerenPropertyGrid != null)
            {
                value = _einzelteileTuerenPropertyGrid.GetStatus();
            }

            return value;
        }

        protected override bool IsNameChanged()
        {
            bool value = false;
            try
            {
                if (_einzelteileTuerenPropertyGrid != null)
                {
                    // The grid is also ContentViewModel, so this compares its current name with
                    // its save-as name. A null Name throws, is logged, and gives false.
                    value = !_einzelteileTuerenPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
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
            // True by default, so with no grid the save reports success.
            bool value = true;

            if (_einzelteileTuerenPropertyGrid != null)
            {
                value = _einzelteileTuerenPropertyGrid.SaveData();
            }

            return value;
        }

        public override bool Save_As(string newName)
        {
            bool value = true;
            if (_einzelteileTuerenPropertyGrid != null)
            {
                value = _einzelteileTuerenPropertyGrid.SaveAs(newName);
            }

            return value;
        }

        protected override bool DeleteItem(string itemName)
        {
            // False by default, so with no grid the delete reports failure.
            bool value = false;
            if (_einzelteileTuerenPropertyGrid != null)
            {
                value = _einzelteileTuerenPropertyGrid.DeleteData(itemName);
            }

            return value;
        }
    }
}
