/*
 * Wraps a layouts property grid as the snap-in of an expandable group. It forwards the enabled
 * state, the row listing, save-as, the group's New button and copy and paste to that inner view
 * model, and it disposes the inner view model when the group is torn down.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Collections.Generic;
using WPFFramework.ViewModel;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
  public class DocmanLayoutsGroupPropertyGridViewModel: GroupWithUserControlPropertyViewModel
  {
    DocmanLayoutsPropertyGridViewModel _propertyGridVM;

    public DocmanLayoutsGroupPropertyGridViewModel(string name)
    {
      DocmanLayoutsPropertyGridViewModel vm = new DocmanLayoutsPropertyGridViewModel(name);
      Init(vm);
    }

    private void Init(DocmanLayoutsPropertyGridViewModel propertyGridVM)
    {
      Label = Translate(25037, "Layouts");

      // Shows only the New button in the group header; a click asks the inner grid to create a new
      // entry.
      ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;
      OnNewButtonClick += DocmanLayoutsGroupPropertyGridViewModel_OnNewButtonClick;

      _propertyGridVM = propertyGridVM;
      SnapIn = _propertyGridVM;
      Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_DOCMANLAYOUTS_16);
    }

    protected override void SetEnabled(bool value)
    {
      base.SetEnabled(value);

      if (_propertyGridVM != null)
      {
        _propertyGridVM.Enabled = value;
      }
    }

    /// <summary>
    /// Returns null when there is no inner view model.
    /// </summary>
    public override IEnumerable<GridRowItemViewModel> ListProperties()
    {
      IList<GridRowItemViewModel> list = null;

      if (_propertyGridVM != null)
      {
        list = _propertyGridVM.ListProperties();
      }

      return list;
    }

    public void SaveAsData(string name)
    {
      if (_propertyGridVM != null)
      {
        _propertyGridVM.SaveAsData(name);
      }
    }

    void DocmanLayoutsGroupPropertyGridViewModel_OnNewButtonClick(object sender, System.EventArgs e)
    {
      if (_propertyGridVM != null)
      {
        _propertyGridVM.CreateNew();
      }
    }

    /// <summary>
    /// The inner view model is the only object whose row values are copied or pasted.
    /// </summary>
    public override object GetCopyPasteValue()
    {
      return CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(new List<object>() { _propertyGridVM });
    }

    public override void SetCopyPasteValue(object value)
    {
      CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(value as Dictionary<string, object>, () => { return new List<object>() { _propertyGridVM }; });
    }

    protected override void Deinitialize()
    {
      base.Deinitialize();

      // Unsubscribes the New handler before disposing the inner view model that the handler calls.
      OnNewButtonClick -= DocmanLayoutsGroupPropertyGridViewModel_OnNewButtonClick;

      if (_propertyGridVM != null)
      {
        _propertyGridVM.Dispose();
      }
    }
  }
}
