/*
 * Provides the content view model for article series entries. The constructor creates one property
 * grid view model and installs it as the content, and save, save-as, status, rename and delete
 * requests are passed to that grid. The folder tree comes from the base loader for the series
 * parameter table. The grid reference is the class's only state, so each override depends on the
 * constructor having created it.
 */
using ElementManagerControl.ViewModel.Content.Basisdaten.PropertyGridElements;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Folder;
using System;
using static imos.Data.Model.Folder.Folder;

namespace ElementManagerControl.ViewModel.Content.Basisdaten
{
    public class ContentArticleSeriesViewModel : ContentBaseItemViewModel
    {

        private ArticleSeriesPropertyGridViewModel _articleSeriesPropertyGrid;

        public ContentArticleSeriesViewModel()
            : base()
        {
            this.IsFavoritesHidden = true;
            this.IsVariablesHidden = true;
            HelpID = "1024";
            _articleSeriesPropertyGrid = new ArticleSeriesPropertyGridViewModel();
            this.ContentViewModel = _articleSeriesPropertyGrid;
            Type = EnumShare.SelectedObjItemType.OT_SerienausgPar;
            this.FavouriteList = new FavouriteListViewModel(EnumShare.FavoriteListType.FF_ARTIKEL_SERIE, WPFFramework.HelperClassen.ImageResources.EM_AUSGABEN_16);
        }
        public override WPFFramework.ViewModel.FolderTree.Constraints.IFolderTreeViewModel LoadFolderTree()
        {
            return base.LoadAndGetFolderTree(FolderTable.SERPAR_TABLE);
        }

        /// <summary>
        /// Combines the grid's flags with NONE, so a missing grid reports NONE.
        /// </summary>
        public override StatusFlags GetStatus()
        {
            StatusFlags status = StatusFlags.NONE;
            if (_articleSeriesPropertyGrid != null)
                status |= _articleSeriesPropertyGrid.GetStatus();
            return status;
        }
        /// <summary>
        /// A rename is detected when the grid's Name differs from the content's SaveAsName. If Name
        /// is null, Equals throws, and the exception is logged and false is returned.
        /// </summary>
        protected override bool IsNameChanged()
        {
            bool result = false;
            try
            {
                if (_articleSeriesPropertyGrid != null)
                    result = !_articleSeriesPropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.FIRST_IMOS_MEMBER, ex, "Error in IsNameChanged()!");
            }
            return result;
        }
        /// <summary>
        /// Returns true whether or not the grid exists; the grid's SaveData does the writing.
        /// </summary>
        public override bool Save()
        {
            bool result = true;
            if (_articleSeriesPropertyGrid != null)
                _articleSeriesPropertyGrid.SaveData();
            return result;
        }

        public override bool Save_As(string newName)
        {
            bool result = true;
            if (_articleSeriesPropertyGrid != null)
                _articleSeriesPropertyGrid.SaveAs(newName);
            return result;
        }
        /// <summary>
        /// Deletes by name through the grid type's static method, using the inherited connection,
        /// and returns true in every case.
        /// </summary>
        protected override bool DeleteItem(string itemName)
        {
            ArticleSeriesPropertyGridViewModel.DeleteData(_sqlConnect, itemName);
            return true;
        }


    }
}
