/*
 * Wraps one workflow position record as an editable row. Number, comment, stop type and
 * orientation are read from and written straight to the ICamDlWorkflowPosition. A condition filter
 * editor and two child grids, for operations and for positionings, are built in the constructor
 * and exposed as snap-ins. The machine name, the selected stop type and the Position value are
 * pushed down to both child grids when set. The arrow and context-menu commands only raise events,
 * so reordering is left to the subscriber. SaveAll and SaveAs store the condition, insert the
 * position record, save the child grids and then clear DataChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.PXM;
using imos.MVVMHelper;
using imos.Data.Model.Conditions;
using imos.Translation;
using WPFFramework.ViewModel;
using System.Windows.Controls;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel.CAMWorkflows
{
  public class CAMWorkflowPositionItemViewModel : ViewModelBaseDisposable
  {
    /// <summary>
    /// Backing record. Number, Name, Position, stop type, orientation and condition id all read and
    /// write it directly, so it must be set before any of them is used.
    /// </summary>
    ICamDlWorkflowPosition _workflowPosition;
    /// <summary>
    /// Created in the constructor from the record's ConditionId and also exposed as FilterSnapIn,
    /// which SaveCondition reads back.
    /// </summary>
    ConditionsDataFilterViewModel _conditionsDataFilterViewModel;

    ISQLConnect _sqlConnect;
    /// <summary>
    /// Resolved through the service locator and may stay null, in which case Translate returns the
    /// source text unchanged.
    /// </summary>
    protected IMSGFile _msgFile;

    /// <summary>
    /// Both child grids are built from the same position record, and the machine name, stop type
    /// and position are kept in step with them.
    /// </summary>
    CAMWorkflowOperationCollectionGridViewModel _workflowOperationCollection;
    CAMWorkflowPositioningCollectionGridViewModel _workflowPositioningCollection;

    public ICamDlWorkflowPosition WorkflowPosition
    {
      get
      {
        return _workflowPosition;
      }
      set
      {
        _workflowPosition = value;
      }
    }

    public CAMWorkflowOperationCollectionGridViewModel WorkflowOperationCollection
    {
      get
      {
        return _workflowOperationCollection;
      }
      set
      {
        _workflowOperationCollection = value;
      }
    }

    public CAMWorkflowPositioningCollectionGridViewModel WorkflowPositioningCollection
    {
      get
      {
        return _workflowPositioningCollection;
      }
      set
      {
        _workflowPositioningCollection = value;
      }
    }

    /// <summary>
    /// Raised by the arrow commands with EventArgs.Empty; the item itself does not change position.
    /// </summary>
    public event EventHandler OnArrowUpButtonClick;
    public event EventHandler OnArrowDownButtonClick;
    /// <summary>
    /// Raised by the context-menu commands with the int CommandParameter of the chosen menu item.
    /// </summary>
    public event MoveItemEventHandler OnMoveItemDown;
    public event MoveItemEventHandler OnMoveItemUp;

    string _machineName = String.Empty;
    public string MachineName
    {
      get
      {
        return _machineName;
      }
      set
      {
        // SetProperty returns true only when the value actually differs, so the stop type list,
        // which is loaded per machine, is reloaded only on a real change.
        if (SetProperty(ref _machineName, value))
        {
          FillStopTypeCollection();
        }
        // The child grids receive the machine name on every set, even when it did not change.
        if (_workflowOperationCollection != null)
          _workflowOperationCollection.MachineName = _machineName;

        if (_workflowPositioningCollection != null)
          _workflowPositioningCollection.MachineName = _machineName;
      }
    }

    /// <summary>
    /// Reads the same record field as Position, but this setter marks the row changed and notifies
    /// the view, while the Position setter forwards the value to the child grids instead.
    /// </summary>
    public int Number
    {
      get
      {
        return _workflowPosition.Position;

      }
      set
      {
        _workflowPosition.Position = value;
        DataChanged = true;
        OnPropertyChanged(() => Number);
      }
    }

    /// <summary>
    /// Kept in the record's Comment field; setting it marks the row changed.
    /// </summary>
    public string Name
    {
      get
      {
        return _workflowPosition.Comment;
      }
      set
      {
        _workflowPosition.Comment = value;
        DataChanged = true;
      }
    }


    /// <summary>
    /// Stop types for the current machine, with an empty DataListElement inserted at index 0 by
    /// FillStopTypeCollection as a blank choice.
    /// </summary>
    ObservableCollection<DataListElement> _stopTypeCollection;
    public ObservableCollection<DataListElement> StopTypeCollection
    {
      get
      {
        return _stopTypeCollection;
      }
      set
      {
        _stopTypeCollection = value;
      }
    }


    DataListElement _selectedStopType;
    public DataListElement SelectedStopType
    {
      get
      {
        return _selectedStopType;
      }
      set
      {
        // Only on a real change is the key written to the record and handed to both child grids,
        // so the row is marked changed only then.
        if (SetProperty(ref _selectedStopType, value))
        {
          DataChanged = true;
          _workflowPosition.StopType = _selectedStopType.Key;
          if (_workflowOperationCollection != null)
            _workflowOperationCollection.StopType = _selectedStopType.Key;

          if (_workflowPositioningCollection != null)
            _workflowPositioningCollection.StopType = _selectedStopType.Key;
        }
      }
    }
    /// <summary>
    /// Eight fixed orientation choices with Index 0 to 7, built once in the constructor.
    /// </summary>
    ObservableCollection<DataListElement> _orientationType;
    public ObservableCollection<DataListElement> OrientationType
    {
      get
      {
        return _orientationType;
      }
      set
      {
        _orientationType = value;
      }
    }

    DataListElement _selectedOrientationType;
    public DataListElement SelectedOrientationType
    {
      get
      {
        return _selectedOrientationType;
      }
      set
      {
        if (SetProperty(ref _selectedOrientationType, value))
        {
          // Orientation is stored in the record by Index, whereas stop type is stored by Key.
          _workflowPosition.OrType = _selectedOrientationType.Index;
          DataChanged = true;
        }
      }
    }
    public ViewModelBase FilterSnapIn { get; set; }
    public ViewModelBase OperationSnapIn { get; set; }
    public ViewModelBase PositioningSnapIn { get; set; }

    /// <summary>
    /// Writes the record and forwards the value to both child grids; it neither sets DataChanged
    /// nor raises a property change.
    /// </summary>
    public int Position
    {
      get
      {
        return _workflowPosition.Position;
      }

      set
      {
        _workflowPosition.Position = value;
        _workflowOperationCollection.Position = _workflowPosition.Position;
        _workflowPositioningCollection.Position = _workflowPosition.Position;
      }
    }

    #region Construction

    /// <summary>
    /// Order matters: the connection and machine name are set before FillStopTypeCollection queries
    /// stop types for that machine, and the record is set before the Find methods compare against
    /// it.
    /// </summary>
    public CAMWorkflowPositionItemViewModel(ICamDlWorkflowPosition workflowPosition, ISQLConnect sqlConnect, string machineName)
      : base()
    {
      ServiceLocator.TryResolve(out _msgFile);
      _sqlConnect = sqlConnect;
      _machineName = machineName;
      _workflowPosition = workflowPosition;
      // The editor loads the position's ConditionId; SaveCondition later treats an id of 0 as no
      // stored condition yet.
      this._conditionsDataFilterViewModel = new ConditionsDataFilterViewModel(_sqlConnect, null, workflowPosition.ConditionId, new List<int>(), CONDITION_OPERATION_TYPE.COPY);
      FilterSnapIn = _conditionsDataFilterViewModel;
      FillStopTypeCollection();
      _orientationType = GetOrientationTypeList();
      FindSelectedOrientationType();

      _workflowOperationCollection = new CAMWorkflowOperationCollectionGridViewModel(workflowPosition);
      _workflowOperationCollection.MachineName = _machineName;
      OperationSnapIn = _workflowOperationCollection;

      _workflowPositioningCollection = new CAMWorkflowPositioningCollectionGridViewModel(workflowPosition);
      _workflowPositioningCollection.MachineName = _machineName;
      PositioningSnapIn = _workflowPositioningCollection;
      // Clears the row's own flag so a freshly loaded row starts unchanged; GetDataChanged still
      // consults the child editors.
      DataChanged = false;
    }
    #endregion
    /// <summary>
    /// Hands the current machine name to the operation grid so it fills itself from that machine's
    /// operations; does nothing if the grid is absent.
    /// </summary>
    public void FillOperationCollectionFromMachineOperationCollection()
    {
      if (_workflowOperationCollection != null)
      {
        _workflowOperationCollection.FillCollectionFromMachineOperationCollection(_machineName);
      }
    }
    /// <summary>
    /// Reloads the list for _machineName, prepends the blank entry, notifies the view and then
    /// reselects the entry whose key matches the record's StopType.
    /// </summary>
    void FillStopTypeCollection()
    {
      CamDlMachineStopTypeCollection stopTypeCollection = new CamDlMachineStopTypeCollection(_sqlConnect, _machineName);
      _stopTypeCollection = stopTypeCollection.GetStopTypeList();
      DataListElement e = new DataListElement();
      _stopTypeCollection.Insert(0, e);
      OnPropertyChanged(() => StopTypeCollection);
      FindSelectedStopType();
    }

    /// <summary>
    /// Linear search by Index; with no match the selection stays null. The field is assigned
    /// directly, so nothing is written back to the record and DataChanged is not set.
    /// </summary>
    void FindSelectedOrientationType()
    {
      _selectedOrientationType = null;
      foreach (DataListElement dataListElement in _orientationType)
      {
        if (dataListElement.Index == _workflowPosition.OrType)
        {
          _selectedOrientationType = dataListElement;
          break;
        }
      }
      OnPropertyChanged(() => SelectedOrientationType);
    }
    /// <summary>
    /// string.Compare returning 0 means the keys are equal (case-sensitive, current culture). The
    /// field is assigned directly, so a reload does not update the record or the child grids.
    /// </summary>
    void FindSelectedStopType()
    {
      _selectedStopType = null;
      foreach (DataListElement dataListElement in _stopTypeCollection)
      {
        if (string.Compare(dataListElement.Key, _workflowPosition.StopType) == 0)
        {
          _selectedStopType = dataListElement;
          break;
        }
      }
      OnPropertyChanged(() => SelectedStopType);
    }

    /// <summary>
    /// Returns the localized text for the message code, or sourceText when no message file was
    /// resolved.
    /// </summary>
    public string Translate(int iMSGCode, string sourceText)
    {
      if (_msgFile != null)
        return _msgFile.Translate(iMSGCode, sourceText);

      return sourceText;
    }

    ObservableCollection<System.Windows.Controls.Control> _contextMenuDownItems;
    /// <summary>
    /// Built lazily on first read. All three items share ContextMenuDownCommand and differ only in
    /// their CommandParameter.
    /// </summary>
    public ObservableCollection<System.Windows.Controls.Control> ContextMenuDownItems
    {
      get
      {
        if (_contextMenuDownItems == null)
        {
          _contextMenuDownItems = new ObservableCollection<System.Windows.Controls.Control>();
          System.Windows.Controls.MenuItem item = new System.Windows.Controls.MenuItem();
          item.Header = Translate(17600, "Auf die letzte Position");
          item.Command = ContextMenuDownCommand;
          // Paired with the last-position header; this value is passed unchanged to OnMoveItemDown
          // subscribers.
          item.CommandParameter = Int32.MaxValue;
          _contextMenuDownItems.Add(item);

          item = new System.Windows.Controls.MenuItem();
          item.Header = Translate(17601, "5 Positionen nach unten");
          item.Command = ContextMenuDownCommand;
          item.CommandParameter = 5;
          _contextMenuDownItems.Add(item);

          item = new System.Windows.Controls.MenuItem();
          item.Header = Translate(17602, "10 Positionen nach unten");
          item.Command = ContextMenuDownCommand;
          item.CommandParameter = 10;
          _contextMenuDownItems.Add(item);
        }
        return _contextMenuDownItems;
      }
      set
      {
        _contextMenuDownItems = value;
        OnPropertyChanged(() => ContextMenuDownItems);
      }
    }

    RelayCommand _contextMenuDownCommand;
    public RelayCommand ContextMenuDownCommand
    {
      get
      {
        return _contextMenuDownCommand ?? (_contextMenuDownCommand = new RelayCommand(ContextMenuDownCommandMethod));
      }
    }

    /// <summary>
    /// The parameter is cast to int, so every menu item bound to this command must carry an int
    /// CommandParameter; with no subscriber nothing happens.
    /// </summary>
    public void ContextMenuDownCommandMethod(Object param)
    {
      if (OnMoveItemDown != null)
        OnMoveItemDown(this, (int)param);
    }

    ObservableCollection<System.Windows.Controls.Control> _contextMenuUpItems;
    public ObservableCollection<System.Windows.Controls.Control> ContextMenuUpItems
    {
      get
      {
        if (_contextMenuUpItems == null)
        {
          _contextMenuUpItems = new ObservableCollection<System.Windows.Controls.Control>();


          System.Windows.Controls.MenuItem item = new System.Windows.Controls.MenuItem();
          item.Header = Translate(17603, "Auf die erste Position");
          item.Command = ContextMenuUpCommand;
          // 0 goes with the first-position header while 5 and 10 are step counts, so OnMoveItemUp
          // subscribers receive 0 for the first-position choice.
          item.CommandParameter = 0;
          _contextMenuUpItems.Add(item);

          item = new System.Windows.Controls.MenuItem();
          item.Header = Translate(17604, "5 Positionen nach oben");
          item.Command = ContextMenuUpCommand;
          item.CommandParameter = 5;
          _contextMenuUpItems.Add(item);

          item = new System.Windows.Controls.MenuItem();
          item.Header = Translate(17605, "10 Positionen nach oben");
          item.Command = ContextMenuUpCommand;
          item.CommandParameter = 10;
          _contextMenuUpItems.Add(item);

        }
        return _contextMenuUpItems;
      }
      set
      {
        _contextMenuUpItems = value;
        OnPropertyChanged(() => ContextMenuUpItems);
      }
    }

    RelayCommand _contextMenuUpCommand;
    public RelayCommand ContextMenuUpCommand
    {
      get
      {
        return _contextMenuUpCommand ?? (_contextMenuUpCommand = new RelayCommand(ContextMenuUpCommandMethod));
      }
    }

    public void ContextMenuUpCommandMethod(Object param)
    {
      if (OnMoveItemUp != null)
        OnMoveItemUp(this, (int)param);
    }

    /// <summary>
    /// Builds a new list on each call. The Index values 0 to 7 are what gets stored in the record's
    /// OrType, and the names go through Translate.
    /// </summary>
    ObservableCollection<DataListElement> GetOrientationTypeList()
    {
      ObservableCollection<DataListElement> k = new ObservableCollection<DataListElement>();
      DataListElement e = null;
      e = new DataListElement();
      e.Index = 0;
      e.Name = Translate(879, "Nein");
      k.Add(e);

      e = new DataListElement();
      e.Index = 1;
      e.Name = Translate(19314, "X-Achse 180°");
      k.Add(e);

      e = new DataListElement();
      e.Index = 2;
      e.Name = Translate(19315, "Y-Achse 180°");
      k.Add(e);

      e = new DataListElement();
      e.Index = 3;
      e.Name = Translate(19316, "Z-Achse 90°");
      k.Add(e);

      e = new DataListElement();
      e.Index = 4;
      e.Name = Translate(19317, "Z-Achse 180°");
      k.Add(e);

      e = new DataListElement();
      e.Index = 5;
      e.Name = Translate(19318, "Z-Achse 270°");
      k.Add(e);

      e = new DataListElement();
      e.Index = 6;
      e.Name = Translate(19319, "Y-Achse 180° und Z-Achse 90°");
      k.Add(e);

      e = new DataListElement();
      e.Index = 7;
      e.Name = Translate(19320, "Y-Achse 180° und Z-Achse 270°");
      k.Add(e);

      return k;
    }


    /// <summary>
    /// The row counts as changed if its own DataChanged flag is set or any child editor is
    /// changed. The first true result ends the check.
    /// </summary>
    protected override bool GetDataChanged()
    {
      bool changed = base.GetDataChanged();

      if (_conditionsDataFilterViewModel != null && !changed)
        changed = _conditionsDataFilterViewModel.DataChanged;

      if (_workflowOperationCollection != null && !changed)
        changed = _workflowOperationCollection.DataChanged;

      if (_workflowPositioningCollection != null && !changed)
        changed = _workflowPositioningCollection.DataChanged;

      return changed;
    }
    /// <summary>
    /// Reads the editor back from FilterSnapIn. With logic nodes and no stored condition
    /// (ConditionId 0), the condition is saved under a new id one above the current maximum; with
    /// an existing id it is saved in place. With no nodes, the record's ConditionId is reset to 0
    /// before saving.
    /// </summary>
    void SaveCondition()
    {
      ConditionsDataFilterViewModel model = null;
      model = FilterSnapIn as ConditionsDataFilterViewModel;
      if (model != null && model.LogicNodes != null)
      {
        if (model.LogicNodes.Count > 0)
        {
          if (_workflowPosition.ConditionId == 0)
          {
            Conditions conditions = new Conditions(_sqlConnect);
            // Example: if the highest stored id is 41, the condition is saved as 42 and the record
            // then points to 42.
            int maxConditionId = conditions.GetMaxConditionId();
            maxConditionId += 1;

            model.SaveAs(maxConditionId);
            _workflowPosition.ConditionId = maxConditionId;
          }
          else
            model.Save();
        }
        else
        {
          _workflowPosition.ConditionId = 0;
          model.Save();
        }
      }
      // Runs whether or not the branches above saved anything.
      _conditionsDataFilterViewModel.IsChanged = false;
    }
    /// <summary>
    /// The condition is saved first so the record's ConditionId is final before Insert writes the
    /// position; the child grids follow and the flag is cleared last.
    /// </summary>
    public void SaveAll()
    {
      if (_workflowPosition != null)
      {
        SaveCondition();
        _workflowPosition.Insert();
      }

      if (_workflowOperationCollection != null)
      {
        _workflowOperationCollection.SaveAll();
      }
      if (_workflowPositioningCollection != null)
      {

        _workflowPositioningCollection.SaveAll();
      }
      DataChanged = false;
    }

    /// <summary>
    /// Retargets the record to the new workflow and resets ConditionId to 0. SaveCondition then
    /// stores the condition under a fresh id instead of overwriting the source workflow's
    /// condition; if the editor has no nodes, the copy has no condition.
    /// </summary>
    public void SaveAs(string workflowName)
    {
      if (_workflowPosition != null)
      {
        _workflowPosition.Workflow = workflowName;
        _workflowPosition.ConditionId = 0;
        SaveCondition();
        _workflowPosition.Insert();
      }

      if (_workflowOperationCollection != null)
      {
        _workflowOperationCollection.SaveAs(workflowName);
      }

      if (_workflowPositioningCollection != null)
      {
        _workflowPositioningCollection.SaveAs(workflowName);
      }
      DataChanged = false;
    }

    /// <summary>
    /// Created lazily and registered in the base class's Commands collection on first read.
    /// </summary>
    RelayCommand _arrowDownButtonClick;
    public RelayCommand ArrowDownButtonClick
    {
      get
      {
        if (_arrowDownButtonClick == null)
        {
          _arrowDownButtonClick = new RelayCommand(ArrowDownButtonClickMethod);
          this.Commands.Add(_arrowDownButtonClick);
        }
        return _arrowDownButtonClick;
      }
    }
    void ArrowDownButtonClickMethod(Object param)
    {
      if (OnArrowDownButtonClick != null)
        OnArrowDownButtonClick(this, EventArgs.Empty);
    }

    /// <summary>
    /// Created lazily and registered in Commands like the down command; clicking only raises
    /// OnArrowUpButtonClick.
    /// </summary>
    RelayCommand _arrowUpButtonClick;
    public RelayCommand ArrowUpButtonClick
    {
      get
      {
        if (_arrowUpButtonClick == null)
        {
          _arrowUpButtonClick = new RelayCommand(ArrowUpButtonClickMethod);
          this.Commands.Add(_arrowUpButtonClick);
        }
        return _arrowUpButtonClick;
      }
    }

    void ArrowUpButtonClickMethod(Object param)
    {
      if (OnArrowUpButtonClick != null)
        OnArrowUpButtonClick(this, EventArgs.Empty);
    }
  }
}
