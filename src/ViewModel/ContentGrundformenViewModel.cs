/*
 * Backs the outline-geometry page with a single property grid that is both the field used here and
 * the base's ContentViewModel. Status, the name check and both save paths forward to that grid,
 * and each guards against the null left by Deinitialize. Deletion uses the grid type's static
 * DeleteData with the inherited SQL connection. Save and Save_As return true whether or not the
 * grid still exists.
 */
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using EnumShare;
using imos.Data.Model.Folder;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel
{
    public class ContentGrundformenViewModel : ContentBaseItemViewModel
    {
        #region Properties
        private GrundformenPropertyGridViewModel _grundformenPropertyGrid;
        #endregion

        #region Constructor
        public ContentGrundformenViewModel()
        {
            HelpID = "582";

            _grundformenPropertyGrid = new GrundformenPropertyGridViewModel();
            // Sharing one instance means edits shown through ContentViewModel are the same data
            // that SaveData and SaveAs write.
            ContentViewModel = _grundformenPropertyGrid;

            IsVariablesHidden = true;
            Type = SelectedObjItemType.Linealgrundform;

            FavouriteList = new FavouriteListViewModel(FavoriteListType.LinealOutlinegeometries, ImageResources.EM_OUTLINEGEOMETRY_16);
        }
        #endregion

        #region Overrides

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.ReviewLinealOutlineGeometry3D);
        }

        /// <summary>
        /// The base is deinitialized first; then the grid is disposed and the field nulled, which
        /// turns GetStatus into NONE and the save methods into no-ops.
        /// </summary>
        protected override void Deinitialize()
        {
            base.Deinitialize();

            if (_grundformenPropertyGrid != null)
            {
                _grundformenPropertyGrid.Dispose();
                _grundformenPropertyGrid = null;
            }
        }

        public override StatusFlags GetStatus()
        {
            var status = StatusFlags.NONE;

            if (_grundformenPropertyGrid != null)
            {
                status = _grundformenPropertyGrid.GetStatus();
            }
            return status;
        }

        /// <summary>
        /// Example: Name "Frame" against SaveAsName "Frame" gives false, while "Frame2" gives true.
        /// A null Name throws, is logged, and leaves false.
        /// </summary>
        protected override bool IsNameChanged()
        {
            var isNameChanged = false;
            try
            {
                if (_grundformenPropertyGrid != null)
                {
                    // name not the same as name which will be saved
                    isNameChanged = !_grundformenPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
                }
            }
            catch (System.Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.imos, ex, "Error in IsNameChanged()!");
            }
            return isNameChanged;
        }

        public override bool Save()
        {
            var result = true;

            _grundformenPropertyGrid?.SaveData();

            return result;
        }

        public override bool Save_As(string newName)
        {
            var result = true;

            _grundformenPropertyGrid?.SaveAs(newName);

            return result;
        }
        #endregion

        #region Delete
        /// <summary>
        /// No grid instance is needed for deleting, only the connection and the name; true is
        /// returned regardless of what DeleteData did.
        /// </summary>
        protected override bool DeleteItem(string itemName)
        {
            GrundformenPropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }
        #endregion
    }
}
