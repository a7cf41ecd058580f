/*
 * Holds the viewport rows that belong to one docman layout, loaded from the database by the
 * layout's Name and LNum. Each row is wrapped in a DocmanViewportsItemViewModel that shares this
 * grid's view-name list and functions data. Every change to the row collection disposes the
 * removed rows, marks the grid dirty and renumbers all rows through Clean. New rows are prefilled
 * from the first available view name and function. Paste first resizes the collection to the size
 * of the incoming dictionary, and SaveAsData writes every row under a new name.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Services.Data.Mem;
using imos.MVVMHelper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
  public class DocmanViewportsPropertyGridViewModel : ElementManagerControl.ViewModel.PropertyGridViewModelElements.GridRowItemViewModel
  {
    private IimosDataList _imosDataList;
    private imos.Data.Services.Data.Mem.DocmanFunctionsDataMem _docmanFunctionsDataMem;
    private imos.Data.Model.Basisdaten.IDocmanLayouts _docmanLayouts;
    private System.Collections.ObjectModel.ObservableCollection<DocmanViewportsItemViewModel> _rowCollection;
    private System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> _vNameDataList;

    /// <summary>
    /// Resolved from the ServiceLocator on first use and cached afterwards.
    /// </summary>
    public IimosDataList ImosDataList => this._imosDataList ?? (this._imosDataList = ServiceLocator.Resolve<IimosDataList>());

    public imos.Data.Services.Data.Mem.DocmanFunctionsDataMem DocmanFunctionsDataMem
    {
      get => this._docmanFunctionsDataMem ?? (this._docmanFunctionsDataMem = new imos.Data.Services.Data.Mem.DocmanFunctionsDataMem());
      set => this._docmanFunctionsDataMem = value;
    }

    public ObservableCollection<DocmanViewportsItemViewModel> RowCollection
    {
      get => this._rowCollection;
      set => this._rowCollection = value;
    }

    public IList<GridRowItemViewModel> ListProperties()
    {
      return (IList<ElementManagerControl.ViewModel.PropertyGridViewModelElements.GridRowItemViewModel>) new List<GridRowItemViewModel>((IEnumerable<GridRowItemViewModel>) this.RowCollection);
    }

    /// <summary>
    /// FillPropertyGrid builds and fills RowCollection before the CollectionChanged handler is
    /// attached. Because of that, the initial load does not trigger disposal, dirtiness or
    /// renumbering.
    /// </summary>
    public DocmanViewportsPropertyGridViewModel(
      imos.Data.Model.Basisdaten.IDocmanLayouts docmanLayouts,
      System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> vNameDataList,
      imos.Data.Services.Data.Mem.DocmanFunctionsDataMem docmanFunctionsDataMem)
    {
      this._vNameDataList = vNameDataList;
      this._docmanLayouts = docmanLayouts;
      this._docmanFunctionsDataMem = docmanFunctionsDataMem;
      this.Name = docmanLayouts.Name;
      this.FillPropertyGrid(this.Name);
      if (this._rowCollection == null)
        return;
      this._rowCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(this._rowCollection_CollectionChanged);
    }

    /// <summary>
    /// Starts from empty fields and copies the layout's Name and LNum into them. The name is the
    /// first entry of VNameDataList, if there is one; otherwise VName keeps whatever
    /// ReadEmptyFields set. The function name is the first function listed for the object level set
    /// here. VNum 1 is only provisional: adding to RowCollection fires CollectionChanged, and Clean
    /// renumbers, so with 3 existing rows the new one ends with VNum 4.
    /// </summary>
    public DocmanViewportsItemViewModel CreateNew()
    {
      imos.Data.Model.Basisdaten.DocmanViewports docmanViewports1 = new imos.Data.Model.Basisdaten.DocmanViewports(this._sqlConnect);
      ((ImosDataBase) docmanViewports1).ReadEmptyFields();
      docmanViewports1.Name = this._docmanLayouts.Name;
      docmanViewports1.LNum = this._docmanLayouts.LNum;
      docmanViewports1.ObjectFilter = string.Empty;
      docmanViewports1.VNum = 1;
      imos.Data.Model.Basisdaten.DataListElement dataListElement = Enumerable.FirstOrDefault<imos.Data.Model.Basisdaten.DataListElement>((IEnumerable<imos.Data.Model.Basisdaten.DataListElement>) this.VNameDataList);
      if (dataListElement != null)
        docmanViewports1.VName = dataListElement.Name;
      docmanViewports1.ObjectLevel = 2200;
      imos.Data.Model.Basisdaten.IDocmanFunctions docmanFunctions = Enumerable.FirstOrDefault<imos.Data.Model.Basisdaten.IDocmanFunctions>(this.DocmanFunctionsDataMem.GetListByObjectLevel(docmanViewports1.ObjectLevel));
      if (docmanFunctions != null)
        docmanViewports1.FunctionName = docmanFunctions.FunctionName;
      DocmanViewportsItemViewModel docmanViewportsItemViewModel = new DocmanViewportsItemViewModel(this, (imos.Data.Model.Basisdaten.IDocmanViewports) docmanViewports1, this._vNameDataList, this.DocmanFunctionsDataMem);
      this.RowCollection.Add(docmanViewportsItemViewModel);
      return docmanViewportsItemViewModel;
    }

    /// <summary>
    /// The copy is appended at the end, already renumbered by the add, and the source row's
    /// copy/paste values are then applied to it.
    /// </summary>
    public void Duplicate(DocmanViewportsItemViewModel child)
    {
      object copyPasteValue = child.GetCopyPasteValue();
      this.CreateNew().SetCopyPasteValue(copyPasteValue);
    }

    /// <summary>
    /// Removal fires CollectionChanged, which disposes the removed row and renumbers the rows that
    /// remain.
    /// </summary>
    public void Remove(DocmanViewportsItemViewModel child)
    {
      this._rowCollection.Remove(child);
    }

    /// <summary>
    /// Renumbers VNum 1 to n in collection order and brings each row's LNum in line with the
    /// layout. For example, removing the middle row of three leaves VNum 1 and 2.
    /// </summary>
    public void Clean()
    {
      int num = 1;
      foreach (DocmanViewportsItemViewModel rowViewModel in (Collection<DocmanViewportsItemViewModel>) this.RowCollection)
      {
        rowViewModel.LNum = this._docmanLayouts.LNum;
        rowViewModel.VNum = num++;
        rowViewModel.Clean();
      }
    }

    /// <summary>
    /// Disposes the rows listed in OldItems, then marks the grid dirty and renumbers. A Reset
    /// notification carries no OldItems, so nothing is disposed in that case.
    /// </summary>
    private void _rowCollection_CollectionChanged(
      object sender,
      NotifyCollectionChangedEventArgs e)
    {
      if (e.OldItems != null)
      {
        foreach (object oldItem in (IEnumerable) e.OldItems)
          (oldItem as ElementManagerControl.ViewModel.PropertyGridViewModelElements.GridRowItemViewModel).Dispose();
      }
      this.DataChanged = true;
      this.Clean();
    }

    /// <summary>
    /// Replaces RowCollection with a freshly loaded one, holding one row per viewport record that
    /// matches the layout's Name and LNum.
    /// </summary>
    public override void FillPropertyGrid(string name)
    {
      this.RowCollection = new ObservableCollection<DocmanViewportsItemViewModel>();
      foreach (imos.Data.Model.Basisdaten.IDocmanViewports _docmanViewports in new DocmanViewportsCollection(this._sqlConnect).GetimosDataCollectionByNameAndLNum(this._docmanLayouts.Name, this._docmanLayouts.LNum))
      {
        DocmanViewportsItemViewModel viewportsItemViewModel = new DocmanViewportsItemViewModel(this, _docmanViewports, this._vNameDataList, this.DocmanFunctionsDataMem);
        this.RowCollection.Add(viewportsItemViewModel);
      }
    }

    public override ImosDataBase GetMainDataBaseItem() => (ImosDataBase) null;

    /// <summary>
    /// The grid counts as changed if any row reports DataChanged. The loop stops at the first such
    /// row.
    /// </summary>
    protected override bool GetDataChanged()
    {
      bool dataChanged = false;
      foreach (ViewModelBase viewModelBase in (Collection<DocmanViewportsItemViewModel>) this.RowCollection)
      {
        if (viewModelBase.DataChanged)
        {
          dataChanged = true;
          break;
        }
      }
      return dataChanged;
    }

    /// <summary>
    /// Saves rows in collection order. On success DataChanged is cleared and true is returned. An
    /// exception is logged with the name and rethrown, leaving DataChanged as it was; rows saved
    /// before the failing one stay saved.
    /// </summary>
    public bool SaveAsData(string name)
    {
      bool flag = true;
      try
      {
        foreach (DocmanViewportsItemViewModel rowViewModel in (Collection<DocmanViewportsItemViewModel>) this.RowCollection)
          rowViewModel.SaveAs(name);
        this.DataChanged = false;
      }
      catch (Exception ex)
      {
        imosLogging.Log(CoderE.WPFFramework, ex, string.Format("DocmanViewports {0} save failed!", (object) name));
        throw ex;
      }
      if (!flag)
        this.DataChanged = true;
      return flag;
    }

    public System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> VNameDataList
    {
      get => this._vNameDataList;
      // The same list instance is pushed to every existing row, so all rows and later CreateNew
      // calls share it.
      set
      {
        this._vNameDataList = value;
        foreach (DocmanViewportsItemViewModel rowViewModel in (Collection<DocmanViewportsItemViewModel>) this.RowCollection)
          rowViewModel.VNameDataList = value;
      }
    }

    public override object GetCopyPasteValue()
    {
      return (object) WPFFramework.ViewModel.CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds((IEnumerable<object>) this.RowCollection);
    }

    /// <summary>
    /// A value that is not a dictionary, or a missing RowCollection, makes this a no-op. Rows are
    /// first trimmed from the end, then added with CreateNew until the counts match. With 5 rows
    /// and 3 entries, rows 5 and 4 are removed; with 2 rows and 4 entries, two rows are created.
    /// Each add or remove triggers Clean. The values are then applied by row id to the resized
    /// collection.
    /// </summary>
    public override void SetCopyPasteValue(object value)
    {
      if (!(value is Dictionary<string, object> dict) || this.RowCollection == null)
        return;
      for (int count = this.RowCollection.Count; count > dict.Count; count = this.RowCollection.Count)
        this.RowCollection.RemoveAt(count - 1);
      for (int count = this.RowCollection.Count; count < dict.Count; count = this.RowCollection.Count)
        this.CreateNew();
      WPFFramework.ViewModel.CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(dict, (Func<IEnumerable<object>>) (() => (IEnumerable<object>) this.RowCollection));
    }

    /// <summary>
    /// The handler is detached before the rows are disposed. Rows are disposed directly and never
    /// removed from the collection, so they go through no CollectionChanged handling and are not
    /// renumbered.
    /// </summary>
    protected override void Deinitialize()
    {
      base.Deinitialize();
      this._rowCollection.CollectionChanged -= new NotifyCollectionChangedEventHandler(this._rowCollection_CollectionChanged);
      foreach (DocmanViewportsItemViewModel rowViewModel in (Collection<DocmanViewportsItemViewModel>) this.RowCollection)
        rowViewModel.Dispose();
    }
  }
}
