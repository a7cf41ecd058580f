/*
 * Backs the long-part top-valance page with one property grid plus a variable list, built on the
 * long-part base. The constructor creates the grid and makes it the base's ContentViewModel, and
 * status, name check, change tracking and saving forward to it. The save and delete overrides
 * replace the base defaults that return false. With no Deinitialize override present, the grid
 * field is never cleared here.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using EnumShare;
using imos.Data.Model.Folder;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel
{
    public class ContentLangteileKranzleistenViewModel : ContentLangteileViewModel
    {
        #region Properties
        /// <summary>
        /// Created once in the constructor and never reassigned in this class.
        /// </summary>
        private LangteileKranzleistenPropertyGridViewModel _langteileKranzleistenPropertyGrid;
        #endregion

        #region Constructor
        public ContentLangteileKranzleistenViewModel()
        {
            HelpID = "6520";
            Type = SelectedObjItemType.Langteilkranzleiste;

            _langteileKranzleistenPropertyGrid = new LangteileKranzleistenPropertyGridViewModel();
            // Variables stay visible for this page, so a variable list is set up here, unlike the
            // geometry pages that hide variables.
            ListVariable = new Content.ListVariableViewModel(IMOSVARIABLELIST_TYPE.CPTopvalanceVariableList, FolderItemType.LinealPartCornice);
            FavouriteList = new Content.FavouriteListViewModel(FavoriteListType.LinearPartTopvalances, ImageResources.EM_CPTOPVALANCE_16);

            ContentViewModel = _langteileKranzleistenPropertyGrid;
        }
        #endregion

        #region Overrides
        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.LinealPartTopvalances);
        }

        public override StatusFlags GetStatus()
        {
            var status = StatusFlags.NONE;

            if (_langteileKranzleistenPropertyGrid != null)
            {
                status = _langteileKranzleistenPropertyGrid.GetStatus();
            }

            return status;
        }

        /// <summary>
        /// Compares the grid's Name with the SaveAsName of the same grid via ContentViewModel. A
        /// thrown exception is logged and the result stays false.
        /// </summary>
        protected override bool IsNameChanged()
        {
            var isNameChanged = false;
            try
            {
                if (_langteileKranzleistenPropertyGrid != null)
                {
                    // name not the same as name which will be saved
                    isNameChanged = !_langteileKranzleistenPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
                }
            }
            catch (System.Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.imos, ex, "Error in IsNameChanged()!");
            }
            return isNameChanged;
        }

        /// <summary>
        /// Both operands of | are evaluated; the result is true when either the base or the grid
        /// reports a change. Example: base true, grid false gives true.
        /// </summary>
        protected override bool GetDataChanged()
        {
            var dataChanged = base.GetDataChanged();

            return dataChanged | _langteileKranzleistenPropertyGrid.DataChanged;
        }

        /// <summary>
        /// Reports true in every case instead of the base's false; SaveData is skipped only if the
        /// grid is null.
        /// </summary>
        public override bool Save()
        {
            var result = true;

            _langteileKranzleistenPropertyGrid?.SaveData();
            return result;
        }

        public override bool Save_As(string newName)
        {
            var result = true;

            _langteileKranzleistenPropertyGrid?.SaveAs(newName);

            return result;
        }

        #endregion

        #region Delete
        /// <summary>
        /// Deletion is static and by name over the inherited connection; the answer is always true.
        /// </summary>
        protected override bool DeleteItem(string itemName)
        {
            LangteileKranzleistenPropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }
        #endregion
    }
}
