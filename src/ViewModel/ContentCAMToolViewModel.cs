/*
 * Hosts the CAM tool property grid inside a folder-tree content view backed by the tool folder
 * table, with a tool favourites list. The constructor creates the grid and registers it as
 * ContentViewModel. Status, rename detection, save and save-as are forwarded to it, and Save and
 * Save_As report true regardless of what the grid does. Deleting an item removes it through the
 * grid and then from the favourite list, if that service can be resolved.
 */
using System;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using EnumShare;
using WPFFramework.ViewModel.FolderTree.Constraints;
using static imos.Data.Model.Folder.Folder;
using imos.MVVMHelper;
using imos.Base;
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.HelperClassen;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel
{
  public class ContentCAMToolViewModel : ContentBaseItemViewModel
  {
    #region - member section -

    private CAMToolPropertyGridViewModel _camToolPropertyGrid; 

    #endregion


    #region - constructor & destructor -

    public ContentCAMToolViewModel() : base()
    {

      // EM OnlineHilfe HelpID
      base.HelpID = "20105";


      base.IsVariablesHidden = true;

      this._camToolPropertyGrid = new CAMToolPropertyGridViewModel();

      // Set the content viewmodel
      base.ContentViewModel = _camToolPropertyGrid;

      //Setze TreeBase Menu Kontrollvariablen
      base.TreeViewTitle = this.Translate(18118, "Werkzeuge");
      base.Type = EnumShare.SelectedObjItemType.TOOL;

      //Favoritenliste
      base.FavouriteList = new FavouriteListViewModel(FavoriteListType.FAVORITES_TOOL, ImageResources.EM_TOOL_16);
    }

    #endregion


    #region - public method section -

    public override IFolderTreeViewModel LoadFolderTree()
    {
      return base.LoadAndGetFolderTree(FolderTable.Tool);
    }

    public override StatusFlags GetStatus()
    {

      StatusFlags status = StatusFlags.NONE;

      if (this._camToolPropertyGrid != null)
      {
        status = this._camToolPropertyGrid.GetStatus();
      }

      return status;
    }
    protected override bool IsNameChanged()
    {
      bool retVal = false;
      try
      {
        if (this._camToolPropertyGrid != null)
        {
          // Renamed means the grid name differs from SaveAsName. An exception here, such as from a
          // null Name, is logged and yields false.
          retVal = !(this._camToolPropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName));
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

      if (this._camToolPropertyGrid != null)
      {
        this._camToolPropertyGrid.Save();
      }

      return retval;

    }

    public override bool Save_As(string newName)
    {

      bool retval = true;

      if (this._camToolPropertyGrid != null)
      {

        this._camToolPropertyGrid.SaveAs(newName);

      }

      return retval;
    }

    protected override bool DeleteItem(string itemName)
    {
      bool isDeleted = false;

      if (this._camToolPropertyGrid != null)
      {
        // This view calls Delete rather than DeleteAll as in the tool-type view, and its boolean
        // becomes the result.
        isDeleted = this._camToolPropertyGrid.Delete(itemName);
      }

      IimosFavoriteList favoriteList = null;

      // Favourite removal runs independently of isDeleted, and only if an IimosFavoriteList is
      // registered.
      if (ServiceLocator.TryResolve(out favoriteList))
      {
        favoriteList.RemoveFavourite(FavoriteListType.FAVORITES_TOOL, itemName);
      }

      return isDeleted;
    }
    
    #endregion


  }

}
