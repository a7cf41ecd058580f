/*
 * Serves as the content item for materials. The constructor builds a material property grid and a
 * material-typed variable list, a favourite list and the MATERIAL type, and makes the grid the
 * shown content. Status, rename detection, save and save-as are forwarded to the grid. Delete goes
 * through a static call on the grid type with the base class's _sqlConnect. Deinitialize disposes
 * the grid and clears the field, and from then on the forwarding methods quietly do nothing.
 */
using System;
using imos.Base;
using EnumShare;
using WPFFramework;
using WPFFramework.HelperClassen;
using imos.Data.Model.Folder;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.Content;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel
{
    public class ContentMaterialViewModel : ContentBaseItemViewModel
    {
        #region Attribute

        /// <summary>
        /// Owned by this item: Deinitialize disposes it and sets it to null, so every member that
        /// uses it checks for null first.
        /// </summary>
        private MaterialPropertyGridViewModel _materialPropertyGrid;

        #endregion Attribute

        #region Konstruktoren

        public ContentMaterialViewModel()
            : base()
        {
            HelpID = "512";

            _materialPropertyGrid = new MaterialPropertyGridViewModel();
            // Propertygrid
            ContentViewModel = _materialPropertyGrid;
            // The variable list and the folder items it belongs to are both typed as MATERIAL.
            ListVariable = new ListVariableViewModel(IMOSVARIABLELIST_TYPE.MATERIAL, FolderItemType.MATERIAL);
            // The favourite list is created with the COLORPRINCIPLES list type and the material
            // icon, as written.
            FavouriteList = new FavouriteListViewModel(EnumShare.FavoriteListType.COLORPRINCIPLES, ImageResources.EM_MATERIAL_16);
            Type = SelectedObjItemType.MATERIAL;
        }

        #endregion Konstruktoren

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.MATERIAL);
        }

        #region Methoden

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            // The base teardown runs first, and the grid is disposed afterwards.
            base.Deinitialize();

            if (_materialPropertyGrid != null)
            {
                _materialPropertyGrid.Dispose();
                // Clearing the field turns later GetStatus into NONE and Save or Save_As into a
                // plain true with no write.
                _materialPropertyGrid = null;
            }
        }

        public override StatusFlags GetStatus()
        {
            StatusFlags statusFlags = StatusFlags.NONE;
            if (_materialPropertyGrid != null)
            {
                statusFlags = _materialPropertyGrid.GetStatus();
            }
            return statusFlags;
        }

        protected override bool IsNameChanged()
        {
            bool retValue = false;
            try
            {
                if (_materialPropertyGrid != null)
                {
                    // Differs from SaveAsName means renamed. A null Name throws, and the catch
                    // logs it and leaves the result false.
                    retValue = !_materialPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
                }
            }
            catch (Exception exc)
            {
                imosLogging.Log(CoderE.GUI, exc, "Error in IsNameChanged()!");
            }
            return retValue;
        }

        public override bool Save()
        {
            bool retValue = true;
            if (_materialPropertyGrid != null)
            {
                // Plain Save uses SaveData, while Save_As below uses the grid's SaveAs with the
                // new name.
                _materialPropertyGrid.SaveData();
            }
            return retValue;
        }

        protected override bool DeleteItem(string itemName)
        {
            // A static call that needs no grid instance, so deleting still works after
            // Deinitialize. It always returns true, and the false argument is passed through
            // unchanged.
            MaterialPropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }

        public override bool Save_As(string newName)
        {
            bool retValue = true;
            if (_materialPropertyGrid != null)
            {
                _materialPropertyGrid.SaveAs(newName);
            }
            return retValue;
        }
        #endregion

    }
}
