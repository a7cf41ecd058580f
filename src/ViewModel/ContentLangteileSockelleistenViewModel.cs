/*
 * Backs the long-part base-strip page with a property grid and a variable list, on top of the
 * long-part base class. The grid is created in the constructor and becomes the base's
 * ContentViewModel, and all status, name, change and save calls forward to it. Deletion goes
 * through the grid type's static DeleteData, so it needs only the connection and a name. Save,
 * Save_As and DeleteItem override base versions that return false.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using EnumShare;
using imos.Data.Model.Folder;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel
{
    public class ContentLangteileSockelleistenViewModel : ContentLangteileViewModel
    {
        #region Properties
        /// <summary>
        /// Never cleared in this class; no Deinitialize override releases it.
        /// </summary>
        private LangteileSockelleistenPropertyGridViewModel _langteileSockelleistenPropertyGrid;
        #endregion

        #region Constructor
        public ContentLangteileSockelleistenViewModel()
        {
            HelpID = "6512";
            Type = SelectedObjItemType.Langteilsockelleiste;

            _langteileSockelleistenPropertyGrid = new LangteileSockelleistenPropertyGridViewModel();
            // Variables remain visible here, so a variable list is built for this part kind.
            ListVariable = new Content.ListVariableViewModel(IMOSVARIABLELIST_TYPE.CPBaseVariableList, FolderItemType.LinealPartBase);
            FavouriteList = new Content.FavouriteListViewModel(FavoriteListType.LinearPartBases, ImageResources.EM_CPBASE_16);

            ContentViewModel = _langteileSockelleistenPropertyGrid;
        }
        #endregion

        #region Overrides
        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.LinealPartBases);
        }

        public override StatusFlags GetStatus()
        {
            var status = StatusFlags.NONE;

            if (_langteileSockelleistenPropertyGrid != null)
            {
                status = _langteileSockelleistenPropertyGrid.GetStatus();
            }

            return status;
        }

        /// <summary>
        /// The grid's Name is compared with the SaveAsName of ContentViewModel, which is that same
        /// grid. Any exception is logged and false is returned.
        /// </summary>
        protected override bool IsNameChanged()
        {
            var isNameChanged = false;
            try
            {
                if (_langteileSockelleistenPropertyGrid != null)
                {
                    // name not the same as name which will be saved
                    isNameChanged = !_langteileSockelleistenPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
                }
            }
            catch (System.Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.imos, ex, "Error in IsNameChanged()!");
            }
            return isNameChanged;
        }

        /// <summary>
        /// ORs the base change flag with the grid's DataChanged without short-circuiting. Example:
        /// base true, grid true gives true. The grid is used without a null check.
        /// </summary>
        protected override bool GetDataChanged()
        {
            var dataChanged = base.GetDataChanged();

            return dataChanged | _langteileSockelleistenPropertyGrid.DataChanged;
        }

        /// <summary>
        /// True is returned whether or not SaveData ran, replacing the base's false.
        /// </summary>
        public override bool Save()
        {
            var result = true;

            _langteileSockelleistenPropertyGrid?.SaveData();
            return result;
        }

        public override bool Save_As(string newName)
        {
            var result = true;

            _langteileSockelleistenPropertyGrid?.SaveAs(newName);

            return result;
        }

        #endregion

        #region Delete
        /// <summary>
        /// Static, by-name deletion over the inherited connection; the result is always true.
        /// </summary>
        protected override bool DeleteItem(string itemName)
        {
            LangteileSockelleistenPropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }
        #endregion
    }
}
