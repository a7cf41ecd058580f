/*
 * Hosts the CAM machining-principle property grid inside a folder-tree content view. The
 * constructor builds the grid and registers it as ContentViewModel, and LoadFolderTree picks the
 * machining-principles folder table. Status, rename detection, save, save-as and delete are all
 * forwarded to that one grid. This constructor assigns no FavouriteList and hides favourites,
 * unlike the tool and workflow views.
 */
using System;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using System.Windows.Controls;
using EnumShare;
using imos.MVVMHelper;
using imos.Base;
using ElementManagerControl.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;
using static imos.Data.Model.Folder.Folder;

namespace ElementManagerControl.ViewModel
{
  public class ContentCAMMachiningViewModel : ContentBaseItemViewModel
  {
    #region - member section -

    private CAMMachiningPropertyGridViewModel _machiningPropertyGrid; 

    #endregion


    #region - constructor & destructor -

    public ContentCAMMachiningViewModel()
      : base()
    {

      // EM OnlineHilfe HelpID
      base.HelpID = "1018";

     
      base.IsVariablesHidden = true;

      base.IsFavoritesHidden = true;

      this._machiningPropertyGrid = new CAMMachiningPropertyGridViewModel();

      // Set the content viewmodel
      base.ContentViewModel = _machiningPropertyGrid;

      //Setze TreeBase Menu Kontrollvariablen
      base.TreeViewTitle = this.Translate(17502, "Bearbeitungsprinzipien");
      base.Type = EnumShare.SelectedObjItemType.MACHINING_GROUP;
    }

    #endregion


    #region - public method section -

    public override IFolderTreeViewModel LoadFolderTree()
    {
      return base.LoadAndGetFolderTree(FolderTable.Machiningprinciples);
    }

    public override StatusFlags GetStatus()
    {

      // NONE is returned when the grid is null.
      StatusFlags status = StatusFlags.NONE;

      if (this._machiningPropertyGrid != null)
      {
        status = this._machiningPropertyGrid.GetStatus();
      }

      return status;

    }
    protected override bool IsNameChanged()
    {
      bool retVal = false;

      try
      {
        if (this._machiningPropertyGrid != null)
        {
          // Compares the grid's current name with the save-as name. A null Name makes Equals
          // throw, which is caught below, so the method then reports false.
          retVal = !(this._machiningPropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName));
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

      // Returns true whatever the grid's Save does, because its outcome is not inspected.
      bool retval = true;

      if (this._machiningPropertyGrid != null)
      {
        this._machiningPropertyGrid.Save();
      }

      return retval;

    }

    public override bool Save_As(string newName)
    {

      bool retval = true;

      if (this._machiningPropertyGrid != null)
      {

        this._machiningPropertyGrid.SaveAs(newName);

      }

      return retval;
    }

    protected override bool DeleteItem(string itemName)
    {

      // Always reports success, even when the grid is null and nothing was deleted.
      if (this._machiningPropertyGrid != null)
      {
        this._machiningPropertyGrid.Delete(itemName);
      }

      return true;
    }


    #endregion


  }

}
