/*
 * Backs the section-geometry page with one property grid, assigned both to the field and to the
 * base's ContentViewModel in the constructor. Every override goes through that grid: GetStatus
 * reads its flags, IsNameChanged compares its Name with its SaveAsName, and the save methods write
 * through it. Deinitialize disposes and clears the grid after the base cleanup, after which status
 * is NONE and saving does nothing but still reports true. Deletion is static and by name.
 */
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using EnumShare;
using imos.Data.Model.Folder;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel
{
    public class ContentQuerschnittsgeometrienViewModel : ContentBaseItemViewModel
    {
        #region Properties
        private QuerschnittsgeometrienPropertyGridViewModel _querschnittsgeometrienPropertyGrid;
        #endregion

        #region Constructor
        public ContentQuerschnittsgeometrienViewModel()
        {
            HelpID = "581";

            _querschnittsgeometrienPropertyGrid = new QuerschnittsgeometrienPropertyGridViewModel();
            // The grid is shared with the base through ContentViewModel, so what the page edits is
            // what SaveData writes.
            ContentViewModel = _querschnittsgeometrienPropertyGrid;

            // Variables are hidden for this page, and no variable list is built.
            IsVariablesHidden = true;
            Type = SelectedObjItemType.LinealQuerschnittsgeometrie;

            FavouriteList = new FavouriteListViewModel(FavoriteListType.LinealSectiongeometries, ImageResources.EM_SECTIONGEOMETRY_16);
        }
        #endregion

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.ReviewLinealSectionGeometry3D);
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();

            // The null check plus clearing the field keeps a repeated Deinitialize from disposing
            // the same grid twice.
            if (_querschnittsgeometrienPropertyGrid != null)
            {
                _querschnittsgeometrienPropertyGrid.Dispose();
                _querschnittsgeometrienPropertyGrid = null;
            }
        }

        public override StatusFlags GetStatus()
        {
            var status = StatusFlags.NONE;

            if (_querschnittsgeometrienPropertyGrid != null)
            {
                status = _querschnittsgeometrienPropertyGrid.GetStatus();
            }
            return status;
        }

        /// <summary>
        /// If the grid is gone the answer is false. Example: Name "Q1" with SaveAsName "Q1" also
        /// gives false. Exceptions, such as from a null Name, are logged and give false.
        /// </summary>
        protected override bool IsNameChanged()
        {
            var isNameChanged = false;
            try
            {
                if (_querschnittsgeometrienPropertyGrid != null)
                {
                    // name not the same as name which will be saved
                    isNameChanged = !_querschnittsgeometrienPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
                }
            }
            catch (System.Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.imos, ex, "Error in IsNameChanged()!");
            }
            return isNameChanged;
        }

        /// <summary>
        /// True is returned in every case, including when SaveData was skipped because the grid is
        /// null.
        /// </summary>
        public override bool Save()
        {
            var result = true;

            _querschnittsgeometrienPropertyGrid?.SaveData();

            return result;
        }

        public override bool Save_As(string newName)
        {
            var result = true;

            _querschnittsgeometrienPropertyGrid?.SaveAs(newName);

            return result;
        }

        #region Delete
        /// <summary>
        /// Deletion needs only the inherited connection and the item name; true is returned every
        /// time.
        /// </summary>
        protected override bool DeleteItem(string itemName)
        {
            QuerschnittsgeometrienPropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }
        #endregion
    }
}
