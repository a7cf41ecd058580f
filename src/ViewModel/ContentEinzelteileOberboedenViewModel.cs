/*
 * Presents an EinzelteileOberboedenPropertyGridViewModel as editor content on top of
 * ContentEinzelteileBoedenViewModel. The constructor builds the grid for the EDITOR_CABcover
 * table, hooks its cabin type event, and then publishes it as ContentViewModel along with the
 * variable list, favourites list and item type. The event handler swaps the help ID whenever the
 * grid changes cabin type. All other overrides forward to the same grid, and the folder tree is
 * loaded from the grid's table.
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
    public class ContentEinzelteileOberboedenViewModel : ContentEinzelteileBoedenViewModel
    {
        /// <summary>
        /// Built once in the constructor; both the event subscription and every override use this
        /// instance.
        /// </summary>
        private EinzelteileOberboedenPropertyGridViewModel _einzelteileOberboedenPropertyGrid;

        public ContentEinzelteileOberboedenViewModel()
        {
            HelpID = "3502";

            _einzelteileOberboedenPropertyGrid = new EinzelteileOberboedenPropertyGridViewModel(FolderTable.EDITOR_CABcover);
            // Hooked immediately, so every cabin type change the grid reports afterwards updates
            // this page's HelpID.
            _einzelteileOberboedenPropertyGrid.OnCabinTypeChange += _einzelteileOberboedenPropertyGrid_OnCabinTypeChange;
            
            ContentViewModel = _einzelteileOberboedenPropertyGrid;
            // Keyed by CABSHELF and CABCOVER_LENGTH, with the latter also passed as its int value.
            ListVariable = new ListVariableViewModel(IMOSVARIABLELIST_TYPE.CABSHELF, FolderItemType.CABCOVER_LENGTH, (int)FolderItemType.CABCOVER_LENGTH);
            FavouriteList = new FavouriteListViewModel(FavoriteListType.Cabcover, ImageResources.EM_CABINTOPSHELF_16);
            Type = SelectedObjItemType.EINZELTEIL_OBERBOEDEN;
        }

        /// <summary>
        /// The sender carries the new cabin type as a boxed int, since the unboxing cast throws for
        /// anything else. When it equals EinzelteilePropertyGridViewModel.TRAVERSE, HelpID becomes
        /// "3513"; any other value returns it to the constructor's "3502". A null sender changes
        /// nothing.
        /// </summary>
        private void _einzelteileOberboedenPropertyGrid_OnCabinTypeChange(object sender, EventArgs e)
        {
            if (sender != null)
            {
                if ((int)sender == EinzelteilePropertyGridViewModel.TRAVERSE)
                {
                    HelpID = "3513";
                }
                else
                {
                    HelpID = "3502";
                }
            }
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(FolderTable.EDITOR_CABcover);
        }

        public override StatusFlags GetStatus()
        {
            var value = StatusFlags.NONE;

            if (_einzelteileOberboedenPropertyGrid != null)
            {
                value = _einzelteileOberboedenPropertyGrid.GetStatus();
            }

            return value;
        }

        protected override bool IsNameChanged()
        {
            bool value = false;
            try
            {
                if (_einzelteileOberboedenPropertyGrid != null)
                {
                    // ContentViewModel refers to this grid, so this compares its name with its
                    // save-as name. A null Name throws, is logged, and leaves false.
                    value = !_einzelteileOberboedenPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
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
            // Defaults to true, so a save with no grid reports success.
            bool value = true;

            if (_einzelteileOberboedenPropertyGrid != null)
            {
                value = _einzelteileOberboedenPropertyGrid.SaveData();
            }

            return value;
        }

        public override bool Save_As(string newName)
        {
            bool value = true;
            if (_einzelteileOberboedenPropertyGrid != null)
            {
                value = _einzelteileOberboedenPropertyGrid.SaveAs(newName);
            }

            return value;
        }

        protected override bool DeleteItem(string itemName)
        {
            // Defaults to false, so a delete with no grid reports failure.
            bool value = false;
            if (_einzelteileOberboedenPropertyGrid != null)
            {
                value = _einzelteileOberboedenPropertyGrid.DeleteData(itemName);
            }

            return value;
        }
    }
}
