/*
 * Element-manager content view model for articles that hands all data work to one
 * ArtikelPropertyGridViewModel, which the constructor creates and also installs as
 * ContentViewModel. Status, rename detection, save and save-as read through that grid, and they
 * fall back to neutral results once Deinitialize has disposed and cleared it. While messages are
 * registered, it listens to tree selection changes and tells the ribbon, through the message
 * broker, whether to enable the create-catalog button. FXFLink lets the user pick an .fxf file,
 * inserts it through the resolved imos API under the selected folder and adds a matching node to
 * the tree.
 */
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Data;
using imos.Data.Model.Folder;
using imos.MVVMHelper;
using imos.Translation;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel.FolderTree;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel
{
    /// <summary>
    /// Content ViewModel for element Manager "Artikel"
    /// </summary>
    public class ContentArtikelViewModel : ContentBaseItemViewModel
    {
        /// <summary>
        /// Becomes null after Deinitialize, so each method that reads it checks for null first.
        /// </summary>
        private ArtikelPropertyGridViewModel _artikelPropertyGrid;

        /// <summary>
        /// Constructor 
        /// </summary>
        public ContentArtikelViewModel()
        {
            HelpID = "20126";
            _artikelPropertyGrid = new ArtikelPropertyGridViewModel();
            // The grid doubles as ContentViewModel, so IsNameChanged compares the grid's Name with
            // that same object's SaveAsName.
            this.ContentViewModel = _artikelPropertyGrid;
            ListVariable = new ListVariableViewModel(IMOSVARIABLELIST_TYPE.EM_ARTICLE, EnumShare.FolderItemType.ARTICLEVISUALISATION); //[773409]
            FavouriteList = new FavouriteListViewModel(EnumShare.FavoriteListType.ARTICLE, ImageResources.EM_ARTICLEDESIGNER_16);

            Type = EnumShare.SelectedObjItemType.Article;
        }

        /// <summary>
        /// Load and get the folder tree according the designer.  
        /// </summary>
        /// <returns>Specified folder tree for element manager</returns>
        public override WPFFramework.ViewModel.FolderTree.Constraints.IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(Folder.FolderTable.IMOS_ORDER_ARTICLE_VISU);
        }

        /// <summary>
        /// Initialize
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Deinitialize
        /// </summary>
        protected override void Deinitialize()
        {
            base.Deinitialize();

            // Disposal follows the base teardown. After the field is cleared, GetStatus returns
            // NONE, and Save and Save_As return true without writing anything.
            if (_artikelPropertyGrid != null)
            {
                _artikelPropertyGrid.Dispose();
                _artikelPropertyGrid = null;
            }
        }

        public override void RegisterMessages()
        {
            base.RegisterMessages();
            //[392683]
            if(TreeViewModel != null)
            {
                // The handler is attached only if a tree exists when messages are registered;
                // UnregisterMessages detaches it before running the base teardown.
                TreeViewModel.OnSelectedItemsChanged += TreeViewModel_OnSelectedItemsChanged;
            }
        }


        public override void UnregisterMessages()
        {
            if(TreeViewModel != null)
            {
                TreeViewModel.OnSelectedItemsChanged -= TreeViewModel_OnSelectedItemsChanged;
            }
            base.UnregisterMessages();
        }

        //[392683]
        private void TreeViewModel_OnSelectedItemsChanged(object sender, EventArgs e)
        {
            if (TreeViewModel != null && TreeViewModel.SelectedItems != null)
            {
                // Only a single selection counts. With zero or two selected items, item is null
                // and EnableItem is false; with exactly one, EnableItem is true only when that
                // item is a directory.
                var item = (TreeViewModel.SelectedItems.Count == 1) ? TreeViewModel.SelectedItems.First() : null;
                ElementManagerControl.Services.Message.IRibbonEnableCreateCatalogButtonMessage message = new RibbonEnableCreateCatalogButtonMessage()
                {
                    EnableItem = (item?.IsDirectory).GetValueOrDefault(false)
                };

                // The enable state goes out as a message rather than a direct ribbon call, so any
                // registered receiver can update the button.
                _messageBroker.TryReceive<IRibbonEnableCreateCatalogButtonMessage>(message);
            }
            
        }

        /// <summary>
        /// Gets the status for object in PropertyGrid
        /// </summary>
        /// <returns>StatusFlags of property grid.</returns>
        public override ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags status = StatusFlags.NONE;

            if (_artikelPropertyGrid != null)
            {
                status = _artikelPropertyGrid.GetStatus();
            }

            return status;
        }

        /// <summary>
        /// Returns true if the name is changed.
        /// </summary>
        /// <returns>Returns true if name changed</returns>
        protected override bool IsNameChanged()
        {
            bool nameChanged = false;

            try
            {
                if (_artikelPropertyGrid != null)
                {
                    // If Name is null, Equals throws; the catch logs the error and the method then
                    // reports no change.
                    nameChanged = !_artikelPropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName);
                }
            }
            catch (Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.System, ex, "Error in IsNameChanged()!");
            }

            return nameChanged;
        }
        
        /// <summary>
        /// Saves the content
        /// </summary>
        /// <returns>true if successful</returns>
        public override bool Save()
        {
            // Returns SaveData's result: false when the article could not be written.
            bool retval = true;

            if (_artikelPropertyGrid != null)
            {
                retval = _artikelPropertyGrid.SaveData();
            }

            return retval;
        }

        /// <summary>
        /// Saves the content with a new unique name
        /// <param name="newName">uniqueName to save</param>
        /// </summary>
        /// <returns>true if successful</returns>
        public override bool Save_As(string newName)
        {
            // With no grid, nothing is written but success is still reported.
            bool retval = true;

            if (_artikelPropertyGrid != null)
            {
                retval = _artikelPropertyGrid.SaveAs(newName);
            }

            return retval;
        }

        /// <summary>
        /// Deletes the item with the given name
        /// </summary>
        protected override bool DeleteItem(string itemName)
        {
            // A static call on the SQL connection, so it does not need the grid and works after
            // Deinitialize; the method reports success whatever DeleteData does.
            ArtikelPropertyGridViewModel.DeleteData(_sqlConnect, itemName, false);
            return true;
        }

        /// <summary>
        /// Link FXF
        /// </summary>
        protected override bool FXFLink()
        {
            bool retval = false;
            int refDirId = 0;
            IFolderItem dropRef = null;

            IimosAPIInterface iapi = null;
            ServiceLocator.TryResolve<IimosAPIInterface>(out iapi);

            // When nothing is selected in the tree or no IimosAPIInterface is registered, no
            // dialog opens and false is returned.
            if (TreeViewModel.SelectedItem != null && iapi != null)
            {
                if (!TreeViewModel.SelectedItem.IsDirectory) // Datei
                {
                    // For a selected file, the link goes into its parent folder. A file without a
                    // parent leaves refDirId at 0 and dropRef null, so the new node is added at
                    // the tree root.
                    if (TreeViewModel.SelectedItem.Parent != null)
                    {
                        refDirId = TreeViewModel.SelectedItem.Parent.Dir_Id;
                        dropRef = TreeViewModel.SelectedItem.Parent;
                    }
                }
                else //Directory
                {
                    refDirId = TreeViewModel.SelectedItem.Dir_Id;
                    dropRef = TreeViewModel.SelectedItem;
                }

                OpenFileDialog openFile = new OpenFileDialog();
                openFile.Filter = "FXF |*.fxf";
                openFile.FilterIndex = 2;
                openFile.RestoreDirectory = true;
                openFile.DefaultExt = "fxf";

                if (openFile.ShowDialog() == true)
                {
                    string name = string.Empty;
                    // The API fills name with the name given to the new link, and its return value
                    // becomes the method's result.
                    retval = iapi.InsertFXFLink(openFile.FileName, refDirId, ref name);

                    if (retval)
                    {
                        IFolderItem newItem = null;

                        newItem = new FolderItem() { Dir_Id = 0, Parent = dropRef, Type = EnumShare.FolderItemType.FXFLINK, Name = name };

                        if (newItem != null)
                        {
                            if (dropRef != null)
                            {
                                dropRef.SubItems.Add(newItem);
                            }
                            else
                            {
                                TreeViewModel.FolderData.Add(newItem); //root folder-item
                            }
                            TreeViewModel.SelectedItem = newItem;
                        }

                        TreeViewModel.FolderDataInserted();
                        TreeViewModel.RefreshTreeView();
                        // Resets the cached item list so later reads do not use the list from
                        // before the insert.
                        TreeViewModel.FolderItemsList = null; // Cached stuff = refresh [385220]
                    }
                }
            }

            return retval;
        }
    }
}
