/*
 * Hosts the CAM workflow property grid in a folder-tree content view over the workflow folder
 * table, with a workflow favourites list. The constructor creates the grid and registers it as
 * ContentViewModel, and status and rename detection are read from the grid. Save, save-as and
 * delete forward to the grid and then clear the base DataChanged flag, so the view no longer
 * reports pending changes afterwards. Deleting also removes the name from favourites.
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
  public class ContentCAMWorkflowsViewModel : ContentBaseItemViewModel
  {
    #region - member section -

    private CAMWorkflowsPropertyGridViewModel _camWorkflowsPropertyGrid; 

    #endregion


    #region - constructor & destructor -

    public ContentCAMWorkflowsViewModel()
      : base()
    {

      //EM OnlineHilfe HelpID
      base.HelpID = "20116";

      //Ergänzende Variablen sollen hier ausgeblendet werden
      base.IsVariablesHidden = true;

      this._camWorkflowsPropertyGrid = new CAMWorkflowsPropertyGridViewModel();

      // Set the content viewmodel
      base.ContentViewModel = _camWorkflowsPropertyGrid;

      //Setze TreeBase Menu Kontrollvariablen
      base.TreeViewTitle = this.Translate(17500, "Workflows");
      base.Type = EnumShare.SelectedObjItemType.WORKFLOW;

      //Favoritenliste
      base.FavouriteList = new FavouriteListViewModel(FavoriteListType.FAVORITES_WORKFLOW, ImageResources.EM_WORKFLOW_16);

    }

    #endregion


    #region - public method section -

    public override IFolderTreeViewModel LoadFolderTree()
    {
      return base.LoadAndGetFolderTree(FolderTable.Workflow);
    }

    public override StatusFlags GetStatus()
    {

      StatusFlags status = StatusFlags.NONE;

      if (this._camWorkflowsPropertyGrid != null)
      {
        status = this._camWorkflowsPropertyGrid.GetStatus();
      }

      return status;

    }
    protected override bool IsNameChanged()
    {

      bool retVal = false;

      try
      {
        if (this._camWorkflowsPropertyGrid != null)
        {
          // A failure while comparing, such as a null Name, is logged and reported as no change.
          retVal = !(this._camWorkflowsPropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName));
        }

      }
      catch (Exception ex)
      {
        imos.Base.imosLogging.Log(CoderE.WPF_FRAMEWORK, ex, "Error in IsNameChanged()!");
      }

      return retVal;
    }
    public override bool Save()
    {

      // Returns true regardless of the grid.
      bool retval = true;

      if (this._camWorkflowsPropertyGrid != null)
      {
        this._camWorkflowsPropertyGrid.SaveAll();
      }

      // DataChanged is cleared even when the grid is null and nothing was saved.
      base.DataChanged = false;

      return retval;

    }

    public override bool Save_As(string newName)
    {

      bool retval = true;

      if (this._camWorkflowsPropertyGrid != null)
      {

        this._camWorkflowsPropertyGrid.SaveAs(newName);

      }


      // As in Save, the flag is reset after SaveAs, and retval stays true.
      base.DataChanged = false;

      return retval;
    }

    protected override bool DeleteItem(string itemName)
    {
      bool deleted = false;

      if (this._camWorkflowsPropertyGrid != null)
      {
        // The DeleteAll result is not checked, so deleted becomes true whenever the grid exists.
        this._camWorkflowsPropertyGrid.DeleteAll(itemName);

        //boolean-Element für SaveAll() zuändern
        base.DataChanged = false;
        deleted = true;
      }

      IimosFavoriteList favoriteList = null;

      // Favourites are cleaned up even when no deletion took place.
      if (ServiceLocator.TryResolve(out favoriteList))
      {
        favoriteList.RemoveFavourite(FavoriteListType.FAVORITES_WORKFLOW, itemName);
      }

      return deleted;
    }
    


    #endregion

  }

}
