/*
 * Backs the long-part worktop page with its own property grid and a variable list, on top of the
 * long-part base whose save and delete defaults it replaces. The grid is created in the
 * constructor and handed to the base as ContentViewModel, and status, the name check, data-change
 * tracking and saving all forward to it. Unlike the geometry pages, variables stay visible and a
 * ListVariableViewModel is set up. No Deinitialize override is present, so the grid field stays
 * set for the object's lifetime unless the public setter replaces it.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using EnumShare;
using imos.Data.Model.Folder;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel
{
    public class ContentLangteileArbeitsplattenViewModel : ContentLangteileViewModel
    {
        #region Properties
        private LangteileArbeitsplattenPropertyGridViewModel _langteileArbeitsplattenPropertyGrid;
        /// <summary>
        /// property grid viewmodel
        /// </summary>
        public LangteileArbeitsplattenPropertyGridViewModel LangteileArbeitsplattenPropertyGrid
        {
            // The setter only swaps the grid used by the overrides here; it does not reassign
            // ContentViewModel, which keeps the instance created in the constructor.
            get { return _langteileArbeitsplattenPropertyGrid; }
            set { _langteileArbeitsplattenPropertyGrid = value; }
        }
        #endregion

        #region Constructor
        public ContentLangteileArbeitsplattenViewModel()
        {
            HelpID = "6518";
            Type = SelectedObjItemType.Langteilarbeitsplatte;

            _langteileArbeitsplattenPropertyGrid = new LangteileArbeitsplattenPropertyGridViewModel();
            // The variable list is built from its own list type and folder item type, separate
            // from the property grid.
            ListVariable = new Content.ListVariableViewModel(IMOSVARIABLELIST_TYPE.CPWorktopVariableList, FolderItemType.LinealPartProofVariable);
            FavouriteList = new Content.FavouriteListViewModel(FavoriteListType.LinearPartWorksurfaces, ImageResources.EM_CPWORKSURFACE_16);

            // ContentViewModel is assigned last, after the grid, variable list and favourites are
            // created.
            ContentViewModel = _langteileArbeitsplattenPropertyGrid;
        }
        #endregion

        #region Overrides
        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.LinealPartWorktops);
        }

        public override StatusFlags GetStatus()
        {
            var status = StatusFlags.NONE;

            if (_langteileArbeitsplattenPropertyGrid != null)
            {
                status = _langteileArbeitsplattenPropertyGrid.GetStatus();
            }

            return status;
        }

        /// <summary>
        /// A null Name or any other exception is logged and yields false. Example: Name "W1"
        /// against SaveAsName "W2" yields true.
        /// </summary>
        protected override bool IsNameChanged()
        {
            var isNameChanged = false;
            try
            {
                if (_langteileArbeitsplattenPropertyGrid != null)
                {
                    // name not the same as name which will be saved
                    isNameChanged = !_langteileArbeitsplattenPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
                }
            }
            catch (System.Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.imos, ex, "Error in IsNameChanged()!");
            }
            return isNameChanged;
        }

        /// <summary>
        /// The non-short-circuit | combines the base flag with the grid's DataChanged, so either
        /// side set is enough. Example: base false and grid true gives true. The grid is
        /// dereferenced without a null check.
        /// </summary>
        protected override bool GetDataChanged()
        {
            var dataChanged = base.GetDataChanged();

            return dataChanged | _langteileArbeitsplattenPropertyGrid.DataChanged;
        }

        /// <summary>
        /// Overrides the long-part base, which would return false; here true is returned whether or
        /// not the grid exists.
        /// </summary>
        public override bool Save()
        {
            var result = true;

            _langteileArbeitsplattenPropertyGrid?.SaveData();

            return result;
        }

        public override bool Save_As(string newName)
        {
            var result = true;

            _langteileArbeitsplattenPropertyGrid?.SaveAs(newName);

            return result;
        }

        #endregion

        #region Delete
        /// <summary>
        /// Deletes by name through the grid type's static DeleteData and the inherited SQL
        /// connection, always answering true.
        /// </summary>
        protected override bool DeleteItem(string itemName)
        {
            LangteileArbeitsplattenPropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }
        #endregion
    }
}
