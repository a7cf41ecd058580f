/*
 * Represents one workflow step as a grid row. Step number, comment and chosen machine are read
 * from and written to the ICamDlWorkflowStep. Two child grids, for positions and outputs, are
 * built from the step's machine, workflow name and step number. Step number changes reach both
 * grids, and the machine name reaches the position grid, so they stay keyed to this step. Arrow,
 * add-row and remove-row commands only raise events for subscribers. SaveAll and SavaAs insert the
 * step record before saving the child grids, then clear DataChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.PXM;
using imos.MVVMHelper;
using WPFFramework.ContextMenus.DynContextMenus;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel.CAMWorkflows
{
  public class CAMWorkflowStepItemViewModel : GridRowItemViewModel,
                                              IContextMenuHandler,
                                              IGridViewAddNewRowViewModel,
                                              IGridViewRemoveRowViewModel
  {
    /// <summary>
    /// Backing record; every property reads or writes it directly.
    /// </summary>
    ICamDlWorkflowStep _workflowStep;
    /// <summary>
    /// Resolved through the service locator in the constructor and used there to load the machine
    /// list.
    /// </summary>
    IimosDataList _dataList;

    CAMWorkflowPositionCollectionGridViewModel _workflowPositionCollection;
    CAMWorkflowOutputCollectionGridViewModel _workflowOutputCollection;

    public CAMWorkflowPositionCollectionGridViewModel WorkflowPositionCollection
    {
      get
      {
        return _workflowPositionCollection;
      }

      set
      {
        _workflowPositionCollection = value;
      }
    }

    public CAMWorkflowOutputCollectionGridViewModel WorkflowOutputCollection
    {
      get
      {
        return _workflowOutputCollection;
      }

      set
      {
        _workflowOutputCollection = value;
      }
    }

    /// <summary>
    /// Forwards the new step number to both child grids so their rows stay keyed to this step; it
    /// does not mark the row changed, which Number does.
    /// </summary>
    public int Step
    {
      get
      {
        return _workflowStep.Step;

      }



      set
      {
        _workflowStep.Step = value;
        _workflowPositionCollection.Step = _workflowStep.Step;
        if (_workflowOutputCollection != null)
          _workflowOutputCollection.Step = _workflowStep.Step;
        if (_workflowPositionCollection != null)
          _workflowPositionCollection.Step = _workflowStep.Step;
      }
    }

    #region Pfeile
    public event EventHandler OnArrowUpButtonClick;
    public event EventHandler OnArrowDownButtonClick;
    #endregion
    public ViewModelBase SnapIn { get; set; }
    public ViewModelBase OutputSnapIn { get; set; }

    public ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> MachineList { get; set; }

    imos.Data.Model.Basisdaten.DataListElement _selectedMachine;
    public imos.Data.Model.Basisdaten.DataListElement SelectedMachine
    {
      get
      {
        return _selectedMachine;
      }
      // The machine is stored in the record by Name, and only the position grid receives it. The
      // row is marked changed even when the same element is set again.
      set
      {
        _selectedMachine = value;
        DataChanged = true;
        _workflowStep.Machine = _selectedMachine.Name;
        if (_workflowPositionCollection != null)
          _workflowPositionCollection.MachineName = _workflowStep.Machine;
      }
    }

    /// <summary>
    /// Goes through Step so the child grids follow, then marks the row changed and notifies the
    /// view.
    /// </summary>
    public int Number
    {
      get
      {
        return _workflowStep.Step;

      }
      set
      {
        Step = value;
        DataChanged = true;
        OnPropertyChanged(() => Number);
      }
    }

    public override string Name
    {
      get
      {
        return _workflowStep.Comment;
      }
      set
      {
        _workflowStep.Comment = value;
        DataChanged = true;
        OnPropertyChanged(() => Name);
      }
    }

    /// <summary>
    /// False unless the constructor finds the PXM_IS_VISIBLE application setting.
    /// </summary>
    bool _ncDataVisibility;
    public bool NcDataVisibility
    {
      get { return _ncDataVisibility; }

      set { SetProperty(ref _ncDataVisibility, value); }
    }

    #region Construction
    /// <summary>
    /// The machine list is loaded and the current machine found before the child grids are built,
    /// and DataChanged is cleared only once both grids exist.
    /// </summary>
    public CAMWorkflowStepItemViewModel(ICamDlWorkflowStep workflowStep)
    {
      _workflowStep = workflowStep;
      ServiceLocator.TryResolve(out _dataList);
      MachineList = _dataList.GetList(IMOSDATALIST_TYPE.CAM_MACHINE);
      FindSelectedMachine();

      _workflowPositionCollection = new CAMWorkflowPositionCollectionGridViewModel(workflowStep.Machine, workflowStep.Workflow, workflowStep.Step);
      SnapIn = _workflowPositionCollection;

      _workflowOutputCollection = new CAMWorkflowOutputCollectionGridViewModel(workflowStep.Machine, workflowStep.Workflow, workflowStep.Step);
      OutputSnapIn = _workflowOutputCollection;
      DataChanged = false;

      IApplicationSettings settings = null;
      if (ServiceLocator.TryResolve(out settings))
      {
        // A missing setting leaves NcDataVisibility false; a present one goes through
        // Convert.ToBoolean, which accepts a bool, a number or the text True or False.
        object o = settings.GetSetting("PXM_IS_VISIBLE");
        if (o != null)
        {
          NcDataVisibility = System.Convert.ToBoolean(o);
        }
      }
    }
    #endregion
    /// <summary>
    /// The first element whose Name equals the step's Machine becomes the selection. The field is
    /// set directly, so DataChanged is untouched, and with no match the selection stays null.
    /// </summary>
    void FindSelectedMachine()
    {
      foreach (imos.Data.Model.Basisdaten.DataListElement dataListElement in this.MachineList)
      {
        if (String.Compare(dataListElement.Name, _workflowStep.Machine) == 0)
        {
          _selectedMachine = dataListElement;
          return;
        }

      }

    }



    /// <summary>
    /// The row counts as changed if its own flag is set, or else the position grid or the output
    /// grid reports a change; the check stops at the first true result.
    /// </summary>
    protected override bool GetDataChanged()
    {

      bool changed = base.GetDataChanged();

      if (_workflowPositionCollection != null && !changed)
        changed = _workflowPositionCollection.DataChanged;
      if (!changed)
        changed = _workflowOutputCollection.DataChanged;

      return changed;

    }

    /// <summary>
    /// The step record is inserted first, then both child grids save, then the flag is cleared.
    /// </summary>
    public void SaveAll()
    {
      if (_workflowStep != null)
      {

        _workflowStep.Insert();
      }

      if (_workflowPositionCollection != null)
      {
        _workflowPositionCollection.SaveAll();
      }
      if (_workflowOutputCollection != null)
      {
        _workflowOutputCollection.SaveAll();

      }
      DataChanged = false;
    }

    /// <summary>
    /// Retargets the step record to workflowName before inserting it, then has both child grids
    /// save under the same name.
    /// </summary>
    public void SavaAs(string workflowName)
    {
      if (_workflowStep != null)
      {
        _workflowStep.Workflow = workflowName;
        _workflowStep.Insert();
      }

      if (_workflowPositionCollection != null)
      {
        _workflowPositionCollection.SaveAs(workflowName);
      }
      if (_workflowOutputCollection != null)
      {
        _workflowOutputCollection.SaveAs(workflowName);
      }
      DataChanged = false;
    }

    #region Pfeile
    /// <summary>
    /// Created lazily and registered in the base class's Commands collection; clicking only raises
    /// OnArrowDownButtonClick.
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
    #endregion

    #region IContextMenuHandler implementation

    IEnumerable<Object> _contextMenu;
    /// <summary>
    /// Joins the add-row and remove-row menu items of two handlers built for this row. The result
    /// is cached on the first call, so later calls reuse the items built for the first sender.
    /// </summary>
    public IEnumerable<Object> GetMenuItems(Object sender)
    {
      return _contextMenu ?? (_contextMenu =
             (new GridViewAddNewRowContextMenuHandler(this)).GetMenuItems(sender).Concat(
             (new GridViewRemoveRowContextMenuHandler(this)).GetMenuItems(sender)));
    }

    public event EventHandler OnAddNewRow;

    RelayCommand _addNewRowCommand;
    public RelayCommand AddNewRowCommand
    {
      get
      {
        return _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(AddNewRowCommandMethod));
      }
    }

    /// <summary>
    /// Raises OnAddNewRow with this row as sender; the subscriber decides where the new row goes.
    /// </summary>
    void AddNewRowCommandMethod(Object param)
    {
      if (OnAddNewRow != null)
      {
        OnAddNewRow(this, new EventArgs());
      }
    }

    public event EventHandler OnRemoveRow;

    RelayCommand _removeRowCommand;
    public RelayCommand RemoveRowCommand
    {
      get
      {
        return _removeRowCommand ?? (_removeRowCommand = new RelayCommand(RemoveRowCommandMethod));
      }
    }

    /// <summary>
    /// Raises OnRemoveRow with this row as sender; the subscriber does the removal.
    /// </summary>
    void RemoveRowCommandMethod(Object param)
    {
      if (OnRemoveRow != null)
      {
        OnRemoveRow(this, new EventArgs());
      }
    }

    #endregion

  }
}
