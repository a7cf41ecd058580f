/*
 * Element-manager page for variables lists. One VariablesListPropertyViewModel is created in the
 * constructor, serves as the ContentViewModel, and receives the status, save, save-as and
 * name-change calls while the field is set. The tree is read from the variables-list folder table.
 * Deinitialize disposes and clears the model, after which those calls return NONE, true or false
 * without doing any work.
 */
using System;
using imos.Base;
using static imos.Data.Model.Folder.Folder;
using WPFFramework.ViewModel.FolderTree.Constraints;
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.PropertyGridViewModel;

namespace ElementManagerControl.ViewModel
{
    public class ContentVariablesListViewModel : ContentBaseItemViewModel
    {
        private VariablesListPropertyViewModel _vm;

        public ContentVariablesListViewModel()
        {
            _vm = new VariablesListPropertyViewModel();
            ContentViewModel = _vm;
            Type = EnumShare.SelectedObjItemType.VARIABLESLIST;
        }

        #region override functions
        
        protected override void Deinitialize()
        {
            base.Deinitialize();
            if (_vm != null)
            {
                _vm.Dispose();
                _vm = null;
            }

        }

        public override StatusFlags GetStatus() 
        {
            var returnValue = StatusFlags.NONE;
            if (_vm != null)
                returnValue = _vm.GetStatus();
            return returnValue;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(FolderTable.FOLDERITEM_VARIABLESLIST);
        }

        #endregion
        protected override bool IsNameChanged()
        {
            var returnResult = false;
            try
            {
                // A null Name throws; the exception is logged and false is returned.
                if(_vm!=null)
                    returnResult = !_vm.Name.Equals((ContentViewModel.SaveAsName));
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE._11171, ex, "Error in IsNameChanged()!");
            }
            return returnResult;
        }

        public override bool Save()
        {
            var returnresult = true;
            if (_vm != null)
                _vm.SaveData();
            return returnresult;
        }

        public override bool Save_As(string newName)
        {
            var returnresult = true;
            if (_vm != null) _vm.SaveAs(newName);
            return returnresult;
        }
        
        protected override bool DeleteItem(string itemName)
        {
            // itemName is not used: the model's DeleteData deletes with just the connection, and
            // true is returned in every case, including when the model is null.
            if (_vm != null) _vm.DeleteData(_sqlConnect);
            return true;
        }
    }
}
