using EnumShare;
using imos.Base;
using ElementManagerControl.ViewModel.Content.Konstruktionsprinzipien.PropertyGridElements;
using imos.Data.Model.Folder;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel.Content.Konstruktionsprinzipien
{
    public class ContentEinzelteileSchubkaestenViewModel : ContentBaseItemViewModel
    {
        #region Properties
        private EinzelteileSchubkaestenPropertyGridViewModel _einzelteileSchubkaestenPropertyGrid = null;
        #endregion // Properties

        #region Constructors
        public ContentEinzelteileSchubkaestenViewModel()
            : base()
        {
            // Help topic used when the help is opened from this view.
            HelpID = "20125";
            _einzelteileSchubkaestenPropertyGrid = new EinzelteileSchubkaestenPropertyGridViewModel();
            ContentViewModel = _einzelteileSchubkaestenPropertyGrid;
            // Variable list and favourites are typed to drawer parts so they show only matching
            // entries.
            ListVariable = new ListVariableViewModel(IMOSVARIABLELIST_TYPE.EINZELTEILESCHUBKASTEN, FolderItemType.ARTICLE_TEMPLATE);
            FavouriteList = new FavouriteListViewModel(FavoriteListType.EINZELTEILESCHUBKAESTEN, ImageResources.EM_DRAWER_16);
            Type = SelectedObjItemType.EINZELTEILE_SCHUBKASTEN;
        }
        #endregion // Constructors

        #region ContentBaseItemViewModel Methods
        /// <summary>
        /// Loads the folder tree for drawer elements.
        /// </summary>
        /// <returns>Loaded folder tree.</returns>
        public override IFolderTreeViewModel LoadFolderTree()
        {
            // The folder tree is read from the drawer element table.
            return LoadAndGetFolderTree (Folder.FolderTable.DRAWER_ELEMENT);
        }
        /// <summary>
        /// Informs, if there are any open and not saved changes in the content.
        /// </summary>
        /// <returns>One of the status flags.</returns>
        public override StatusFlags GetStatus()
        {
            StatusFlags ret = StatusFlags.NONE;
            if (_einzelteileSchubkaestenPropertyGrid != null)
            {
                ret = _einzelteileSchubkaestenPropertyGrid.GetStatus();
            }
            return ret;
        }
        /// <summary>
        /// Checks if the name has been changed before confirmForm gets called.
        /// </summary>
        /// <returns>True, if name has changed</returns>
        protected override bool IsNameChanged()
        {
            bool ret = false;
            try
            {
                if(_einzelteileSchubkaestenPropertyGrid != null)
                {
                    // Compared against the save-as name so a rename is caught before confirming
                    // the form.
                    ret = ! _einzelteileSchubkaestenPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
                }
            }
            catch (System.Exception ex)
            {
                // A failure is logged and treated as no name change.
                imosLogging.Log(CoderE.ViewModel, ex, "Error in IsNameChanged()!");
            }
            return ret;
        }
        /// <summary>
        /// Saves the ContentItem values in a group.
        /// </summary>
        /// <returns>True, if save worked, False otherwise.</returns>
        public override bool Save()
        {
            // Reports success regardless of what SaveData does.
            bool ret = true;
            if (_einzelteileSchubkaestenPropertyGrid != null)
            {
                _einzelteileSchubkaestenPropertyGrid.SaveData();
            }
            return ret;
        }
        /// <summary>
        /// Saves the ContentItem values in a new group instead of the original loaded one.
        /// </summary>
        /// <param name="newName">String for new group name under which the data should be stored.</param>
        /// <returns>Returns True, if save worked, False otherwise.</returns>
        public override bool Save_As(string newName)
        {
            // Reports success regardless of what SaveAs does.
            bool ret = true;
            if (_einzelteileSchubkaestenPropertyGrid != null)
            {
                _einzelteileSchubkaestenPropertyGrid.SaveAs(newName);
            }
            return ret;
        }
        /// <summary>
        /// Deletes Data with Name in DB Table
        /// </summary>
        /// <param name="itemName">Name of DataGroup to delete</param>
        /// <returns>true on success, false otherwise</returns>
        protected override bool DeleteItem( string itemName )
        {
            bool ret = false;
            if (_einzelteileSchubkaestenPropertyGrid != null)
            {
                ret = _einzelteileSchubkaestenPropertyGrid.DeleteData( itemName );
            }
            return ret;
        }
        #endregion // ContentBaseItemViewModel Methods
    }
}
