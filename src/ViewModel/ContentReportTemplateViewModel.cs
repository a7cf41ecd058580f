/*
 * A report-template content page that hands its data work to a
 * ReportTemplatePropertyGridViewModel. The constructor creates that grid and shows it as
 * ContentViewModel. Status, save, save-as and delete are forwarded to it, and the folder tree is
 * loaded from the report-template folder table. No shown code clears the field, so the null checks
 * only matter if a subclass or later change does.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using EnumShare;
using imos.Data.Model.Folder;

namespace ElementManagerControl.ViewModel
{
  public class ContentReportTemplateViewModel : ContentBaseItemViewModel
  {
    private ReportTemplatePropertyGridViewModel _reportTemplatePropertyGrid;

    public ContentReportTemplateViewModel()
    {
      _reportTemplatePropertyGrid = new ReportTemplatePropertyGridViewModel();
      // The same instance is both the private field and ContentViewModel, so IsNameChanged
      // compares the grid's Name with that same grid's SaveAsName.
      this.ContentViewModel = _reportTemplatePropertyGrid;

      IsVariablesHidden = true;

      HelpID = "30001";
      this.TreeViewTitle = Translate(19645, "Reports");
      Type = SelectedObjItemType.R2R_REPORTTEMPLATE;
      FavouriteList = new ElementManagerControl.ViewModel.Content.FavouriteListViewModel(FavoriteListType.Report, WPFFramework.HelperClassen.ImageResources.REPORT_16);
    }

    public override WPFFramework.ViewModel.FolderTree.Constraints.IFolderTreeViewModel LoadFolderTree()
    {
      return LoadAndGetFolderTree(imos.Data.Model.Folder.Folder.FolderTable.ReportTemplate);
    }

    public override StatusFlags GetStatus()
    {
      StatusFlags result = StatusFlags.NONE;

      if (_reportTemplatePropertyGrid != null)
      {
        // With no grid, the status stays NONE.
        result = _reportTemplatePropertyGrid.GetStatus();
      }

      return result;
    }

    protected override bool IsNameChanged()
    {
      bool result = false;

      try
      {
        if (_reportTemplatePropertyGrid != null)
        {
          // True when the current name differs from the save-as name. If Name is null, Equals
          // throws, the exception is logged and false is returned.
          result = !_reportTemplatePropertyGrid.Name.Equals(ContentViewModel.SaveAsName);
        }
      }
      catch (System.Exception ex)
      {
        imos.Base.imosLogging.Log(imos.Base.CoderE.ElementManagerControl, ex, "Error in IsNameChanged()!");
      }

      return result;
    }

    public override bool Save()
    {
      // Returns true whether or not a grid exists; nothing from SaveData feeds into the result.
      bool result = true;

      if (_reportTemplatePropertyGrid != null)
      {
        _reportTemplatePropertyGrid.SaveData();
      }

      return result;
    }

    public override bool Save_As(string newName)
    {
      bool result = true;
      if (_reportTemplatePropertyGrid != null)
      {
        _reportTemplatePropertyGrid.SaveAs(newName);
      }

      return result;
    }

    protected override bool DeleteItem(string itemName)
    {
      bool result = false;
      if (_reportTemplatePropertyGrid != null)
      {
        // Stays false unless the grid reports the named item as deleted.
        result = _reportTemplatePropertyGrid.DeleteData(itemName);
      }

      return result;
    }
  }
}
