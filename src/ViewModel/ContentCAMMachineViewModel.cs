/*
 * Wraps a CAM machine property grid in the content item contract. The constructor creates the
 * grid, makes it the item's ContentViewModel, sets the variables-hidden and favorites-hidden flags
 * and the CAMMaschine type. Status, rename detection, save, save-as and delete are all forwarded
 * to that grid, and each does nothing when the field is null.
 */
using System;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using EnumShare;
using imos.Base;
using imos.Data.Model.Folder;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel
{
    public class ContentCAMMachineViewModel : ContentBaseItemViewModel
    {
        /// <summary>
        /// Same object as ContentViewModel, kept under its concrete type so the overrides can call
        /// grid-specific members such as SaveAs and Delete.
        /// </summary>
        private CAMMachinePropertyGridViewModel _camMachinePropertyGrid;

        public ContentCAMMachineViewModel()
        {
            HelpID = "1017";
            IsVariablesHidden = true;
            IsFavoritesHidden = true;

            _camMachinePropertyGrid = new CAMMachinePropertyGridViewModel();
            ContentViewModel = _camMachinePropertyGrid;

            // TreeView Title
            TreeViewTitle = Translate(17501, "Maschinen");

            Type = SelectedObjItemType.CAMMaschine;
        }

        public override IFolderTreeViewModel LoadFolderTree()
        {
            // The tree for this item is read from the MASCHINE folder table.
            return LoadAndGetFolderTree(Folder.FolderTable.MASCHINE);
        }

        public override StatusFlags GetStatus()
        {
            // Stays NONE when there is no grid, so callers see no status flags rather than an
            // exception.
            StatusFlags statusFlags = StatusFlags.NONE;
            if (_camMachinePropertyGrid != null)
            {
                statusFlags = _camMachinePropertyGrid.GetStatus();
            }
            return statusFlags;
        }

        protected override bool IsNameChanged()
        {
            bool retValue = false;
            try
            {
                if (_camMachinePropertyGrid != null)
                {
                    // True when the grid's current name differs from SaveAsName. A null Name
                    // throws here; the exception is logged and the method returns false.
                    retValue = !_camMachinePropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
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
            // Returns true whether or not a grid exists; nothing from the grid's Save is
            // inspected.
            bool retValue = true;
            if (_camMachinePropertyGrid != null)
            {
                _camMachinePropertyGrid.Save();
            }
            return retValue;
        }

        public override bool Save_As(string newName)
        {
            bool retValue = true;
            if (_camMachinePropertyGrid != null)
            {
                _camMachinePropertyGrid.SaveAs(newName);
            }
            return retValue;
        }

        protected override bool DeleteItem(string itemName)
        {
            bool retValue = false;
            if (_camMachinePropertyGrid != null)
            {
                _camMachinePropertyGrid.Delete(itemName);
                // Only reports whether a grid was there to call, not whether the delete itself
                // succeeded.
                retValue = true;
            }
            return retValue;
        }
    }
}
