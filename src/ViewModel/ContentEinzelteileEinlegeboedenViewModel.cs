/*
 * Presents an EinzelteileEinlegeboedenPropertyGridViewModel as editor content on top of
 * ContentEinzelteileBoedenViewModel. The constructor builds the grid for the
 * EDITOR_CABadjustableShelf table, publishes it as ContentViewModel, and sets up the variable
 * list, favourites list, item type and help ID. Every override then forwards to that single grid
 * instance, and LoadFolderTree reads the same table the grid was built for.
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
    public class ContentEinzelteileEinlegeboedenViewModel : ContentEinzelteileBoedenViewModel
    {
        /// <summary>
        /// Set once in the constructor and used by every override. The null checks return each
        /// method's default if it is missing.
        /// </summary>
        private EinzelteileEinlegeboedenPropertyGridViewModel _einzelteileEinlegeboedenPropertyGrid;

        public ContentEinzelteileEinlegeboedenViewModel()
        {
            HelpID = "3507";

            // The grid receives the same FolderTable value that LoadFolderTree uses, so the two
            // refer to one table.
            _einzelteileEinlegeboedenPropertyGrid = new EinzelteileEinlegeboedenPropertyGridViewModel(FolderTable.EDITOR_CABadjustableShelf);
            ContentViewModel = _einzelteileEinlegeboedenPropertyGrid;
            // The variable list is keyed by CABSHELF and CABIN_DEEP, with CABIN_DEEP also passed
            // as its int value.
            ListVariable = new ListVariableViewModel(IMOSVARIABLELIST_TYPE.CABSHELF, FolderItemType.CABIN_DEEP, (int)FolderItemType.CABIN_DEEP);
            FavouriteList = new FavouriteListViewModel(FavoriteListType.Cabadjustableshelf, ImageResources.EM_CABINADJUSTABLESHELF_16);
            Type = SelectedObjItemType.EINZELTEIL_EINLEGEBOEDEN;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(FolderTable.EDITOR_CABadjustableShelf);
        }

        public override StatusFlags GetStatus()
        {
            var value = StatusFlags.NONE;
            if (_einzelteileEinlegeboedenPropertyGrid != null)
            {
                value = _einzelteileEinlegeboedenPropertyGrid.GetStatus();
            }

            return value;
        }

        protected override bool IsNameChanged()
        {
            bool value = false;
            try
            {
                if (_einzelteileEinlegeboedenPropertyGrid != null)
                {
                    // The grid doubles as ContentViewModel, so this checks its current name
                    // against its save-as name. A null Name throws, is logged in the catch, and
                    // yields false.
                    value = !_einzelteileEinlegeboedenPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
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

            if (_einzelteileEinlegeboedenPropertyGrid != null)
            {
                value = _einzelteileEinlegeboedenPropertyGrid.SaveData();
            }

            return value;
        }

        public override bool Save_As(string newName)
        {
            bool value = true;
            if (_einzelteileEinlegeboedenPropertyGrid != null)
            {
                value = _einzelteileEinlegeboedenPropertyGrid.SaveAs(newName);
            }

            return value;
        }

        protected override bool DeleteItem(string itemName)
        {
            // Unlike Save and Save_As, this starts at false, so a missing grid makes the delete
            // report failure.
            bool value = false;
            if (_einzelteileEinlegeboedenPropertyGrid != null)
            {
                value = _einzelteileEinlegeboedenPropertyGrid.DeleteData(itemName);
            }

            return value;
        }
    }
}
