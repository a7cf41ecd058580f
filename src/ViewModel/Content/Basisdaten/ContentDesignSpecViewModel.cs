/*
 * Provides the content view model for design specifications, backed by one property grid view
 * model created in the constructor. Status, save, save-as and delete are passed to that grid, and
 * the folder tree comes from the design spec table via the base loader. Saving through the command
 * path first checks the grid's variable nesting. Deinitialization disposes the grid, after which
 * the overrides find no grid and do nothing.
 */
using System;
using ElementManagerControl.ViewModel.Content.Basisdaten.PropertyGridElements;
using imos.Data.Model.Folder;
using static imos.Data.Model.Folder.Folder;

namespace ElementManagerControl.ViewModel.Content.Basisdaten
{
    public class ContentDesignSpecViewModel : ContentBaseItemViewModel
    {
        private DesignSpecPropertyGridViewModel _designSpecPropertyGridVM;
        public ContentDesignSpecViewModel()
            : base()
        {
            HelpID = "20140";
            this.IsVariablesHidden = true;
            _designSpecPropertyGridVM = new DesignSpecPropertyGridViewModel();
            this.ContentViewModel = _designSpecPropertyGridVM;
            this.FavouriteList = new FavouriteListViewModel(EnumShare.FavoriteListType.FF_ARTIKEL_AUSPRAEGUNG, WPFFramework.HelperClassen.ImageResources.ARTICLECATEGORY_16);
            Type = EnumShare.SelectedObjItemType.OT_DesignSpec;
        }
        public override WPFFramework.ViewModel.FolderTree.Constraints.IFolderTreeViewModel LoadFolderTree()
        {
            return base.LoadAndGetFolderTree(FolderTable.DSPEC_TABLE);
        }
        protected override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// The grid is disposed after the base teardown and the field is cleared. After that,
        /// GetStatus returns NONE and Save and Save_As skip the grid.
        /// </summary>
        protected override void Deinitialize()
        {
            base.Deinitialize();
            if (_designSpecPropertyGridVM != null)
            {
                _designSpecPropertyGridVM.Dispose();
                _designSpecPropertyGridVM = null;
            }
        }
        /// <summary>
        /// Combines the grid's flags with NONE, so a missing grid reports NONE.
        /// </summary>
        public override StatusFlags GetStatus()
        {
            StatusFlags status = StatusFlags.NONE;
            if (_designSpecPropertyGridVM != null)
                status |= _designSpecPropertyGridVM.GetStatus();
            return status;
        }
        /// <summary>
        /// If the grid's Name is null, Equals throws; the exception is logged and the result stays
        /// false.
        /// </summary>
        protected override bool IsNameChanged()
        {
            bool result = false;
            try
            {
                if (_designSpecPropertyGridVM != null)
                    result = !_designSpecPropertyGridVM.Name.Equals(this.ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.FIRST_IMOS_MEMBER, ex, "Error in IsNameChanged()!");
            }
            return result;
        }
        public override bool Save()
        {
            bool result = true;
            if (_designSpecPropertyGridVM != null)
                _designSpecPropertyGridVM.SaveData();
            return result;
        }

        /// <summary>
        /// The base save runs only when the grid exists and ValidateVariableNesting returns true.
        /// Otherwise false is returned and nothing is saved.
        /// </summary>
        protected override bool SaveCommand(bool usePreviouslySelectedItemForComparisonWithLastLogItem = false, string defaultDataChangeLogText = null)
        {
            bool result = false;
            if (_designSpecPropertyGridVM != null) 
                if(_designSpecPropertyGridVM.ValidateVariableNesting() == true)
                    result = base.SaveCommand(usePreviouslySelectedItemForComparisonWithLastLogItem, defaultDataChangeLogText);
            return result;
        }
        /// <summary>
        /// Returns true whether or not the grid exists.
        /// </summary>
        public override bool Save_As(string newName)
        {
            bool result = true;
            if (_designSpecPropertyGridVM != null)
                _designSpecPropertyGridVM.SaveAs(newName);
            return result;
        }
        /// <summary>
        /// Deletes by name through the grid type's static method and returns true in every case.
        /// </summary>
        protected override bool DeleteItem(string itemName)
        {
            DesignSpecPropertyGridViewModel.DeleteData(_sqlConnect, itemName);
            return true;
        }
    }
}
