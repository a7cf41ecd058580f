using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using imos.Data;
using imos.Data.Model.PXM;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel.CAMWorkflows
{
  /// <summary>
  /// The ordered positions of one workflow station; Number and Position of a row are its 1-based
  /// place in the list.
  /// </summary>
  public class CAMWorkflowPositionCollectionGridViewModel : BasePropertyGridViewModel
  {
    ObservableCollection<CAMWorkflowPositionItemViewModel> _positionCollection = new ObservableCollection<CAMWorkflowPositionItemViewModel>();

    string _workflow = String.Empty;
    int _step;

    public ObservableCollection<CAMWorkflowPositionItemViewModel> PositionCollection
    {
      get { return _positionCollection; }
      set { _positionCollection = value; }
    }

    string _machineName = String.Empty;
    /// <summary>
    /// Passed on to every position, whose stop types and machine operations depend on it.
    /// </summary>
    public string MachineName
    {
      get { return _machineName; }
      set
      {
        _machineName = value;
        foreach (CAMWorkflowPositionItemViewModel item in _positionCollection)
          item.MachineName = value;
      }
    }

    /// <summary>
    /// The station number; the positions and their child grids move to it.
    /// </summary>
    public int Step
    {
      get { return _step; }
      set { RefreshStep(value); }
    }

    public CAMWorkflowPositionCollectionGridViewModel(string machineName, string workflowName, int step)
    {
      _machineName = machineName;
      _workflow = workflowName;
      _step = step;

      FillPropertyGrid(_workflow);
      // Attached after loading, so the loaded rows keep their numbers and do not count as a change.
      _positionCollection.CollectionChanged += PositionCollectionChanged;
    }

    public override ImosDataBase GetMainDataBaseItem()
    {
      return null;
    }

    public override void FillPropertyGrid(string workflowName)
    {
      foreach (ICamDlWorkflowPosition workflowPosition in new CamDlWorkflowPositionCollection(_sqlConnect, _workflow, _step).GetimosDataCollection())
      {
        _positionCollection.Add(CreateItem(workflowPosition));
      }
    }

    CAMWorkflowPositionItemViewModel CreateItem(ICamDlWorkflowPosition workflowPosition)
    {
      CAMWorkflowPositionItemViewModel item = new CAMWorkflowPositionItemViewModel(workflowPosition, _sqlConnect, _machineName);
      item.OnArrowUpButtonClick += ArrowUpButtonClickEvent;
      item.OnArrowDownButtonClick += ArrowDownButtonClickEvent;
      item.OnMoveItemUp += MoveItemUpEvent;
      item.OnMoveItemDown += MoveItemDownEvent;
      return item;
    }

    void PositionCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      DataChanged = true;
      RefreshNumber();
    }

    void RefreshNumber()
    {
      for (int i = 0; i < _positionCollection.Count; i++)
      {
        CAMWorkflowPositionItemViewModel item = _positionCollection[i];
        if (item.Number != i + 1)
          item.Number = i + 1;
        item.Position = i + 1;
        item.WorkflowPositioningCollection.RefreshPosition(i + 1);
      }
    }

    /// <summary>
    /// Moves every position, with its operations and positioning criteria, to the given station.
    /// </summary>
    public void RefreshStep(int step)
    {
      _step = step;
      foreach (CAMWorkflowPositionItemViewModel item in _positionCollection)
      {
        item.WorkflowPosition.Step = step;
        item.WorkflowOperationCollection.Step = step;
        item.WorkflowPositioningCollection.RefreshStep(step);
      }
    }

    protected override bool GetDataChanged()
    {
      foreach (CAMWorkflowPositionItemViewModel item in _positionCollection)
      {
        if (item.DataChanged)
          return true;
      }
      return false;
    }

    public void SaveAll()
    {
      foreach (CAMWorkflowPositionItemViewModel item in _positionCollection)
        item.SaveAll();
      DataChanged = false;
    }

    public void SaveAs(string workflowName)
    {
      foreach (CAMWorkflowPositionItemViewModel item in _positionCollection)
        item.SaveAs(workflowName);
      DataChanged = false;
    }

    void ArrowUpButtonClickEvent(object sender, EventArgs args)
    {
      MoveItem(sender as CAMWorkflowPositionItemViewModel, -1);
    }

    void ArrowDownButtonClickEvent(object sender, EventArgs args)
    {
      MoveItem(sender as CAMWorkflowPositionItemViewModel, 1);
    }

    /// <summary>
    /// 0 moves the row to the first position, any other offset that many rows up.
    /// </summary>
    void MoveItemUpEvent(object sender, int offset)
    {
      MoveItem(sender as CAMWorkflowPositionItemViewModel, offset == 0 ? Int32.MinValue : -offset);
    }

    /// <summary>
    /// Int32.MaxValue moves the row to the last position, any other offset that many rows down.
    /// </summary>
    void MoveItemDownEvent(object sender, int offset)
    {
      MoveItem(sender as CAMWorkflowPositionItemViewModel, offset);
    }

    /// <summary>
    /// Moves the row by the offset, stopping at the first and the last row, renumbers the rows and
    /// asks the grid to rebind.
    /// </summary>
    void MoveItem(CAMWorkflowPositionItemViewModel item, int offset)
    {
      int index = _positionCollection.IndexOf(item);
      if (index < 0)
        return;

      long target = Math.Max(0, Math.Min(_positionCollection.Count - 1, (long)index + offset));
      if (target == index)
        return;

      _positionCollection.Move(index, (int)target);
      _messageBroker?.Receive<ICAMWorkflowPositionGridRebindMessage>(new CAMWorkflowPositionGridRebindMessage());
      DataChanged = true;
    }
  }
}
