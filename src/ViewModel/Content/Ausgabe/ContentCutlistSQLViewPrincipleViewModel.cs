/*
 * Connects a CUTLIST_SQL_VIEW_PRINCIPLE item to the content framework. The constructor creates one
 * property grid and shows it as the content. Status, rename checks, saving and deleting are all
 * passed on to that grid. The folder tree comes from the SQL statements table, and favourites use
 * an SQL statement list. Each method that forwards a call checks the grid for null first and does
 * nothing when it is missing.
 */
using ElementManagerControl.ViewModel.Content.Ausgabe.PropertyGridElements;
using EnumShare;
using static imos.Data.Model.Folder.Folder;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel.Content.Ausgabe
{
    public class ContentCutlistSQLViewPrincipleViewModel : ContentBaseItemViewModel
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so the null checks below only matter
        /// if a subclass or the base class clears it.
        /// </summary>
        private CutlistSQLViewPrincipleGridViewModel _viewPropertyGrid;

        public ContentCutlistSQLViewPrincipleViewModel()
        {
            IsFavoritesHidden = false;
            IsVariablesHidden = true;
            HelpID = "1035";
            _viewPropertyGrid = new CutlistSQLViewPrincipleGridViewModel();
            ContentViewModel = _viewPropertyGrid;
            Type = SelectedObjItemType.CUTLIST_SQL_VIEW_PRINCIPLE;
            FavouriteList = new FavouriteListViewModel(FavoriteListType.SQL_STATEMENT_LIST, global::WPFFramework.HelperClassen.ImageResources.DATABASEMAINTENANCE_16);
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(FolderTable.SQL_STATEMENTS);
        }

        public override StatusFlags GetStatus()
        {
            StatusFlags flags = StatusFlags.NONE;
            if (_viewPropertyGrid != null)
            {
                flags = _viewPropertyGrid.GetStatus();
            }
            return flags;
        }

        protected override bool IsNameChanged()
        {
            bool changed = false;
            try
            {
                if (_viewPropertyGrid != null)
                {
                    // The name counts as changed when the grid's Name differs from the content's
                    // SaveAsName. Any exception, including a null Name, is logged and reported as
                    // unchanged.
                    changed = !_viewPropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName);
                }
            }
            catch (System.Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE._ERROR, ex, "Error in IsNameChanged()!");
            }
            return changed;
        }

        public override bool Save()
        {
            // Save and Save_As return true whatever the grid does, because the result is never
            // taken from SaveData or SaveAs.
            bool result = true;
            if (_viewPropertyGrid != null)
            {
                _viewPropertyGrid.SaveData();
            }
            return result;
        }

        public override bool Save_As(string newName)
        {
            bool result = true;
            if (_viewPropertyGrid != null)
            {
                _viewPropertyGrid.SaveAs(newName);
            }
            return result;
        }
        protected override bool DeleteItem(string itemName)
        {
            if (_viewPropertyGrid != null)
            {
                _viewPropertyGrid.DeleteData(itemName);
            }
            return true;
        }
    }
}
