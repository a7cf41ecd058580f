/*
 * Wraps a single CAM global settings property grid as the content of a view that has no folder
 * tree. It sets the help ID, locks the name field and forwards saving to that grid.
 */
using WPFFramework.ViewModel.FolderTree.Constraints;
using EnumShare;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.MVVMHelper;
using System.Windows.Controls;
using ElementManagerControl.HelperClassen;


namespace ElementManagerControl.ViewModel
{
  public class ContentCAMGlobalSettingsViewModel : ContentWithOutTreeViewModel
  {
    #region - member section -

    private CAMGlobalSettingsPropertyGridViewModel _globalSettings; 
    
    #endregion


    #region - constructor & destructor -

    public ContentCAMGlobalSettingsViewModel(): base()
    {

      // EM OnlineHilfe HelpID
      base.HelpID = "1020";


      // The grid must exist and be assigned to ContentSnapIn before NameEnabled is set, because
      // that setting is made through ContentSnapIn.
      this._globalSettings = new CAMGlobalSettingsPropertyGridViewModel();

      //Set the content viewmodel
      base.ContentSnapIn = this._globalSettings;

      //Name nicht Editierbar machen (Globale Einstellungen darf es immer nur eine geben!)
      base.ContentSnapIn.NameEnabled = false;

    }

    #endregion


    #region - public method section -

    public override void Save()
    {
      if(this._globalSettings != null)
      {
        this._globalSettings.Save();
      }
    }
    
    #endregion


  }


}
