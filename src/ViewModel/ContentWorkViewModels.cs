/*
 * Holds the page view models for work groups and for manufacturing principles, each backed by one
 * property grid that is both its field and the base's ContentViewModel. Status, the name check and
 * both save methods forward to that grid, and deletion uses the grid type's static DeleteData over
 * the inherited SQL connection. The work-group page adds two checks before saving: its error state
 * comes from the grid, and a save request is refused with a warning box while the grid has no
 * workflow steps. Neither class overrides Deinitialize, so their grids are not released here.
 */
using System;
using System.Windows;
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using EnumShare;
using imos.Data.Model.Folder;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel
{
    #region Workgroups
    /// <summary>
    /// Work-group page: besides forwarding to its grid, it overrides GetIsError and SaveCommand so
    /// that a group without workflow steps cannot be saved.
    /// </summary>
    public class ContentBearbeitungsgruppenViewModel : ContentBaseItemViewModel
    {
        #region Properties
        private BearbeitungsgruppenPropertyGridViewModel _bearbeitungsgruppenPropertyGrid;
        #endregion

        #region Constructor
        public ContentBearbeitungsgruppenViewModel()
        {
            HelpID = "639";

            _bearbeitungsgruppenPropertyGrid = new BearbeitungsgruppenPropertyGridViewModel();
            ContentViewModel = _bearbeitungsgruppenPropertyGrid;

            // Variables are hidden and no variable list is created; FavouriteList and Type follow
            // below.
            IsVariablesHidden = true;

            FavouriteList = new FavouriteListViewModel(FavoriteListType.WorkGroups, ImageResources.EM_WORKGROUPS_16);
            Type = SelectedObjItemType.Bearbeitungsgruppe;
        }
        #endregion

        #region Overrides
        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.WorkProcessGroups);
        }

        public override StatusFlags GetStatus()
        {
            var status = StatusFlags.NONE;

            if (_bearbeitungsgruppenPropertyGrid != null)
            {
                status = _bearbeitungsgruppenPropertyGrid.GetStatus();
            }

            return status;
        }

        /// <summary>
        /// The grid's Name is compared with its own SaveAsName through ContentViewModel. Any
        /// exception is logged and false is returned. Example: "G" against "G2" gives true.
        /// </summary>
        protected override bool IsNameChanged()
        {
            var isNameChanged = false;
            try
            {
                if (_bearbeitungsgruppenPropertyGrid != null)
                {
                    // name not the same as name which will be saved
                    isNameChanged = !_bearbeitungsgruppenPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
                }

            }
            catch (Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.imos, ex, "Error in IsNameChanged()!");
            }
            return isNameChanged;
        }

        /// <summary>
        /// The error flag is read directly from the grid, with no null check.
        /// </summary>
        protected override bool GetIsError()
        {
            return _bearbeitungsgruppenPropertyGrid.IsError;
        }

        public override bool Save()
        {
            var result = true;

            _bearbeitungsgruppenPropertyGrid?.SaveData();

            return result;
        }

        /// <summary>
        /// Returns false without saving when the grid exists but has no workflow steps, after
        /// showing a warning. Otherwise the base save command decides the result. A null grid
        /// passes the check and goes to the base.
        /// </summary>
        protected override bool SaveCommand(bool usePreviouslySelectedItemForComparisonWithLastLogItem = false, string defaultDataChangeLogText = null)
        {
            var result = false;
            // The caption is looked up by text number, with German text passed alongside; it is
            // used only for the warning box.
            var caption = Translate(5742, "Speichern");
            if (_bearbeitungsgruppenPropertyGrid != null && !_bearbeitungsgruppenPropertyGrid.HasWorkflowSteps)
            {
                // The translated message is built with \n and then converted, so each \n becomes
                // Environment.NewLine; the two sentences appear on separate lines in the box.
                var msg = Translate(26027,
					"Die Bearbeitungsgruppe kann aufgrund fehlender Bearbeitungen nicht gespeichert werden.\n" + "Bitte fügen Sie Bearbeitungen hinzu.").Replace("\n",
                    Environment.NewLine);
                // Only an OK button is offered, and result stays false, so the caller sees the
                // save as not done.
                new MessageBoxHelper(caption, msg, MessageBoxImage.Warning).ShowOKBox();
            }
            else
            {
                // Only the change-log text is passed on by name; the first flag is left at the
                // base method's default.
                result = base.SaveCommand(defaultDataChangeLogText: defaultDataChangeLogText);
            }
            return result;
        }

        /// <summary>
        /// Deletes the work group by name through the static DeleteData and always reports true.
        /// </summary>
        protected override bool DeleteItem(string itemName)
        {
            BearbeitungsgruppenPropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }

        /// <summary>
        /// The new name is passed to the grid's SaveAs; true is returned even if the grid is null.
        /// </summary>
        public override bool Save_As(string newName)
        {
            var result = true;

            _bearbeitungsgruppenPropertyGrid?.SaveAs(newName);

            return result;
        }
        #endregion
    }
    #endregion

    #region ProcessingPrinciples
    /// <summary>
    /// Manufacturing-principle page: forwards status, name check and saving to its property grid,
    /// and deletes by name through the grid type's static method.
    /// </summary>
    public class ContentFertigungsprinzipienViewModel : ContentBaseItemViewModel
    {
        #region Properties
        private FertigungsprinzipienPropertyGridViewModel _fertigungsprinzipienPropertyGrid;
        #endregion

        #region Constructor
        public ContentFertigungsprinzipienViewModel()
        {
            HelpID = "6048";

            IsVariablesHidden = true;

            FavouriteList = new FavouriteListViewModel(FavoriteListType.ManufacturingInformation, ImageResources.EM_MANUFACTORINGINFORMATION_16);

            // The grid is created after the favourites list here; it is the same instance the base
            // sees as ContentViewModel.
            _fertigungsprinzipienPropertyGrid = new FertigungsprinzipienPropertyGridViewModel();
            ContentViewModel = _fertigungsprinzipienPropertyGrid;
            Type = SelectedObjItemType.Fertigungsprinzip;
        }
        #endregion

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.ManufacturingInformations);
        }

        public override StatusFlags GetStatus()
        {
            var status = StatusFlags.NONE;

            if (_fertigungsprinzipienPropertyGrid != null)
            {
                status = _fertigungsprinzipienPropertyGrid.GetStatus();
            }

            return status;
        }

        /// <summary>
        /// Example: Name "F" with SaveAsName "F" gives false. A null Name throws inside the try,
        /// the error is logged, and false comes back.
        /// </summary>
        protected override bool IsNameChanged()
        {
            var isNameChanged = false;
            try
            {
                if (_fertigungsprinzipienPropertyGrid != null)
                {
                    // name not the same as name which will be saved
                    isNameChanged = !_fertigungsprinzipienPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
                }

            }
            catch (Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.imos, ex, "Error in IsNameChanged()!");
            }
            return isNameChanged;
        }

        #region Save

        /// <summary>
        /// SaveData runs only when the grid exists, and true is returned in both cases.
        /// </summary>
        public override bool Save()
        {
            var result = true;

            _fertigungsprinzipienPropertyGrid?.SaveData();
            return result;
        }

        public override bool Save_As(string newName)
        {
            var result = true;

            _fertigungsprinzipienPropertyGrid?.SaveAs(newName);

            return result;
        }

        /// <summary>
        /// Deletion needs only the inherited connection and the item name; the answer is true in
        /// every case.
        /// </summary>
        protected override bool DeleteItem(string itemName)
        {
            FertigungsprinzipienPropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);

            return true;
        }
        #endregion
    }
    #endregion
}
