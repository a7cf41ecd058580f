/*
 * Connects a DOCMAN_BORDER item to the content framework. It owns one property grid, which the
 * constructor creates and shows as the content. Status, rename checks and saving are passed on to
 * that grid. The folder tree is read from the docman borders table. Deinitialize disposes the grid
 * and sets it to null, so afterwards the null checks make status, save and rename calls do
 * nothing.
 */
using ElementManagerControl.ViewModel.Content.Ausgabe.PropertyGridElements;
using EnumShare;
using static imos.Data.Model.Folder.Folder;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel.Content.Ausgabe
{
    public class ContentDocmanBorderViewModel : ContentBaseItemViewModel
    {
        private DocmanBorderPropertyGridViewModel _propertyGrid;
        public ContentDocmanBorderViewModel()
        {
            HelpID = "1033";
            IsFavoritesHidden = true;
            IsVariablesHidden = true;
            _propertyGrid = new DocmanBorderPropertyGridViewModel();
            ContentViewModel = _propertyGrid;
            FavouriteList = new FavouriteListViewModel(FavoriteListType.FILELINE_FILTER_LIST, global::WPFFramework.HelperClassen.ImageResources.EM_DRAWING_FRAME_16);
            Type = SelectedObjItemType.DOCMAN_BORDER;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(FolderTable.DOCMAN_BORDERS);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            if (_propertyGrid != null)
            {
                // The grid is disposed here and the reference cleared, so it must not be used
                // after Deinitialize.
                _propertyGrid.Dispose();
                _propertyGrid = null;
            }
        }

        public override StatusFlags GetStatus()
        {
            StatusFlags flags = StatusFlags.NONE;
            if (_propertyGrid != null)
            {
                flags = _propertyGrid.GetStatus();
            }
            return flags;
        }

        protected override bool IsNameChanged()
        {
            bool changed = false;
            try
            {
                if (_propertyGrid != null)
                {
                    // The name counts as changed when the grid's Name differs from SaveAsName.
                    // Exceptions are logged and the name is treated as unchanged.
                    changed = !_propertyGrid.Name.Equals(this.ContentViewModel.SaveAsName);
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
            // Always true: the grid's SaveData result is not checked.
            bool result = true;
            if (_propertyGrid != null)
            {
                _propertyGrid.SaveData();
            }
            return result;
        }

        protected override bool DeleteItem(string itemName)
        {
            // This calls the static DeleteData with the connection. It does not touch the grid
            // instance, so deleting still works after Deinitialize has released the grid.
            DocmanBorderPropertyGridViewModel.DeleteData(_sqlConnect, itemName);
            return true;
        }

        public override bool Save_As(string newName)
        {
            bool result = true;
            if (_propertyGrid != null)
            {
                _propertyGrid.SaveAs(newName);
            }
            return result;
        }
    }
}
