/*
 * Hosts the connection-type property grid inside a folder-tree content view over the
 * connection-type folder table, with a connection-types favourites list. The constructor creates
 * the grid and registers it as ContentViewModel. Save calls SaveData, while Save_As and DeleteItem
 * return the grid's own boolean results. Deletion here does not touch the favourite list.
 * Deinitialize disposes the grid before the base components.
 */
using System;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using WPFFramework.ViewModel.FolderTree.Constraints;
using EnumShare;
using imos.MVVMHelper;
using static imos.Data.Model.Folder.Folder;
using WPFFramework.HelperClassen;
using ElementManagerControl.ViewModel.Content;
using imos.Base;


namespace ElementManagerControl.ViewModel
{
  public class ContentVerbindungstypenViewModel : ContentBaseItemViewModel
  {
    #region - member section -
    private VerbindungstypenPropertyGridViewModel _verbindungstypenPropertyGrid;

    #endregion


    #region - constructor & destructor -

    public ContentVerbindungstypenViewModel() : base()
    {

      // EM OnlineHilfe HelpID
      base.HelpID = "20120";


      this._verbindungstypenPropertyGrid = new VerbindungstypenPropertyGridViewModel();

      // Set the content viewmodel
      base.ContentViewModel = _verbindungstypenPropertyGrid;

      //Setze TreeBase Menu Kontrollvariablen
      base.Type = EnumShare.SelectedObjItemType.CONNECTION_TYPE;

      //Favoritenliste
      base.FavouriteList = new Content.FavouriteListViewModel(FavoriteListType.FAVORITES_CONNECTIONTYPES,  ImageResources.EM_CONNECTIONTYPE_16 );

      base.IsVariablesHidden = true;

    }
    #endregion


    #region - public method section -

    public override IFolderTreeViewModel LoadFolderTree()
    {
      return base.LoadAndGetFolderTree(FolderTable.ConnectionType);
      

    }
    /// <summary>
    /// The grid is disposed before base.Deinitialize runs, the opposite order to the tool-type
    /// view.
    /// </summary>
    protected override void Deinitialize()
    {

      //HauptKomponent zerstören
      if (null != this._verbindungstypenPropertyGrid)
      {

        this._verbindungstypenPropertyGrid.Dispose();

        // The field is set to null after disposal, so GetStatus, Save and the other methods fall
        // back to their defaults instead of using a disposed grid.
        this._verbindungstypenPropertyGrid = null;
      }

      //BaseKomponenten dispose
      base.Deinitialize();
    }

    public override StatusFlags GetStatus()
    {

      StatusFlags status = StatusFlags.NONE;

      if (this._verbindungstypenPropertyGrid != null)
      {
        status = this._verbindungstypenPropertyGrid.GetStatus();
      }

      return status;

    }
    protected override bool IsNameChanged()
    {
      bool retVal = false;
      try
      {
        if (this._verbindungstypenPropertyGrid != null)
        {
          // A null grid Name throws in Equals; it is logged and false is returned.
          retVal = !(this._verbindungstypenPropertyGrid.Name.Equals(this.ContentViewModel.SaveAsName));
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

      if (this._verbindungstypenPropertyGrid != null)
      {
        this._verbindungstypenPropertyGrid.SaveData();
      }

      return retval;
    }

    public override bool Save_As(string newName)
    {

      bool retval = true;

      if (this._verbindungstypenPropertyGrid != null)
      {


        // If the grid is null, true is still returned.
        retval = this._verbindungstypenPropertyGrid.SaveAs(newName);

      }

      return retval;
    }

    protected override bool DeleteItem(string itemName)
    {
      bool isDeleted = false;

      if (this._verbindungstypenPropertyGrid != null)
      {

        // Returns false when the grid is null, so a missing grid reports the item as not deleted.
        isDeleted = this._verbindungstypenPropertyGrid.DeleteData(itemName);
      }

      return isDeleted;
    }
    #endregion
  }

}
