/*
 * Edit screen for cutlist principles that creates a CutlistPrincipleGridViewModel, installs it as
 * the content view model, and forwards status, rename check, save, save-as and delete to it. Its
 * folder tree is read from the material-list folder table, and its favourites use the
 * material-list type.
 */
using ElementManagerControl.ViewModel.Content.Ausgabe.PropertyGridElements;
using WPFFramework.ViewModel.FolderTree.Constraints;
using WPFFramework.HelperClassen;
using imos.Data.Model.Folder;

namespace ElementManagerControl.ViewModel.Content.Ausgabe
{
    public class ContentCutlistPrincipleViewModel : ContentBaseItemViewModel
    {
        /// <summary>
        /// Holds the cutlist principle grid; the same object is assigned to ContentViewModel in the
        /// constructor.
        /// </summary>
        private CutlistPrincipleGridViewModel _batchOutputPropertyGrid;

        public ContentCutlistPrincipleViewModel()
        {
            IsFavoritesHidden = false;
            IsVariablesHidden = true;
            HelpID = "1034";
            _batchOutputPropertyGrid = new CutlistPrincipleGridViewModel();
            ContentViewModel = _batchOutputPropertyGrid;
            Type = EnumShare.SelectedObjItemType.CutlistPrinciple;            
            FavouriteList = new FavouriteListViewModel(EnumShare.FavoriteListType.Ausg_Materialliste, ImageResources.TRANSFERPROCESSDATA_16);
        }
       
        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.Materiallisten);
        }

        public override StatusFlags GetStatus()
        {
            StatusFlags status = StatusFlags.NONE;

            if (_batchOutputPropertyGrid != null)
            {
                status = _batchOutputPropertyGrid.GetStatus();
            }

            return status;
        }

        /// <summary>
        /// Reports a rename when the grid's loaded name differs from its save-as name; errors are
        /// logged and count as no rename.
        /// </summary>
        protected override bool IsNameChanged()
        {
            bool b = false;
            try
            {
                if (_batchOutputPropertyGrid != null)
                {
                    b = !_batchOutputPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
                }
            }
            catch (System.Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE._6000_InternalError, ex, $"Error in IsNameChanged()!");
            }
            return b;
        }

        public override bool Save()
        {
            bool success = true;

            if (_batchOutputPropertyGrid != null)
            {
                _batchOutputPropertyGrid.SaveData();
            }
            return success;
        }

        public override bool Save_As(string newName)
        {
            bool success = true;

            if (_batchOutputPropertyGrid != null)
            {
                _batchOutputPropertyGrid.SaveAs(newName);
            }
            return success;
        }

        /// <summary>
        /// The item name from the tree is passed to the grid's own delete; the method reports true
        /// afterwards.
        /// </summary>
        protected override bool DeleteItem(string itemName)
        {
            if (_batchOutputPropertyGrid != null)
            {
                _batchOutputPropertyGrid.DeleteData(itemName);
            }
            return true;
        }
    }
}
