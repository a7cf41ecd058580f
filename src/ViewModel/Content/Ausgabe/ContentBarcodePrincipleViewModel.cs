/*
 * Edit screen for barcode principles that owns one BarcodePrincipleGridViewModel, installs it as
 * the content view model, and passes status, rename check, save, save-as and delete to it. The
 * folder tree is read from the barcode folder table, and favourites are kept under the
 * barcode-principle list type.
 */
using ElementManagerControl.ViewModel.Content.Ausgabe.PropertyGridElements;
using WPFFramework.ViewModel.FolderTree.Constraints;
using WPFFramework.HelperClassen;
using System;
using imos.Base;
using EnumShare;
using imos.Data.Model.Folder;

namespace ElementManagerControl.ViewModel.Content.Ausgabe
{
    public class ContentBarcodePrincipleViewModel : ContentBaseItemViewModel
    {
        private BarcodePrincipleGridViewModel _barcodePropertyGrid;

        public ContentBarcodePrincipleViewModel()
        {
            // Favourites stay visible while the variables panel is hidden for this item type.
            IsFavoritesHidden = false;
            IsVariablesHidden = true;
            HelpID = "1034";
            _barcodePropertyGrid = new BarcodePrincipleGridViewModel();
            // The grid is both the private field and ContentViewModel, so calls through either one
            // reach the same object.
            ContentViewModel = _barcodePropertyGrid;
            Type = SelectedObjItemType.BarcodePrinciple;            
            FavouriteList = new FavouriteListViewModel(FavoriteListType.Ausg_BarcodePrinciple, ImageResources.EM_BARCODE_16);
        }
       
        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.Barcodes);
        }

        public override StatusFlags GetStatus()
        {
            StatusFlags status = StatusFlags.NONE;

            if (_barcodePropertyGrid != null)
            {
                status = _barcodePropertyGrid.GetStatus();
            }

            return status;
        }

        /// <summary>
        /// Compares the grid's loaded name with the save-as name held on the same grid; any
        /// exception is logged and reported as unchanged.
        /// </summary>
        protected override bool IsNameChanged()
        {
            bool b = false;
            try
            {
                if (_barcodePropertyGrid != null)
                {
                    b = !_barcodePropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE._6000_InternalError, ex, $"Error in IsNameChanged()!");
            }
            return b;
        }

        /// <summary>
        /// Reports the grid's result: false when the principle or its layouts could not be written.
        /// </summary>
        public override bool Save()
        {
            bool success = true;

            if (_barcodePropertyGrid != null)
            {
                success = _barcodePropertyGrid.SaveData();
            }
            return success;
        }

        public override bool Save_As(string newName)
        {
            bool success = true;

            if (_barcodePropertyGrid != null)
            {
                success = _barcodePropertyGrid.SaveAs(newName);
            }
            return success;
        }

        /// <summary>
        /// Deletion goes to the principle currently loaded in the grid; the method reports true in
        /// every case.
        /// </summary>
        protected override bool DeleteItem(string itemName)
        {
            if (_barcodePropertyGrid != null)
            {
                _barcodePropertyGrid.DeleteData();
            }
            return true;
        }
    }
}
