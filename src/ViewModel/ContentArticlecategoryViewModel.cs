/*
 * Element-manager page for article categories. The constructor builds one
 * ArticlecategoryPropertyGridViewModel, points its ContentVM back at this page and makes it the
 * ContentViewModel, so save, save-as, status and the name-change check all forward to that grid.
 * The folder tree comes from the article-category folder table. Deletion uses the grid's static
 * DeleteData by name. The attribute-name list is read from the database on first use, and
 * Deinitialize disposes the grid and clears the field.
 */
using System;
using System.Collections.Generic;
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Base;
using imos.Data.Model.Basisdaten;
using static imos.Data.Model.Folder.Folder;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel
{
    public class ContentArticlecategoryViewModel : ContentBaseItemViewModel
    {
        private ArticlecategoryPropertyGridViewModel _materialPropertyGrid;
        private IEnumerable<IArticlecategoryAttrName> _articleCategoryAttrNames;

        public ContentArticlecategoryViewModel()
        {
            HelpID = "20119";
            IsVariablesHidden = true;
            // The back reference lets the grid reach this page, and the same instance also becomes
            // the ContentViewModel.
            _materialPropertyGrid = new ArticlecategoryPropertyGridViewModel { ContentVM = this };
            ContentViewModel = _materialPropertyGrid;
            FavouriteList = new FavouriteListViewModel(EnumShare.FavoriteListType.Artikelkategorie, ImageResources.ARTICLECATEGORY_16);
            Type = EnumShare.SelectedObjItemType.ARTICLECATEGORY;
        }

        /// <summary>
        /// Read through _sqlConnect on first access and then cached; if the collection call returns
        /// null, the next access reads again.
        /// </summary>
        public IEnumerable<IArticlecategoryAttrName> ArticleCategoryAttrNames => _articleCategoryAttrNames ?? (_articleCategoryAttrNames = new ArticlecategoryAttrNameCollection(_sqlConnect).GetimosDataCollection());

        #region override functions

        public override IFolderTreeViewModel LoadFolderTree()
        {
            return LoadAndGetFolderTree(FolderTable.FOLDERITEM_ARTICLECATEGORY);
        }

        protected override void Initialize() { base.Initialize(); }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            // Base teardown runs before the grid is disposed; the null check and the nulling keep
            // a second call from disposing twice, and afterwards GetStatus yields NONE.
            if (_materialPropertyGrid != null)
            {
                _materialPropertyGrid.Dispose();
                _materialPropertyGrid = null;
            }
        }

        public override StatusFlags GetStatus() => _materialPropertyGrid != null ? _materialPropertyGrid.GetStatus() : StatusFlags.NONE;

        #endregion

        #region command Functions

        protected override bool IsNameChanged()
        {
            var returnResult = false;
            try
            {
                // True when the grid's Name differs from SaveAsName; a null Name throws inside the
                // try, is logged and gives false.
                if (_materialPropertyGrid != null)
                    returnResult = !_materialPropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE._11172, ex, "Error in IsNameChanged()!");
            }
            return returnResult;
        }

        public override bool Save()
        {
            // Reports true whether or not a grid exists, and no outcome of SaveData is passed on.
            var returnresult = true;
            
            if (_materialPropertyGrid != null)
                _materialPropertyGrid.SaveData();

            return returnresult;
        }

        public override bool Save_As(string newName)
        {
            var returnresult = true;
            if (_materialPropertyGrid != null) _materialPropertyGrid.SaveAs(newName);
            return returnresult;
        }

        protected override bool DeleteItem(string itemName)
        {
            ArticlecategoryPropertyGridViewModel.DeleteData(_sqlConnect, itemName);
            return true;
        }
        #endregion
    }
}
