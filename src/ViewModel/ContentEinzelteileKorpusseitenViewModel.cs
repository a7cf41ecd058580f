/*
 * Presents an EinzelteileKorpusseitenPropertyGridViewModel as editor content. The constructor
 * creates the grid, publishes it as ContentViewModel, and configures the item type, favourites
 * list and variable list. Every override delegates to that same instance for status, rename
 * detection, saving and deleting. The folder tree is loaded from the EDITOR_CABside table.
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
    public class ContentEinzelteileKorpusseitenViewModel : ContentBaseItemViewModel
    {
        /// <summary>
        /// The one grid instance shared by all overrides. Each method checks it for null and
        /// returns its default when it is absent.
        /// </summary>
        private EinzelteileKorpusseitenPropertyGridViewModel _einzelteileKorpusseitenPropertyGridViewModel;

        public ContentEinzelteileKorpusseitenViewModel()
        {
            HelpID = "3529";
            _einzelteileKorpusseitenPropertyGridViewModel = new EinzelteileKorpusseitenPropertyGridViewModel();
            ContentViewModel = _einzelteileKorpusseitenPropertyGridViewModel;
            Type = SelectedObjItemType.EINZELTEIL_KORPUSSEITEN;
            FavouriteList = new FavouriteListViewModel(FavoriteListType.Cabinside, ImageResources.EM_CABINSIDE_16);
            // Two-argument form: the list is keyed by CABSIDE and CABIN_HIGHT, and no separate int
            // value is passed.
            ListVariable = new ListVariableViewModel(IMOSVARIABLELIST_TYPE.CABSIDE, FolderItemType.CABIN_HIGHT);
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(FolderTable.EDITOR_CABside);
        }

        public override StatusFlags GetStatus()
        {
            // NONE when there is no grid; otherwise the grid's flags pass through as-is.
            var value = StatusFlags.NONE;
            if (_einzelteileKorpusseitenPropertyGridViewModel != null)
            {
                value = _einzelteileKorpusseitenPropertyGridViewModel.GetStatus();
            }
            return value;
        }

        protected override bool IsNameChanged()
        {
            bool value = false;
            try
            {
                if (_einzelteileKorpusseitenPropertyGridViewModel != null)
                {
                    // ContentViewModel was set to this grid, so this compares the grid's name with
                    // its save-as name. A null Name throws, is logged below, and leaves false.
                    value = !_einzelteileKorpusseitenPropertyGridViewModel.Name.Equals(ContentViewModel.SaveAsName);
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
            // True by default: with no grid the save counts as successful; with one, SaveData's
            // result is returned.
            bool value = true;

            if (_einzelteileKorpusseitenPropertyGridViewModel != null)
            {
                value = _einzelteileKorpusseitenPropertyGridViewModel.SaveData();
            }

            return value;
        }

        public override bool Save_As(string newName)
        {
            bool value = true;
            if (_einzelteileKorpusseitenPropertyGridViewModel != null)
            {
                value = _einzelteileKorpusseitenPropertyGridViewModel.SaveAs(newName);
            }

            return value;
        }

        protected override bool DeleteItem(string itemName)
        {
            // Starts at false, so deleting with no grid reports failure, unlike the save methods.
            bool value = false;
            if (_einzelteileKorpusseitenPropertyGridViewModel != null)
            {
                value = _einzelteileKorpusseitenPropertyGridViewModel.DeleteData(itemName);
            }

            return value;
        }
    }
}
