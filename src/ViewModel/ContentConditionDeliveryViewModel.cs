/*
 * Edits delivery condition records through a ConditionPropertyGridViewModel created with Type 1;
 * the payment editor uses the same grid class with Type 0. The grid is held both in a typed field
 * and in the inherited ContentViewModel, and status, name-change checks, Save and Save_As forward
 * to it. Deletion goes through the grid instance rather than a static call, so it needs the grid
 * to exist. Deinitialize clears the grid after the base cleanup.
 */
using System;
using EnumShare;
using imos.Base;
using imos.Data.Model.Folder;
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel
{
    /// <summary>
    /// Editor of the delivery conditions (Condition); the grid shows the delivery image, with the folder table and favourite list of that kind.
    /// </summary>
    public class ContentConditionDeliveryViewModel : ContentBaseItemViewModel
    {
        private ConditionPropertyGridViewModel _conditionPropertyGridViewModel;

        public ContentConditionDeliveryViewModel()
        {
            IsVariablesHidden = true;
            // Type is set in the initializer, before the grid is stored or used.
            _conditionPropertyGridViewModel = new ConditionPropertyGridViewModel { Type = 1 };
            ContentViewModel = _conditionPropertyGridViewModel;
            FavouriteList = new FavouriteListViewModel(FavoriteListType.OrderSDeliveryTerms, ImageResources.EM_CONDITION_16);
            Type = SelectedObjItemType.CONDITION_DELIVERY;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.DeliveryConditions);
        }

        public override StatusFlags GetStatus()
        {
            return _conditionPropertyGridViewModel != null ? _conditionPropertyGridViewModel.GetStatus() : StatusFlags.NONE;
        }

        /// <summary>An error is logged and counts as unchanged.</summary>
        protected override bool IsNameChanged()
        {
            try
            {
                // The grid's Name is compared with SaveAsName from ContentViewModel, which the
                // constructor set to this same grid.
                return _conditionPropertyGridViewModel != null && !_conditionPropertyGridViewModel.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imos, ex, "Error in IsNameChanged()!");
                return false;
            }
        }

        public override bool Save()
        {
            if (_conditionPropertyGridViewModel != null)
                _conditionPropertyGridViewModel.SaveData();
            // True even when the grid is null and nothing was saved.
            return true;
        }

        public override bool Save_As(string newName)
        {
            if (_conditionPropertyGridViewModel != null)
                _conditionPropertyGridViewModel.SaveAs(newName);
            return true;
        }

        /// <summary>The grid deletes the record it shows, so the record is loaded first.</summary>
        protected override bool DeleteItem(string itemName)
        {
            if (_conditionPropertyGridViewModel == null)
                return false;
            _conditionPropertyGridViewModel.FillPropertyGrid(itemName);
            // The outcome of DeleteData is not checked; reaching this line means true.
            _conditionPropertyGridViewModel.DeleteData();
            return true;
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            // After this, DeleteItem returns false and Save returns true without saving.
            _conditionPropertyGridViewModel = null;
        }
    }
}
