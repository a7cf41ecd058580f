/*
 * Presents an EinzelteileUnterboedenPropertyGridViewModel as editor content on top of
 * ContentEinzelteileBoedenViewModel. The constructor builds the grid for the EDITOR_CABbase table
 * and subscribes to its cabin type event before publishing it as ContentViewModel. The handler
 * switches the help ID depending on the cabin type the grid reports. Status, rename detection,
 * save, save-as and delete all forward to the same grid, and the folder tree uses the grid's
 * table.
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
    public class ContentEinzelteileUnterboedenViewModel : ContentEinzelteileBoedenViewModel
    {
        /// <summary>
        /// Created once in the constructor; the event subscription and every override use this
        /// instance.
        /// </summary>
        private EinzelteileUnterboedenPropertyGridViewModel _einzelteileUnterboedenPropertyGrid;

        public ContentEinzelteileUnterboedenViewModel()
        {
            HelpID = "3551";

            _einzelteileUnterboedenPropertyGrid = new EinzelteileUnterboedenPropertyGridViewModel(FolderTable.EDITOR_CABbase);
            // Subscribed straight after construction, so each cabin type change on the grid
            // updates HelpID here.
            _einzelteileUnterboedenPropertyGrid.OnCabinTypeChange += _einzelteileUnterboedenPropertyGrid_OnCabinTypeChange;
            
            ContentViewModel = _einzelteileUnterboedenPropertyGrid;
            // Keyed by CABSHELF and CABBASE_LENGTH, which is also passed as its int value.
            ListVariable = new ListVariableViewModel(IMOSVARIABLELIST_TYPE.CABSHELF, FolderItemType.CABBASE_LENGTH, (int)FolderItemType.CABBASE_LENGTH);
            FavouriteList = new FavouriteListViewModel(FavoriteListType.Cabbase, ImageResources.EM_CABINBOTTOMSHELF_16);
            Type = SelectedObjItemType.EINZELTEIL_UNTERBOEDEN;
        }

        /// <summary>
        /// The grid passes the new cabin type as sender, which must be a boxed int because the
        /// unboxing cast throws otherwise. A value equal to
        /// EinzelteilePropertyGridViewModel.TRAVERSE sets HelpID to "3513", and any other value
        /// restores the constructor's "3551". A null sender leaves HelpID unchanged.
        /// </summary>
        private void _einzelteileUnterboedenPropertyGrid_OnCabinTypeChange(object sender, EventArgs e)
        {
            if (sender != null)
            {
                if ((int)sender == EinzelteilePropertyGridViewModel.TRAVERSE)
                {
                    HelpID = "3513";
                }
                else
                {
                    HelpID = "3551";
                }
            }
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(FolderTable.EDITOR_CABbase);
        }

        public override StatusFlags GetStatus()
        {
            var value = StatusFlags.NONE;
            if (_einzelteileUnterboedenPropertyGrid != null)
            {
                value = _einzelteileUnterboedenPropertyGrid.GetStatus();
            }

            return value;
        }

        protected override bool IsNameChanged()
        {
            bool value = false;
            try
            {
                if (_einzelteileUnterboedenPropertyGrid != null)
                {
                    // ContentViewModel is this grid, so this checks its name against its save-as
                    // name. A null Name throws, is logged, and yields false.
                    value = !_einzelteileUnterboedenPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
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

            if (_einzelteileUnterboedenPropertyGrid != null)
            {
                value = _einzelteileUnterboedenPropertyGrid.SaveData();
            }

            return value;
        }

        public override bool Save_As(string newName)
        {
            bool value = true;
            if (_einzelteileUnterboedenPropertyGrid != null)
            {
                value = _einzelteileUnterboedenPropertyGrid.SaveAs(newName);
            }

            return value;
        }

        protected override bool DeleteItem(string itemName)
        {
            // Defaults to false, so a missing grid reports a failed delete.
            bool value = false;
            if (_einzelteileUnterboedenPropertyGrid != null)
            {
                value = _einzelteileUnterboedenPropertyGrid.DeleteData(itemName);
            }

            return value;
        }
    }
}
