/*
 * Loads the output attributes of one workflow station, each wrapped in a CamWorkflowAttributeParam
 * that carries its own Changed flag. Change tracking starts after the load, so only later adds and
 * removes set DataChanged. GetDataChanged also reports a change when any row is flagged. The add
 * command creates an empty attribute for this workflow and step. SaveAll and SaveAs insert every
 * attribute and clear both the row flags and the grid flag.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using imos.Data;
using imos.Data.Model.PXM;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel.CAMWorkflows
{
  /// <summary>
  /// The output attributes of one workflow station, each row an attribute name and its value.
  /// </summary>
  public class CAMWorkflowOutputCollectionGridViewModel : BasePropertyGridViewModel
  {
    ObservableCollection<ICamWorkflowAttributeParam> _outputCollection = new ObservableCollection<ICamWorkflowAttributeParam>();

    string _machineName;
    string _workflow;
    int _step;

    public ObservableCollection<ICamWorkflowAttributeParam> OutputCollection
    {
      get { return _outputCollection; }
      set { _outputCollection = value; }
    }

    public int Step
    {
      get { return _step; }
      set
      {
        // Rows follow the station number, so a moved station writes its attributes under the new
        // step.
        _step = value;
        foreach (ICamWorkflowAttributeParam output in _outputCollection)
          output.DatabaseAttribute.Step = value;
      }
    }

    public CAMWorkflowOutputCollectionGridViewModel(string machineName, string workflowName, int step)
    {
      _machineName = machineName;
      _workflow = workflowName;
      _step = step;

      FillPropertyGrid(_workflow);
      // Attached after loading, so the loaded rows do not count as a change.
      _outputCollection.CollectionChanged += OutputCollectionChanged;
    }

    public override ImosDataBase GetMainDataBaseItem()
    {
      return null;
    }

    public override void FillPropertyGrid(string workflowName)
    {
      // The cast expects the collection to yield CamDlWorkflowOutputAttr objects. Any other
      // ICamDlWorkflowOutputAttr would throw InvalidCastException.
      foreach (ICamDlWorkflowOutputAttr attribute in new CamDlWorkflowOutputAttrCollection(_sqlConnect, _workflow, _step).GetimosDataCollection())
        _outputCollection.Add(new CamWorkflowAttributeParam { DatabaseAttribute = (CamDlWorkflowOutputAttr)attribute });
    }

    void OutputCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      DataChanged = true;
    }

    protected override bool GetDataChanged()
    {
      // A row flagged Changed counts even when the collection itself did not change. Otherwise the
      // grid's own flag decides.
      foreach (ICamWorkflowAttributeParam output in _outputCollection)
      {
        if (output.Changed)
          return true;
      }
      return base.GetDataChanged();
    }

    RelayCommand _addNewOutputButtonClick;
    public RelayCommand AddNewOutputButtonClick
    {
      get
      {
        // The command is created and registered in Commands on the first read; later reads return
        // the same instance.
        if (_addNewOutputButtonClick == null)
        {
          _addNewOutputButtonClick = new RelayCommand(AddNewOutputButtonClickMethod);
          Commands.Add(_addNewOutputButtonClick);
        }
        return _addNewOutputButtonClick;
      }
    }

    void AddNewOutputButtonClickMethod(object param)
    {
      CamDlWorkflowOutputAttr attribute = new CamDlWorkflowOutputAttr(_sqlConnect);
      attribute.ReadEmptyFields();
      attribute.Workflow = _workflow;
      attribute.Step = _step;
      // The new row is flagged Changed, and the Add also sets DataChanged through the collection
      // handler.
      _outputCollection.Add(new CamWorkflowAttributeParam { DatabaseAttribute = attribute, Changed = true });
      OnPropertyChanged(() => OutputCollection);
    }

    public void SaveAll()
    {
      foreach (ICamWorkflowAttributeParam output in _outputCollection)
      {
        output.DatabaseAttribute.Insert();
        // Flags are cleared after each insert, so GetDataChanged reports false once all rows are
        // saved.
        output.Changed = false;
      }
      DataChanged = false;
    }

    public void SaveAs(string workflowName)
    {
      foreach (ICamWorkflowAttributeParam output in _outputCollection)
      {
        // The name changes on the attribute objects themselves, so the rows stay under the new
        // workflow afterwards.
        output.DatabaseAttribute.Workflow = workflowName;
        output.DatabaseAttribute.Insert();
        output.Changed = false;
      }
      DataChanged = false;
    }
  }
}
