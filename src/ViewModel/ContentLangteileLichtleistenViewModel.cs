/*
 * Backs the long-part light-valance page with a property grid and a variable list, deriving from
 * the long-part base. The constructor builds both and hands the grid to the base as
 * ContentViewModel, after which every override forwards to it. Change tracking ORs the base result
 * with the grid's own DataChanged flag. Save, Save_As and DeleteItem replace the base versions
 * that do nothing and return false.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using EnumShare;
using imos.Data.Model.Folder;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel
{
    public class ContentLangteileLichtleistenViewModel : ContentLangteileViewModel
    {
        #region Properties
        /// <summary>
        /// Set in the constructor and never cleared in this class, since no Deinitialize override
        /// is present.
        /// </summary>
        private LangteileLichtleistenPropertyGridViewModel _langteileLichtleistenPropertyGrid;
        #endregion

        #region Constructor
        public ContentLangteileLichtleistenViewModel()
        {
            HelpID = "6519";
            Type = SelectedObjItemType.Langteillichtleiste;

            _langteileLichtleistenPropertyGrid = new LangteileLichtleistenPropertyGridViewModel();
            // The variable list pairs its own list type with the folder item type for this part
            // kind, and is separate from the grid.
            ListVariable = new Content.ListVariableViewModel(IMOSVARIABLELIST_TYPE.CPLightscreenVariableList, FolderItemType.LinealPartLightrail);
            FavouriteList = new Content.FavouriteListViewModel(FavoriteListType.LinearPartLightscreens, ImageResources.EM_CPLIGHTVALANCE_16);

            ContentViewModel = _langteileLichtleistenPropertyGrid;
        }
        #endregion

        #region Overrides
        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.LinealPartLightscreens);
        }

        public override StatusFlags GetStatus()
        {
            var status = StatusFlags.NONE;

            if (_langteileLichtleistenPropertyGrid != null)
            {
                status = _langteileLichtleistenPropertyGrid.GetStatus();
            }

            return status;
        }

        /// <summary>
        /// Example: Name "L1" with SaveAsName "L1" gives false. If Name is null the call throws,
        /// the exception is logged and false is returned.
        /// </summary>
        protected override bool IsNameChanged()
        {
            var isNameChanged = false;
            try
            {
                if (_langteileLichtleistenPropertyGrid != null)
                {
                    // name not the same as name which will be saved
                    isNameChanged = !_langteileLichtleistenPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
                }
            }
            catch (System.Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.imos, ex, "Error in IsNameChanged()!");
            }
            return isNameChanged;
        }

        /// <summary>
        /// Uses a non-short-circuit |, so the grid's DataChanged is read even when the base already
        /// reports a change. Example: base false, grid false gives false.
        /// </summary>
        protected override bool GetDataChanged()
        {
            var dataChanged = base.GetDataChanged();

            return dataChanged | _langteileLichtleistenPropertyGrid.DataChanged;
        }

        public override bool Save()
        {
            var result = true;

            _langteileLichtleistenPropertyGrid?.SaveData();
            return result;
        }

        /// <summary>
        /// The grid's SaveAs receives the new name unchanged, and true is returned whether or not
        /// the grid exists.
        /// </summary>
        public override bool Save_As(string newName)
        {
            var result = true;

            _langteileLichtleistenPropertyGrid?.SaveAs(newName);

            return result;
        }

        #endregion

        #region Delete
        /// <summary>
        /// Deletes by item name through the static DeleteData with the inherited SQL connection,
        /// reporting true every time.
        /// </summary>
        protected override bool DeleteItem(string itemName)
        {
            LangteileLichtleistenPropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }
        #endregion
    }
}
