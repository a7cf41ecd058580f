/*
 * Backs the profile-geometry page with a single property grid that is both the field used here and
 * the base's ContentViewModel. Status, the name check and both save methods forward to the grid
 * and take their defaults once Deinitialize has disposed and cleared it. Deletion needs no grid
 * instance: the grid type's static DeleteData works from the inherited SQL connection and the item
 * name. The save methods report true in every case.
 */
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using EnumShare;
using imos.Data.Model.Folder;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel
{
    public class ContentProfilgeometrienViewModel : ContentBaseItemViewModel
    {
        #region Properties
        private ProfilgeometrienPropertyGridViewModel _profilgeometrienPropertyGrid;
        #endregion

        #region Constructor
        public ContentProfilgeometrienViewModel()
        {
            HelpID = "579";

            _profilgeometrienPropertyGrid = new ProfilgeometrienPropertyGridViewModel();
            // One shared instance means the name check compares the grid's Name with its own
            // SaveAsName.
            ContentViewModel = _profilgeometrienPropertyGrid;

            // Variables are hidden, and no variable list is created for this page.
            IsVariablesHidden = true;
            Type = SelectedObjItemType.LinealProfilgeometrie;

            FavouriteList = new FavouriteListViewModel(FavoriteListType.LinealProfilegeometries, ImageResources.EM_PROFILEGEOMETRY_16);
        }
        #endregion

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.ReviewLinealProfileGeometry3D);
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();

            // Runs after base cleanup; nulling the field makes later status calls return NONE and
            // save calls skip their work.
            if (_profilgeometrienPropertyGrid != null)
            {
                _profilgeometrienPropertyGrid.Dispose();
                _profilgeometrienPropertyGrid = null;
            }
        }

        public override StatusFlags GetStatus()
        {
            var status = StatusFlags.NONE;

            if (_profilgeometrienPropertyGrid != null)
            {
                status = _profilgeometrienPropertyGrid.GetStatus();
            }
            return status;
        }

        /// <summary>
        /// Example: Name "P" against SaveAsName "P_copy" gives true. A null Name throws inside the
        /// try, is logged, and yields false.
        /// </summary>
        protected override bool IsNameChanged()
        {
            var isNameChanged = false;
            try
            {
                if (_profilgeometrienPropertyGrid != null)
                {
                    // name not the same as name which will be saved
                    isNameChanged = !_profilgeometrienPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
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

            _profilgeometrienPropertyGrid?.SaveData();

            return result;
        }

        /// <summary>
        /// The new name goes to the grid's SaveAs unchanged; true comes back even when the grid was
        /// already released.
        /// </summary>
        public override bool Save_As(string newName)
        {
            var result = true;

            _profilgeometrienPropertyGrid?.SaveAs(newName);

            return result;
        }

        #region Delete
        /// <summary>
        /// Deletes by name through the static call and answers true regardless of outcome.
        /// </summary>
        protected override bool DeleteItem(string itemName)
        {
            ProfilgeometrienPropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }
        #endregion
    }
}
