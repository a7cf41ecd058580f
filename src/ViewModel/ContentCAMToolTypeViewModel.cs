/*
 * Hosts the CAM tool-type property grid inside a folder-tree content view with its own tool-type
 * favourites list. The constructor creates the grid, registers it as ContentViewModel and sets the
 * tree title and item type, and LoadFolderTree reads the CAM tool-type folder table. Status,
 * rename detection, save and save-as are forwarded to the grid, while deleting also removes the
 * name from the favourite list resolved through ServiceLocator. Deinitialize disposes the grid and
 * clears the field, after which every forwarding method falls back to its default result.
 */
using System;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using WPFFramework.ViewModel.FolderTree.Constraints;
using static imos.Data.Model.Folder.Folder;
using EnumShare;
using imos.MVVMHelper;
using imos.Base;
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.HelperClassen;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel
{
  public class ContentCAMToolTypeViewModel : ContentBaseItemViewModel
  {
    #region - member section -

    private CAMToolTypePropertyGridViewModel _camToolTypePropertyGrid; 

    #endregion


    #region - constructor & destructor -

    public ContentCAMToolTypeViewModel()
      : base()
    {

      // EM OnlineHilfe HelpID
      base.HelpID = "20106";

      //Ergänzende Variablen sollen hier ausgeblendet werden
      base.IsVariablesHidden = true;

      this._camToolTypePropertyGrid = new CAMToolTypePropertyGridViewModel();

      // Set the content viewmodel
      base.ContentViewModel = _camToolTypePropertyGrid;

      //Setze TreeBase Menu Kontrollvariablen
      base.TreeViewTitle = this.Translate(11658, "Werkzeugtypen");

      //Favoritenliste
      base.FavouriteList = new FavouriteListViewModel(FavoriteListType.FAVORITES_TOOLTYPE, ImageResources.EM_TOOLTYPE_16);

      base.Type = EnumShare.SelectedObjItemType.TOOL_TYPE;

    }
    #endregion


    #region - public method section -

    public override IFolderTreeViewModel LoadFolderTree()
    {
      return base.LoadAndGetFolderTree(FolderTable.CAM_ToolType);
    }

    /// <summary>
    /// Base components are torn down first, then the grid; the connection-type view uses the
    /// reverse order.
    /// </summary>
    protected override void Deinitialize()
    {

      //BaseKomponenten dispose
      base.Deinitialize();

      //HauptKomponent zerstören
      if (null != this._camToolTypePropertyGrid)
      {
        this._camToolTypePropertyGrid.Dispose();

        // Nulling the field makes later calls take their null branches instead of touching a
        // disposed grid.
        this._camToolTypePropertyGrid = null;
      }

    }

    public override StatusFlags GetStatus()
    {

      StatusFlags status = StatusFlags.NONE;

      if (this._camToolTypePropertyGrid != null)
      {
        status = this._camToolTypePropertyGrid.GetStatus();
      }

      return status;

    }
    protected override bool IsNameChanged()
    {
      bool retVal = false;
      try
      {
        if (this._camToolTypePropertyGrid != null)
        {
          // A null grid Name throws in Equals; the catch logs it and false is returned.
          retVal = !(this._camToolTypePropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName));
        }

      }
      catch (Exception ex)
      {
        imosLogging.Log(CoderE.WPF_FRAMEWORK, ex, "Error in IsNameChanged()!");
      }

      return retVal;
    }

    public override bool Save()
    {

      bool retval = true;

      if (this._camToolTypePropertyGrid != null)
      {
        this._camToolTypePropertyGrid.Save();
      }

      return retval;

    }

    public override bool Save_As(string newName)
    {

      bool retval = true;

      if (this._camToolTypePropertyGrid != null)
      {

        this._camToolTypePropertyGrid.SaveAs(newName);

      }

      return retval;
    }

    protected override bool DeleteItem(string itemName)
    {
      bool isDeleted = false;

      if (this._camToolTypePropertyGrid != null)
      {
        // The result reflects only the grid's DeleteAll, and the favourite removal below does not
        // affect it.
        isDeleted = this._camToolTypePropertyGrid.DeleteAll(itemName);
      }

      IimosFavoriteList favoriteList = null;

      // The favourite entry is removed whenever the service resolves, even if DeleteAll returned
      // false or the grid is null.
      if (ServiceLocator.TryResolve(out favoriteList))
      {
        favoriteList.RemoveFavourite(FavoriteListType.FAVORITES_TOOLTYPE, itemName);
      }

      return isDeleted;
    } 
    #endregion


  }

}
