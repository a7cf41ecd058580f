/*
 * Presents an EinzelteileRueckwaendePropertyGridViewModel as the content of an editor page. The
 * constructor creates the grid, publishes it as ContentViewModel, and sets the item type, variable
 * list, favourites list and help ID. Status, rename detection, save, save-as and delete all
 * forward to that same grid instance. The folder tree is loaded from the EDITOR_CABbackPanel
 * table.
 */
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using static imos.Data.Model.Folder.Folder;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;
using EnumShare;

namespace ElementManagerControl.ViewModel
{
    public class ContentEinzelteileRueckwaendeViewModel : ContentBaseItemViewModel
    {
        /// <summary>
        /// The single grid instance behind every override. Each method falls back to its default if
        /// the field is null.
        /// </summary>
        private EinzelteileRueckwaendePropertyGridViewModel _einzelteileRueckwaendePropertyGrid;

        public ContentEinzelteileRueckwaendeViewModel()
        {
            HelpID = "3520";

            _einzelteileRueckwaendePropertyGrid = new EinzelteileRueckwaendePropertyGridViewModel();
            ContentViewModel = _einzelteileRueckwaendePropertyGrid;
            Type = SelectedObjItemType.EINZELTEIL_RUECKWAENDE;
            // Two-argument form keyed by CABBACKPANEL and CABBACKPANEL_WIDTH, with no extra int
            // value.
            ListVariable = new ListVariableViewModel(IMOSVARIABLELIST_TYPE.CABBACKPANEL, FolderItemType.CABBACKPANEL_WIDTH);
            FavouriteList = new FavouriteListViewModel(FavoriteListType.Cabbackpanel, ImageResources.EM_CABINBACKPANEL_16);
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(FolderTable.EDITOR_CABbackPanel);
        }

        public override StatusFlags GetStatus()
        {
            // NONE when the grid is missing; otherwise the grid's flags.
            var value = StatusFlags.NONE;
            if (_einzelteileRueckwaendePropertyGrid != null)
            {
                value = _einzelteileRueckwaendePropertyGrid.GetStatus();
            }
            return value;
        }

        protected override bool IsNameChanged()
        {
            bool value = false;
            try
            {
                if (_einzelteileRueckwaendePropertyGrid != null)
                {
                    // ContentViewModel is this grid, so this compares its name with its save-as
                    // name. A null Name throws and is caught below.
                    value = !_einzelteileRueckwaendePropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
                }
            }
            catch (System.Exception ex)
            {
                // The names are fully qualified because there is no using directive for System or
                // imos.Base; on failure the result stays false.
                imos.Base.imosLogging.Log(imos.Base.CoderE.SW, ex, "Error in IsNameChanged()!");
            }

            return value;
        }

        public override bool Save()
        {
            // Starts as true, so with no grid the save reports success.
            bool value = true;

            if (_einzelteileRueckwaendePropertyGrid != null)
            {
                value = _einzelteileRueckwaendePropertyGrid.SaveData();
            }

            return value;
        }

        public override bool Save_As(string newName)
        {
            bool value = true;
            if (_einzelteileRueckwaendePropertyGrid != null)
            {
                value = _einzelteileRueckwaendePropertyGrid.SaveAs(newName);
            }

            return value;
        }

        protected override bool DeleteItem(string itemName)
        {
            // Starts as false, so with no grid the delete reports failure.
            bool value = false;
            if (_einzelteileRueckwaendePropertyGrid != null)
            {
                value = _einzelteileRueckwaendePropertyGrid.DeleteData(itemName);
            }

            return value;
        }
    }
}
