/*
 * Edit screen for batch outputs that creates a BatchOutputGridViewModel, makes it the content view
 * model, and routes status, rename check, saving and saving-as through it. The folder tree comes
 * from the batch-output folder table.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using EnumShare;
using ElementManagerControl.ViewModel.Content.Ausgabe.PropertyGridElements;
using imos.Data.Model.Folder;
using imos.MVVMHelper;
using imos.Base;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel.Content.Ausgabe
{
    public class ContentBatchOutputViewModel : ContentBaseItemViewModel
    {
        private BatchOutputGridViewModel _batchOutputPropertyGrid;

        public ContentBatchOutputViewModel()
        {
            // Favourites and variables panels are both hidden here, though a favourite list is
            // still created below.
            IsFavoritesHidden = true;
            IsVariablesHidden = true;
            HelpID = "1023";
            _batchOutputPropertyGrid = new BatchOutputGridViewModel();
            ContentViewModel = _batchOutputPropertyGrid;
            Type = SelectedObjItemType.Batchausgabe;            
            FavouriteList = new FavouriteListViewModel(FavoriteListType.Ausg_Batch, ImageResources.EM_AUSGABEN_16);
        }
       
        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.Batchausgaben);
        }

        public override StatusFlags GetStatus()
        {
            StatusFlags status = StatusFlags.NONE;

            if (_batchOutputPropertyGrid != null)
            {
                status = _batchOutputPropertyGrid.GetStatus();
            }

            return status;
        }

        /// <summary>
        /// True when the grid's name differs from its save-as name; a thrown exception is logged
        /// and yields false.
        /// </summary>
        protected override bool IsNameChanged()
        {
            bool b = false;
            try
            {
                if (_batchOutputPropertyGrid != null)
                {
                    b = !_batchOutputPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE._6000_InternalError, ex, $"Error in IsNameChanged()!");
            }
            return b;
        }

        public override bool Save()
        {
            bool success = true;

            if (_batchOutputPropertyGrid != null)
            {
                _batchOutputPropertyGrid.SaveData();
            }
            return success;
        }

        public override bool Save_As(string newName)
        {
            bool success = true;

            if (_batchOutputPropertyGrid != null)
            {
                _batchOutputPropertyGrid.SaveAs(newName);
            }
            return success;
        }

        /// <summary>
        /// Uses the static delete with the shared connection and the item name from the tree, so no
        /// record needs to be loaded in the grid first; temporary is passed as false.
        /// </summary>
        protected override bool DeleteItem(string itemName)
        {
            BatchOutputGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }
    }
}
