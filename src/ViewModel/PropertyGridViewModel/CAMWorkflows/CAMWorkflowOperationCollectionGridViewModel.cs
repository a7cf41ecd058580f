/*
 * Loads the operations of one workflow position, keyed by workflow, step and position, into an
 * observable list that the grid edits. Change tracking starts only after the load, so later adds,
 * removes and moves mark the grid changed and renumber SequenceNum from 1 to n. Setting StopType,
 * Step or Position stores the value and writes it into every row, so the rows follow their
 * position. FillCollectionFromMachineOperationCollection replaces the rows with copies built from
 * a machine's operations. SaveAll and SaveAs insert each row and clear the change flag.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using imos.Data;
using imos.Data.Model.PXM;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel.CAMWorkflows
{
  /// <summary>
  /// The ordered operations of one workflow position; SequenceNum of a row is its 1-based place in
  /// the list.
  /// </summary>
  public class CAMWorkflowOperationCollectionGridViewModel : BasePropertyGridViewModel
  {
    ObservableCollection<ICamDlWorkflowOperation> _operationCollection = new ObservableCollection<ICamDlWorkflowOperation>();

    /// <summary>
    /// Key of the position; new rows copy these values, and FillPropertyGrid reads by them.
    /// </summary>
    string _workflow;
    int _step;
    int _position;

    public ObservableCollection<ICamDlWorkflowOperation> OperationCollection
    {
      get { return _operationCollection; }
      set { _operationCollection = value; }
    }

    public string MachineName { get; set; } = String.Empty;

    string _stopType;
    /// <summary>
    /// The stop type of the position; the rows and the machine operations taken over carry it.
    /// </summary>
    public string StopType
    {
      get { return _stopType; }
      set
      {
        _stopType = value;
        foreach (ICamDlWorkflowOperation operation in _operationCollection)
          operation.StopType = value;
      }
    }

    public int Step
    {
      get { return _step; }
      set
      {
        _step = value;
        foreach (ICamDlWorkflowOperation operation in _operationCollection)
          operation.Step = value;
      }
    }

    public int Position
    {
      get { return _position; }
      set
      {
        _position = value;
        foreach (ICamDlWorkflowOperation operation in _operationCollection)
          operation.Position = value;
      }
    }

    public CAMWorkflowOperationCollectionGridViewModel(ICamDlWorkflowPosition workflowPosition)
    {
      _workflow = workflowPosition.Workflow;
      _step = workflowPosition.Step;
      _position = workflowPosition.Position;
      _stopType = workflowPosition.StopType;

      // The key fields assigned above must be set before this call, because the load queries by
      // them.
      FillPropertyGrid(_workflow);
      // Attached after loading, so the loaded rows do not count as a change.
      _operationCollection.CollectionChanged += OperationCollectionChanged;
    }

    public override ImosDataBase GetMainDataBaseItem()
    {
      return null;
    }

    public override void FillPropertyGrid(string workflowName)
    {
      // Loaded rows keep the SequenceNum they were stored with, since the change handler is not
      // attached yet.
      foreach (ICamDlWorkflowOperation operation in new CamDlWorkflowOperationCollection(_sqlConnect, _workflow, _step, _position).GetimosDataCollection())
        _operationCollection.Add(operation);
    }

    void OperationCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      DataChanged = true;
      // Every add, remove, move or clear renumbers all rows by their index. For example, after the
      // third of three rows is moved to the top, the rows read 1, 2, 3 in their new order.
      for (int i = 0; i < _operationCollection.Count; i++)
        _operationCollection[i].SequenceNum = i + 1;
    }

    /// <summary>
    /// Replaces the rows with copies of the machine's operations for the position's stop type.
    /// </summary>
    public void FillCollectionFromMachineOperationCollection(string machineName)
    {
      // Clear raises a Reset, so the grid counts as changed even when the machine has no
      // operations for this stop type.
      _operationCollection.Clear();
      foreach (ICamDlMachineOperation machineOperation in new CamDlMachineOperationCollection(_sqlConnect, machineName, 0, _stopType).GetimosDataCollection())
      {
        CamDlWorkflowOperation operation = new CamDlWorkflowOperation(_sqlConnect);
        // Default field values come first and the fields below override them. Each Add renumbers
        // the rows, so the copies get SequenceNum 1 to n in the machine's order.
        operation.ReadEmptyFields();
        operation.Workflow = _workflow;
        operation.Step = _step;
        operation.Position = _position;
        operation.StopType = _stopType;
        operation.MachiningType = machineOperation.MachiningType;
        operation.Description = machineOperation.Description;
        operation.Immersion = machineOperation.Immersion;
        operation.StartEndPoint = machineOperation.StartEndPoint;
        _operationCollection.Add(operation);
      }
      OnPropertyChanged(() => OperationCollection);
    }

    public void SaveAll()
    {
      // Each row is written as a new record with Insert.
      foreach (ICamDlWorkflowOperation operation in _operationCollection)
        operation.Insert();
      DataChanged = false;
    }

    public void SaveAs(string workflowName)
    {
      foreach (ICamDlWorkflowOperation operation in _operationCollection)
      {
        // The new name is written into the row objects as well, so they stay under it after the
        // save.
        operation.Workflow = workflowName;
        operation.Insert();
      }
      DataChanged = false;
    }
  }
}
