/*
 * Presents an EinzelteileMittelboedenPropertyGridViewModel as editor content on top of
 * ContentEinzelteileBoedenViewModel. The constructor builds the grid for the EDITOR_CABmiddleShelf
 * table and subscribes to its cabin type event before publishing it as ContentViewModel. When the
 * grid reports a cabin type change, the handler switches the page's help ID between two values.
 * The remaining overrides forward status, rename detection, save, save-as and delete to the same
 * grid, and the folder tree is read from the table the grid was built with.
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
    public class ContentEinzelteileMittelboedenViewModel : ContentEinzelteileBoedenViewModel
    {
        /// <summary>
        /// Created once in the constructor; the event subscription and all overrides refer to this
        /// instance.
        /// </summary>
        private EinzelteileMittelboedenPropertyGridViewModel _einzelteileMittelboedenPropertyGrid;

        public ContentEinzelteileMittelboedenViewModel()
        {
            HelpID = "3566";

            _einzelteileMittelboedenPropertyGrid = new EinzelteileMittelboedenPropertyGridViewModel(FolderTable.EDITOR_CABmiddleShelf);
            // Subscribed right after construction, so every later cabin type change on the grid
            // updates HelpID on this page.
            _einzelteileMittelboedenPropertyGrid.OnCabinTypeChange += _einzelteileMittelboedenPropertyGrid_OnCabinTypeChange;
            
            ContentViewModel = _einzelteileMittelboedenPropertyGrid;
            // Keyed by CABSHELF and CAB_MIDDLE_SHELF_LENGTH, with the latter also passed as its
            // int value.
            ListVariable = new ListVariableViewModel(IMOSVARIABLELIST_TYPE.CABSHELF, FolderItemType.CAB_MIDDLE_SHELF_LENGTH, (int)FolderItemType.CAB_MIDDLE_SHELF_LENGTH);
            FavouriteList = new FavouriteListViewModel(FavoriteListType.Cabmiddleshelf, ImageResources.EM_CABINMIDDLESHELF_16);
            Type = SelectedObjItemType.EINZELTEIL_MITTELBOEDEN;
        }

        /// <summary>
        /// The grid sends the new cabin type as sender, which must be a boxed int because the
        /// unboxing cast throws otherwise. For example, a sender equal to
        /// EinzelteilePropertyGridViewModel.TRAVERSE sets HelpID to "3513", and any other value
        /// restores the constructor's "3566". A null sender leaves HelpID as it was.
        /// </summary>
        private void _einzelteileMittelboedenPropertyGrid_OnCabinTypeChange(object sender, EventArgs e)
        {
            if (sender != null)
            {
                if ((int)sender == EinzelteilePropertyGridViewModel.TRAVERSE)
                {
                    HelpID = "3513";
                }
                else
                {
                    HelpID = "3566";
                }
            }
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(FolderTable.EDITOR_CABmiddleShelf);
        }

        public override StatusFlags GetStatus()
        {
            var value = StatusFlags.NONE;
            if (_einzelteileMittelboedenPropertyGrid != null)
            {
                value = _einzelteileMittelboedenPropertyGrid.GetStatus();
            }

            return value;
        }

        protected override bool IsNameChanged()
        {
            bool value = false;
            try
            {
                if (_einzelteileMittelboedenPropertyGrid != null)
                {
                    // The grid is also ContentViewModel, so this compares its current name with
                    // its save-as name. A null Name throws, is logged, and yields false.
                    value = !_einzelteileMittelboedenPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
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
            // Defaults to true, so a missing grid reports a successful save.
            bool value = true;

            if (_einzelteileMittelboedenPropertyGrid != null)
            {
                value = _einzelteileMittelboedenPropertyGrid.SaveData();
            }

            return value;
        }

        public override bool Save_As(string newName)
        {
            bool value = true;
            if (_einzelteileMittelboedenPropertyGrid != null)
            {
                value = _einzelteileMittelboedenPropertyGrid.SaveAs(newName);
            }

            return value;
        }

        protected override bool DeleteItem(string itemName)
        {
            // Defaults to false, so a missing grid reports a failed delete.
            bool value = false;
            if (_einzelteileMittelboedenPropertyGrid != null)
            {
                value = _einzelteileMittelboedenPropertyGrid.DeleteData(itemName);
            }

            return value;
        }
    }
}
