/*
 * Expander group, labelled with the translated station text, that hosts one workflow's step grid
 * as its snap-in and offers only a New button, which adds a step. Enabling, change tracking and
 * saving are all passed through to that grid.
 */
using System;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel.CAMWorkflows
{
  public class CAMWorkflowStepGridViewModel : GroupWithUserControlPropertyViewModel
  {
    CAMWorkflowStepCollectionGridViewModel _workflowStepCollection;
    public CAMWorkflowStepGridViewModel(string workflowName)
      : base()
    {
      this.Label = Translate(19321, "Stationen");
      ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;
      OnNewButtonClick += NewButtonClickMethod;
      _workflowStepCollection = new CAMWorkflowStepCollectionGridViewModel(workflowName);
      SnapIn = _workflowStepCollection;
    }

    protected override void SetEnabled(bool value)
    {
      base.SetEnabled(value);
      if(_workflowStepCollection!=null)
      _workflowStepCollection.SetEnabled(value);
    }
    void NewButtonClickMethod(Object sender, EventArgs e)
    {
      _workflowStepCollection.AddNewStep();
    }


    /// <summary>
    /// Changed state comes only from the step grid; the group's own flag is not consulted.
    /// </summary>
    protected override bool GetDataChanged()
    {
      return _workflowStepCollection.DataChanged;

    }
    public void SaveAll()
    {
      if (_workflowStepCollection != null)
        _workflowStepCollection.SaveAll();

      DataChanged = false;
    }

    public void SaveAs(string workflowName)
    {
      if (_workflowStepCollection != null)
        _workflowStepCollection.SaveAs(workflowName);

      DataChanged = false;
    }


  }
}
