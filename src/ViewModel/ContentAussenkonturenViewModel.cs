/*
 * Backs the outside-contour page with one property grid. The constructor creates the grid and also
 * hands it to the base as ContentViewModel, and every override then forwards to that grid.
 * Deletion goes through the grid type's static DeleteData with the inherited SQL connection, so it
 * needs no grid instance. Once Deinitialize clears the field, status is NONE, the name counts as
 * unchanged and both saves do nothing yet still return true.
 */
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using EnumShare;
using imos.Data.Model.Folder;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel
{
    public class ContentAussenkonturenViewModel : ContentBaseItemViewModel
    {
        #region Properties
        private AussenkonturenPropertyGridViewModel _aussenkonturenPropertyGrid;
        #endregion

        #region Constructor
        public ContentAussenkonturenViewModel()
        {
            HelpID = "578";

            _aussenkonturenPropertyGrid = new AussenkonturenPropertyGridViewModel();
            // The same instance now sits in the field and in ContentViewModel, so IsNameChanged
            // compares the grid's Name with its own SaveAsName.
            ContentViewModel = _aussenkonturenPropertyGrid;

            IsVariablesHidden = true;
            Type = SelectedObjItemType.Lineal3DAussenkontur;

            FavouriteList = new FavouriteListViewModel(FavoriteListType.LinealOutsideContours, ImageResources.EM_OUTSIDECONTOUR_16);
        }
        #endregion

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.ReviewLinealOutsideContour3D);
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();

            // The grid is released only after the base cleanup, and the field is cleared so that
            // later calls take their null branches instead of using a disposed grid.
            if (_aussenkonturenPropertyGrid != null)
            {
                _aussenkonturenPropertyGrid.Dispose();
                _aussenkonturenPropertyGrid = null;
            }
        }

        public override StatusFlags GetStatus()
        {
            var status = StatusFlags.NONE;

            if (_aussenkonturenPropertyGrid != null)
            {
                status = _aussenkonturenPropertyGrid.GetStatus();
            }
            return status;
        }

        /// <summary>
        /// Any exception, such as a null Name, is logged and the answer stays false. Example: Name
        /// "A" with SaveAsName "B" gives true.
        /// </summary>
        protected override bool IsNameChanged()
        {
            var isNameChanged = false;
            try
            {
                if (_aussenkonturenPropertyGrid != null)
                {
                    // name not the same as name which will be saved
                    isNameChanged = !_aussenkonturenPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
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

            _aussenkonturenPropertyGrid?.SaveData();

            return result;
        }

        public override bool Save_As(string newName)
        {
            var result = true;

            _aussenkonturenPropertyGrid?.SaveAs(newName);

            return result;
        }

        #region Delete
        /// <summary>
        /// The item is deleted by name through a static call, so this works even after the grid is
        /// released, and it reports true in every case.
        /// </summary>
        protected override bool DeleteItem(string itemName)
        {
            AussenkonturenPropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }
        #endregion
    }
}
