/*
 * Manages the rows of a property grid for the workgroup steps stored under one name, loading them
 * from the database and saving them back. FillPropertyGrid disposes any existing rows, loads the
 * workgroups for the name and wraps each one in a BearbeitungsgruppenStepItemViewModel. It
 * subscribes to each row's add, remove and duplicate events, which route back into AddNewConnector
 * or a removal from the collection. SaveAll deletes the stored workgroups for the name and
 * rewrites every row with Machining_Seq renumbered from zero, while SaveAs writes the rows under
 * another name without deleting anything. Deinitialize disposes the rows and sets the collection
 * to null, and a second class supplies a translated "Type" label.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imosLibrary;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using WPFFramework.HelperClassen;
using imos.MVVMHelper;
using static ElementManagerControl.ViewModel.ContentBaseItemViewModel;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
  public class BearbeitungsgruppenStepCollectionGridViewModel : BasePropertyGridViewModel, IGridExpandedStateRows
  {

    #region Class BearbeitungsgruppenStepConnectGrid;
    /// <summary>
    /// Fixed at construction. SaveAll passes it to the delete, so rows always go back under the
    /// name the grid was opened with.
    /// </summary>
    private string _workgroupName = string.Empty;

    private FavoriteComboBoxPropertyViewModel _favCombo = null;

    private ObservableCollection<BearbeitungsgruppenStepItemViewModel> _workflowStepCollection = new ObservableCollection<BearbeitungsgruppenStepItemViewModel>();
    public ObservableCollection<BearbeitungsgruppenStepItemViewModel> WorkflowStepCollection
    {
      get
      {
        return _workflowStepCollection;
      }

      set
      {
        _workflowStepCollection = value;
      }
    }


    /// <summary>
    /// GetIsError reads this count, so an empty grid is reported as an error.
    /// </summary>
    public int CountWorkflowSteps
    {
      get
      {
        return _workflowStepCollection.Count; 
      }
    }
    #endregion

    #region  ST4
    public BearbeitungsgruppenStepItemViewModel WorkgroupSelected
    {
      get;
      set;
    }
    #endregion

    private bool _enable = false;

    #region Construct
    public BearbeitungsgruppenStepCollectionGridViewModel(string workfgroupName)
     : base()
    {
      Name = workfgroupName;
      _enable = true;
      _workgroupName = workfgroupName;
      FillPropertyGrid(_workgroupName);
      // The handler is attached only after the initial FillPropertyGrid, so the first load does
      // not set DataChanged. Later reloads, removals and inserts do set it.
      _workflowStepCollection.CollectionChanged += WorkflowStepCollectionChanged;
    }
    #endregion

    #region  ST4
    public bool Enabled
    {
      get
      {
        return _enable;
      }
    }
    #endregion

    #region  ST4 Destroy
    /// <summary>
    /// Disposes each row, sets its slot to null and then clears the list. While the change handler
    /// is attached, each of these steps raises CollectionChanged.
    /// </summary>
    private void DestroyStepCollection()
    {
      if (_workflowStepCollection != null)
      {
        for (int i = 0; i < _workflowStepCollection.Count; i++)
        {
          if (_workflowStepCollection[i] != null)
          {
            _workflowStepCollection[i].Dispose();
            _workflowStepCollection[i] = null;
          }
        }
        if (_workflowStepCollection.Count > 0)
        {
          _workflowStepCollection.Clear();
        }
      }
    }

    /// <summary>
    /// Rows are disposed while the collection is still referenced. The handler is detached before
    /// the field is set to null, so the base class deinitializes after the rows are gone.
    /// </summary>
    protected override void Deinitialize()
    {
      DestroyStepCollection();
      if (_workflowStepCollection != null)
      {
        _workflowStepCollection.CollectionChanged -= WorkflowStepCollectionChanged;
        _workflowStepCollection = null;
      }
      base.Deinitialize();
    }
    #endregion

    #region  EventHandler
    //DataChanged wird gesetzt wenn die NotifyCollectionChangedEventHandler gefeuert wird
    private void WorkflowStepCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      DataChanged = true;
    }
    #endregion

    //set favcombo 
    public override void SetPropertyGrid(SelectedObjItemType type, string name, string fieldId)
    {
      if (_favCombo != null)
      { _favCombo.SelectItemByName(name); }
    }
    /// <summary>
    /// The name argument selects which workgroups are loaded, and any rows already present are
    /// disposed first.
    /// </summary>
    public override void FillPropertyGrid(string name)
    {
      DestroyStepCollection();

      // Copying into a collection enumerates the loaded workgroups once, before any rows are
      // built.
      ObservableCollection<imos.Data.Model.Basisdaten.IWorkgroup> worklist = new ObservableCollection<imos.Data.Model.Basisdaten.IWorkgroup>(LoadWorkgroupCollection(name));
      BearbeitungsgruppenStepItemViewModel tmpBearbeitungsgruppenStepItemTile = null;
      foreach (imos.Data.Model.Basisdaten.IWorkgroup workflow in worklist)
      {
        tmpBearbeitungsgruppenStepItemTile = new BearbeitungsgruppenStepItemViewModel(workflow);
        tmpBearbeitungsgruppenStepItemTile.OnAddNewRow += (OnAddNewRowMethod);
        tmpBearbeitungsgruppenStepItemTile.OnRemoveRow += (OnRemoveRowMethod);
        tmpBearbeitungsgruppenStepItemTile.OnDuplicateRow += (OnDuplicateRowMethod);
        _workflowStepCollection.Add(tmpBearbeitungsgruppenStepItemTile);
      }
    }

    /// <summary>
    /// The sender is cast to a row and removed. If it is not in the collection, the collection is
    /// left unchanged.
    /// </summary>
    private void OnRemoveRowMethod(object sender, EventArgs e)
    {
      _workflowStepCollection.Remove(sender as BearbeitungsgruppenStepItemViewModel);
    }

    private void OnAddNewRowMethod(object sender, EventArgs e)
    {
      AddNewConnector();
    }

    /// <summary>
    /// The copy is inserted directly after the original. It then receives the original's values
    /// through the copy-paste pair, which overwrite the defaults AddNewConnector gave it.
    /// </summary>
    private void OnDuplicateRowMethod(object sender, EventArgs e)
    {
      BearbeitungsgruppenStepItemViewModel orgItem = sender as BearbeitungsgruppenStepItemViewModel;
      if (orgItem != null)
      {
        BearbeitungsgruppenStepItemViewModel newItem =  AddNewConnector(orgItem);
        if (newItem != null)
        {
          //Copy properties of the original item
          object copyPasteObj = orgItem.GetCopyPasteValue();
          newItem.SetCopyPasteValue(copyPasteObj);
        }
      }
    }

    /// <summary>
    /// Maps two favorite list types to item types. Any other type yields null.
    /// </summary>
    private SelectedObjItemType? getRight(EnumShare.FavoriteListType type)
    {
      SelectedObjItemType? retval = null;
      switch (type)
      {
        case FavoriteListType.BEARBEITUNGSGRUPPE:
          retval = SelectedObjItemType.LAYOUT_FILTER_WORKFLOW;
          break;
        case FavoriteListType.STEP:
          retval = SelectedObjItemType.INTERFACE;
          break;
      }
      return retval;
    }

    private IEnumerable<imos.Data.Model.Basisdaten.IWorkgroup> LoadWorkgroupCollection(string workGroup)
    {
      var col = new imos.Data.Model.Basisdaten.WorkgroupCollection(_sqlConnect);
      return col.GetimosDataCollection(workGroup);
    }

#region SaveData

    /// <summary>
    /// Reports write protection as soon as any row's workgroup has Sys set. A null collection
    /// yields NONE.
    /// </summary>
    public StatusFlags GetStatus()
    {
      StatusFlags retval = StatusFlags.NONE;
      if (_workflowStepCollection != null)
      {
        if (_workflowStepCollection.Any(item => item.WorkGroup != null && item.WorkGroup.Sys == true))
        {
          retval |= StatusFlags.DATA_WRITE_PROTECTED;
        }
      }
      return retval;
    }

    public override imos.Data.ImosDataBase GetMainDataBaseItem()
    {
      imos.Data.ImosDataBase res = null;
      if (_workflowStepCollection != null)
      {
        // Any stops at the first row whose item is not null. For rows [null, A giving null, B
        // giving X] the result is X, and if no row gives an item the result is null.
        _workflowStepCollection.Any(item =>
        {
          if (item != null)
          {
            res = item.GetMainDataBaseItem();
          }
          return res != null;
        });
      }
      return res;
    }

    public void SaveAll()
    {
      //beim speichern soll Machining_Seq immer fortlaufend gespeichert werden
      int i = 0;

      //alle gewünschten bearbeitungsgruppen löschen
      imos.Data.Model.Basisdaten.WorkgroupCollection.Delete(_sqlConnect, _workgroupName);

      //jetzt alle vorhandenen Bearbeitungsgruppen speichern
      foreach (BearbeitungsgruppenStepItemViewModel item in _workflowStepCollection)
      {
        // For three rows in grid order this writes 0, 1, 2. Because the delete ran first, rows
        // removed from the grid are gone from storage after the save.
        item.WorkGroup.Machining_Seq = i++;
        item.SaveAll();
      }


      // The flag is cleared only after every row has been written. An exception from a row leaves
      // it set.
      DataChanged = false;
    }

    /// <summary>
    /// Speichert alle Workflows unter anderem Namen ab
    /// </summary>
    /// <param name="workflowName"></param>
    public void SaveAs(string workflowName)
    {
      int i = 0;
      foreach (BearbeitungsgruppenStepItemViewModel item in _workflowStepCollection)
      {
        // Each row is saved under the new name. No rows are deleted and Machining_Seq is
        // renumbered from zero in grid order, as in SaveAll.
        item.WorkGroup.Machining_Seq = i++;
        item.SavaAs(workflowName);
      }
      DataChanged = false;
    }

    /// <summary>
    /// Only the rows' own flags count here, and the loop stops at the first row that reports a
    /// change.
    /// </summary>
    protected override bool GetDataChanged()
    {
      bool retVal = false;
      foreach (BearbeitungsgruppenStepItemViewModel item in WorkflowStepCollection)
      {
        if (item.DataChanged)
        {
          retVal = true;
          break;
        }
      }
      return retVal;
    }
    #endregion

    /// <summary>
    /// Appends a blank row at the end.
    /// </summary>
    public void AddNewConnector()
    {
      AddNewConnector(null);
    }

    /// <summary>
    /// Es wird ein neues Element erzeugt und in die Liste hinzugefügt.
    /// insertAfter gibt an an welchem Index einfügen, wird hier null übergeben wird das Element immer am Ende angefügt.
    /// </summary>
    /// <param name="insertAfter"></param>
    /// <returns></returns>
    private BearbeitungsgruppenStepItemViewModel AddNewConnector(BearbeitungsgruppenStepItemViewModel insertAfter)
    {
      BearbeitungsgruppenStepItemViewModel res = null;
      if (_workflowStepCollection != null)
      {
        // -1 means append. This happens when insertAfter is null, and also when it is not in the
        // collection because IndexOf returns -1.
        int insertIndex = insertAfter != null ? _workflowStepCollection.IndexOf(insertAfter) : -1;
        int count = _workflowStepCollection.Count();
        // New rows default to Machining 1 unless they are placed after a row with a workgroup,
        // whose Machining value is then copied.
        int machining = 1;

        if (insertAfter != null)
        {
          if (insertAfter.WorkGroup != null)
          {
            machining = insertAfter.WorkGroup.Machining;
          }
        }

        //ST4
        imos.Data.Model.Basisdaten.Workgroup bg = new imos.Data.Model.Basisdaten.Workgroup(_sqlConnect);
        // The workgroup starts from empty fields and is stored under this grid's Name.
        bg.ReadEmptyFields();
        bg.Name = this.Name;
        // A new row gets the current row count as its sequence even when it is inserted in the
        // middle, or the same count as a row left after a removal. SaveAll and SaveAs renumber
        // all rows, so this value is only kept until the next save.
        bg.Machining_Seq = count;
        bg.Machining = machining;

        res = new BearbeitungsgruppenStepItemViewModel(bg);
        res.OnAddNewRow += OnAddNewRowMethod;
        res.OnRemoveRow += OnRemoveRowMethod;
        res.OnDuplicateRow += OnDuplicateRowMethod;
        // New rows open expanded.
        res.IsExpanded = true;
        // With 3 rows, inserting after index 1 gives index 2, which is less than 3, so the row is
        // inserted there. Inserting after index 2 gives 3, which is not less than 3, so the row is
        // appended.
        if (insertIndex >= 0)
        {
          insertIndex = insertIndex + 1;
          if (insertIndex < _workflowStepCollection.Count)
          {
            _workflowStepCollection.Insert(insertIndex, res);
          }
          else
          {
            _workflowStepCollection.Add(res);
          }
        }
        else
        {
          _workflowStepCollection.Add(res);
        }


        // Signals a change to the whole collection property in addition to the collection's own
        // change event.
        OnPropertyChanged(() => WorkflowStepCollection);
      }
      return res;
    }

    /// <summary>
    /// Stores the flag and notifies listeners of Enabled.
    /// </summary>
    public void SetEnabled(bool value)
    {
      _enable = value;
      OnPropertyChanged(() => Enabled);
    }

    /// <summary>
    /// Passes the flag down to every row but always clears this grid's own DataChanged, whatever
    /// value is passed.
    /// </summary>
    public override void SetChange(bool changed)
    {
      foreach (BearbeitungsgruppenStepItemViewModel itm in WorkflowStepCollection)
      {
        itm.SetChange(changed);
      }
      DataChanged = false;
    }

    /// <summary>
    /// Returns a new list holding the same row objects, in grid order.
    /// </summary>
    public IList<GridRowItemViewModel> GetListProperties()
    {
      var retVal = new List<GridRowItemViewModel>();
      foreach (BearbeitungsgruppenStepItemViewModel bg in WorkflowStepCollection)
      {
        retVal.Add(bg);
      }
      return retVal;
    }

    protected override bool GetIsError()
    {
      return CountWorkflowSteps == 0;
    }

    public override List<GridRowItemViewModel> GetTableRowItems()
    {
      return WorkflowStepCollection.ToList<GridRowItemViewModel>();
    }

    /// <summary>
    /// Always reports that rows exist, even when the collection is empty.
    /// </summary>
    public override bool ExistsRowItems()
    {
      return true;
    }
  }

  /// <summary>
  /// Supplies a translated label for the grid's type column.
  /// </summary>
  public class BearbeitungsgruppenStepCollectionTranslationGridViewModel : ViewModelBaseTranslate
  {
    public string Type
    {
      get
      {
        // Passes a text key and the default text "Type" to Translate.
        return Translate(1040, "Type");
      }
    }

  }
}
