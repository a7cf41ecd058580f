/*
 * Presents an EinzelteileMittelseitenPropertyGridViewModel as editor content on top of
 * ContentEinzelteileBoedenViewModel. The constructor builds the grid for the
 * EDITOR_CABpartitionSide table, publishes it as ContentViewModel, and sets the variable list,
 * favourites list, item type and help ID. Every override delegates to that single grid instance,
 * and LoadFolderTree uses the same table the grid received.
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
    public class ContentEinzelteileMittelseitenViewModel : ContentEinzelteileBoedenViewModel
    {
        /// <summary>
        /// The shared grid instance for all overrides. Null checks return each method's default
        /// when it is absent.
        /// </summary>
        private EinzelteileMittelseitenPropertyGridViewModel _einzelteileMittelseitenPropertyGrid;

        public ContentEinzelteileMittelseitenViewModel()
        {
            HelpID = "3532";

            // The FolderTable passed here matches the one in LoadFolderTree, so grid and tree work
            // on one table.
            _einzelteileMittelseitenPropertyGrid = new EinzelteileMittelseitenPropertyGridViewModel(FolderTable.EDITOR_CABpartitionSide);
            ContentViewModel = _einzelteileMittelseitenPropertyGrid;
            // Keyed by CABSHELF and CABPARTITIONSIDE_WIDTH, which is also passed as its int value.
            ListVariable = new ListVariableViewModel(IMOSVARIABLELIST_TYPE.CABSHELF, FolderItemType.CABPARTITIONSIDE_WIDTH, (int)FolderItemType.CABPARTITIONSIDE_WIDTH);
            FavouriteList = new FavouriteListViewModel(FavoriteListType.Cabpartitionside, ImageResources.EM_CABINPARTITIONSIDE_16);
            Type = SelectedObjItemType.EINZELTEIL_MITTELSEITEN;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(FolderTable.EDITOR_CABpartitionSide);
        }

        public override StatusFlags GetStatus()
        {
            // NONE is returned when no grid exists; otherwise the grid's status flags are used.
            var value = StatusFlags.NONE;
            if (_einzelteileMittelseitenPropertyGrid != null)
            {
                value = _einzelteileMittelseitenPropertyGrid.GetStatus();
            }

            return value;
        }

        protected override bool IsNameChanged()
        {
            bool value = false;
            try
            {
                if (_einzelteileMittelseitenPropertyGrid != null)
                {
                    // Because ContentViewModel is this grid, this checks its name against its
                    // save-as name. If Name is null, the exception is logged and false is
                    // returned.
                    value = !_einzelteileMittelseitenPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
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

            if (_einzelteileMittelseitenPropertyGrid != null)
            {
                value = _einzelteileMittelseitenPropertyGrid.SaveData();
            }

            return value;
        }

        public override bool Save_As(string newName)
        {
            bool value = true;
            if (_einzelteileMittelseitenPropertyGrid != null)
            {
                value = _einzelteileMittelseitenPropertyGrid.SaveAs(newName);
            }

            return value;
        }

        protected override bool DeleteItem(string itemName)
        {
            // False by default, so with no grid the delete reports failure.
            bool value = false;
            if (_einzelteileMittelseitenPropertyGrid != null)
            {
                value = _einzelteileMittelseitenPropertyGrid.DeleteData(itemName);
            }

            return value;
        }
    }
}
