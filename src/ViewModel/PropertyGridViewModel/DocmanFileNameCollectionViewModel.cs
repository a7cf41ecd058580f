/*
 * Lets the user edit the file-name attribute rows of one docman layout, together with two
 * layout-level fields: a main-viewport combo box and a fill-character text box. The constructor
 * loads the rows whose LNum matches the layout and builds the combo items from the shared viewport
 * collection. It also subscribes to data changes of whichever viewport is flagged as main.
 * Choosing a main viewport goes through SetComboBoxValue, then SetMainViewport, then
 * UpdateCondType, which copies that viewport's CondType onto every row; an "ObjectLevel" change on
 * the main viewport does the same copy. Rows raise add, remove and move events that this view
 * model handles by changing the collection, renumbering rows and marking data as changed, and
 * copy/paste treats the rows plus the two snap-ins as one ordered list. A second class supplies
 * translated column captions.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Media;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
  /// <summary>
  /// Generic getters and setters from the base class are routed here by the private FIELD_ID enum
  /// and accept only IDocmanLayouts data, so each field has a typed private overload that does the
  /// work.
  /// </summary>
  public class DocmanFileNameCollectionViewModel : BasePropertyGridViewModel
  {
    private ValuePropertyViewModel _fillCharSnapIn = null;
    private ComboBoxPropertyViewModel _mainViewportSnapIn = null;
    /// <summary>
    /// Supplies the layout name used to load rows and the LNum that decides which loaded rows
    /// belong to this layout.
    /// </summary>
    private IDocmanLayouts _docmanLayouts;
    /// <summary>
    /// Viewport collection handed in by the caller; the first item with IsMainView set is treated
    /// as the main viewport by every lookup here.
    /// </summary>
    private ObservableCollection<DocmanViewportsItemViewModel> _docmanViewportsItemViewModels;
    public ValuePropertyViewModel FillCharSnapIn
    {
      get
      {
        return _fillCharSnapIn;
      }
      set
      {
        SetProperty(ref _fillCharSnapIn, value, () => FillCharSnapIn);
      }
    }
    public ComboBoxPropertyViewModel MainViewportSnapIn
    {
      get
      {
        return _mainViewportSnapIn;
      }
      set
      {
        SetProperty(ref _mainViewportSnapIn, value, () => MainViewportSnapIn);
      }
    }
    #region ObservableCollection to List
    /// <summary>
    /// Builds fresh combo items in viewport order, using each VNum as Index and its text as Name
    /// and Key; VNum 3 gives Name "3", Key "3", Index 3.
    /// </summary>
    private ObservableCollection<DataListElement> GetViewportDataList()
    {
      ObservableCollection<DataListElement> obsCollection = new ObservableCollection<DataListElement>();
      foreach (DocmanViewportsItemViewModel vm in _docmanViewportsItemViewModels)
      {
        string s = vm.VNum.ToString();
        obsCollection.Add(new DataListElement() { Name = s, Index = vm.VNum, Key = s });
      }
      return obsCollection;
    }
    #endregion
    /// <summary>
    /// The Gen listener is attached only to the current main viewport, so it is removed before the
    /// flags change and attached again afterwards. Without this, the old main viewport would keep
    /// the handler and the new one would get none. If no VNum matches, the old flag is still
    /// cleared and no viewport is main.
    /// </summary>
    private void SetMainViewport(int mainViewport)
    {
      UnRegisterDocmanViewportsItemViewModelsListener();
      foreach (DocmanViewportsItemViewModel vm in _docmanViewportsItemViewModels)
      {
        // Make the selected item the main viewport.
        if (vm.VNum == mainViewport)
        {
          vm.IsMainView = true;
        }
        else if (vm.IsMainView) // reset the old main viewport.
        {
          vm.IsMainView = false;
        }
      }
      RegisterDocmanViewportsItemViewModelsListener();
    }
    /// <summary>
    /// Assigns the layout number of the current layout to every item of the file name collection.
    /// </summary>
    public void Clean()
    {
      // Changes only the LNum of the row view models in memory; nothing is written until Save or
      // SaveAs.
      foreach (DocmanFileNameItemViewModel vm in FileNameCollection)
      {
        vm.LNum = _docmanLayouts.LNum;
      }
    }
    /// <summary>
    /// Returns null when no viewport carries the main flag.
    /// </summary>
    private DocmanViewportsItemViewModel GetMainViewportDocmanViewportsItemViewModel()
    {
      return (from vm in _docmanViewportsItemViewModels
              where vm.IsMainView
              select vm).FirstOrDefault();
    }
    /// <summary>
    /// 0 stands for "no main viewport" and is what the combo box receives through GetComboBoxValue.
    /// </summary>
    private int GetMainViewport()
    {
      DocmanViewportsItemViewModel vm = GetMainViewportDocmanViewportsItemViewModel();
      if (vm == null)
      {
        return 0;
      }
      else
      {
        return vm.VNum;
      }
    }
    /// <summary>
    /// Updates the ConditionType(CondType) of all the file name items, it sets the CondType value of the main viewport to every item.
    /// </summary>
    private void UpdateCondType()
    {
      // Runs after SetMainViewport, so this lookup already sees the newly flagged viewport.
      DocmanViewportsItemViewModel viewportVM = GetMainViewportDocmanViewportsItemViewModel();
      foreach (DocmanFileNameItemViewModel vm in _fileNameCollection)
      {
        //update the CondType !!! Main Viewport !!!
        vm.CondType = viewportVM.CondType;
      }
    }
    private string _name = string.Empty;
    /// <summary>
    /// Created at declaration so FillPropertyGrid can add rows while the constructor runs; a row's
    /// position in this collection is what RefreshNumber turns into its Number.
    /// </summary>
    private ObservableCollection<DocmanFileNameItemViewModel> _fileNameCollection = new ObservableCollection<DocmanFileNameItemViewModel>();
    public ObservableCollection<DocmanFileNameItemViewModel> FileNameCollection
    {
      get
      {
        return _fileNameCollection;
      }
      set
      {
        _fileNameCollection = value;
      }
    }
    /// <summary>
    /// The order of steps matters: _docmanLayouts must be set before FillPropertyGrid reads its
    /// LNum and Name, and the listener is registered before the combo box is built from the current
    /// viewports.
    /// </summary>
    public DocmanFileNameCollectionViewModel(IDocmanLayouts docmanLayouts, ObservableCollection<DocmanViewportsItemViewModel> docmanViewportsItemViewModels)
      : base()
    {
      _docmanLayouts = docmanLayouts;
      _docmanViewportsItemViewModels = docmanViewportsItemViewModels;
      // Keeps the combo items in step with viewports being added to or removed from the shared
      // collection.
      _docmanViewportsItemViewModels.CollectionChanged += _docmanViewportsItemViewModels_CollectionChanged;
      _name = _docmanLayouts.Name;
      FillPropertyGrid(_name);
      RegisterDocmanViewportsItemViewModelsListener();
      MainViewportSnapIn = CreateComboBox(30093, "Main Viewport", FIELD_ID.MAIN_VIEWPORT, _docmanLayouts, GetViewportDataList());
      FillCharSnapIn = CreateTextBox(2858, "Füllzeichen", FIELD_ID.FUELL_ZEICHEN, _docmanLayouts);
    }
    private void RegisterDocmanViewportsItemViewModelsListener()
    {
      DocmanViewportsItemViewModel vm = GetMainViewportDocmanViewportsItemViewModel();
      if (vm != null)
      {
        vm.Gen.OnDataChanged += Gen_OnDataChanged;
      }
    }
    private void UnRegisterDocmanViewportsItemViewModelsListener()
    {
      DocmanViewportsItemViewModel vm = GetMainViewportDocmanViewportsItemViewModel();
      if (vm != null)
      {
        vm.Gen.OnDataChanged -= Gen_OnDataChanged;
      }
    }
    /// <summary>
    /// Forwards the changed field name as a property change and marks this grid dirty. Only an
    /// "ObjectLevel" change triggers extra work: the main viewport's CondType is copied onto every
    /// row.
    /// </summary>
    private void Gen_OnDataChanged(object sender, ElementManagerControl.HelperClassen.FieldGenerators.DataChangedEventArgs e)
    {
      OnPropertyChanged(e.ValueField);
      DataChanged = true;
      switch (e.ValueField)
      {
        case "ObjectLevel":
          {
            // Main Viewport changed.
            DocmanViewportsItemViewModel vm = GetMainViewportDocmanViewportsItemViewModel();
            foreach (DocmanFileNameItemViewModel docmanVM in FileNameCollection)
            {
              docmanVM.CondType = vm.CondType;
            }
            break;
          }
      }
    }
    /// <summary>
    /// Rebuilds the combo items and keeps the selection by matching Index (the VNum), because the
    /// new DataListElement objects are not the old instances. For example, if VNum 2 was selected
    /// and viewport 1 is removed, the new element with Index 2 is selected again. If the selected
    /// viewport is gone, SelectedItem keeps the old element.
    /// </summary>
    private void _docmanViewportsItemViewModels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      ObservableCollection<DataListElement> newMainViewport = GetViewportDataList();
      DataListElement oldSelectedItem = MainViewportSnapIn.SelectedItem; // get the oldSelected
      if (oldSelectedItem != null)
      {
        DataListElement equalItem = newMainViewport.FirstOrDefault(dle => dle.Index == oldSelectedItem.Index); // search for the same item in the new collection
        if (equalItem != null)
        {
          MainViewportSnapIn.SelectedItem = equalItem; // set the selectedItem
        }
      }
      MainViewportSnapIn.Items = newMainViewport;
    }
    /// <summary>
    /// Loads every attribute record stored under the name and keeps only those with the layout's
    /// LNum. Each kept record is wrapped with the main viewport's CondType, or -1 when no viewport
    /// is main, and wired to the same four row events as new rows. Each call appends rows and adds
    /// another CollectionChanged handler.
    /// </summary>
    override public void FillPropertyGrid(string name)
    {
      DocmanViewportsItemViewModel docmanViewportsItem = GetMainViewportDocmanViewportsItemViewModel();
      IEnumerable<IDocmanFileNameAttr> docmanFileNameAttrList = new DocmanFileNameAttrCollection(_sqlConnect, name).GetimosDataCollection();
      DocmanFileNameItemViewModel docmanFileNameItemVM = null;
      foreach (IDocmanFileNameAttr docmanFile in docmanFileNameAttrList)
      {
        if (docmanFile.LNum == _docmanLayouts.LNum)
        {
          docmanFileNameItemVM = new DocmanFileNameItemViewModel(docmanFile, docmanViewportsItem != null ? docmanViewportsItem.CondType : -1);
          docmanFileNameItemVM.OnAddNewRow += OnAddNewRowMethod;
          docmanFileNameItemVM.OnRemoveRow += OnRemoveRowMethod;
          docmanFileNameItemVM.OnArrowUpButtonClick += ArrowUpButtonClickEvent;
          docmanFileNameItemVM.OnArrowDownButtonClick += ArrowDownButtonClickEvent;
          FileNameCollection.Add(docmanFileNameItemVM);
        }
      }
      // Subscribed only after the initial rows are added, so loading does not mark the grid as
      // changed.
      FileNameCollection.CollectionChanged += FileNameCollection_CollectionChanged;
    }
    private void FileNameCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      DataChanged = true;
    }
    private void OnRemoveRowMethod(object sender, EventArgs e)
    {
      // The remaining rows are renumbered 1..n so the numbering stays gapless after a removal.
      FileNameCollection.Remove(sender as DocmanFileNameItemViewModel);
      RefreshNumber();
    }
    private void OnAddNewRowMethod(object sender, EventArgs e)
    {
      AddNewItem();
    }
    /// <summary>
    /// Creates a blank record with AttributeType 1, the layout's name and LNum, and a SequenceNum
    /// one past the current count; with 3 rows the new record gets 4. Adding it fires
    /// CollectionChanged, which sets DataChanged.
    /// </summary>
    public void AddNewItem()
    {
      DocmanViewportsItemViewModel docmanViewportsItem = GetMainViewportDocmanViewportsItemViewModel();
      DocmanFileNameAttr docmanFileName = new DocmanFileNameAttr(_sqlConnect);
      docmanFileName.ReadEmptyFields();
      docmanFileName.AttributeType = 1;
      docmanFileName.Name = _name;
      docmanFileName.LNum = _docmanLayouts.LNum;
      docmanFileName.SequenceNum = FileNameCollection.Count + 1;
      DocmanFileNameItemViewModel docmanFileNameItemVM = null;
      docmanFileNameItemVM = new DocmanFileNameItemViewModel(docmanFileName, docmanViewportsItem != null ? docmanViewportsItem.CondType : -1);
      docmanFileNameItemVM.OnAddNewRow += OnAddNewRowMethod;
      docmanFileNameItemVM.OnRemoveRow += OnRemoveRowMethod;
      docmanFileNameItemVM.OnArrowUpButtonClick += ArrowUpButtonClickEvent;
      docmanFileNameItemVM.OnArrowDownButtonClick += ArrowDownButtonClickEvent;
      FileNameCollection.Add(docmanFileNameItemVM);
    }
    /// <summary>
    /// Checks the base flag first, then stops at the first changed row, and only then checks the
    /// two snap-ins; an empty row collection falls through to the snap-in check.
    /// </summary>
    protected override bool GetDataChanged()
    {
      bool result = base.GetDataChanged();
      if (!result && FileNameCollection != null)
      {
        foreach (DocmanFileNameItemViewModel vm in FileNameCollection)
        {
          result = vm.DataChanged;
          if (result)
          {
            break;
          }
        }
      }
      if (!result)
      {
        result = FillCharSnapIn.DataChanged || MainViewportSnapIn.DataChanged;
      }
      return result;
    }
    public override ImosDataBase GetMainDataBaseItem()
    {
      return null;
    }
    /// <summary>
    /// Writes each row, then clears this grid's flag and both snap-ins' IsChanged.
    /// </summary>
    public void Save()
    {
      foreach (DocmanFileNameItemViewModel docmanFileName in FileNameCollection)
      {
        docmanFileName.Save();
      }
      DataChanged = false;
      FillCharSnapIn.IsChanged = false;
      MainViewportSnapIn.IsChanged = false;
    }
    /// <summary>
    /// Same as Save, but each row is written under the given docman name.
    /// </summary>
    public void SaveAs(string docManangerName)
    {
      foreach (DocmanFileNameItemViewModel docmanFileName in FileNameCollection)
      {
        docmanFileName.SaveAs(docManangerName);
      }
      DataChanged = false;
      FillCharSnapIn.IsChanged = false;
      MainViewportSnapIn.IsChanged = false;
    }
    /// <summary>
    /// Refreshes all Numbers. Used after removing a row and as Event for ArrowDown and ArrowUp
    /// </summary>
    private void RefreshNumber()
    {
      // Numbers are 1-based strings of the position: the row at index 0 gets "1", the row at index
      // 4 gets "5".
      for (int i = 0; i < _fileNameCollection.Count; i++)
      {
        _fileNameCollection[i].Number = System.Convert.ToString(i + 1);
      }
    }
    /// <summary>
    /// Swaps the row with its predecessor by index assignment, renumbers the rows, asks the grid to
    /// rebind through the message broker when one exists, and marks the grid dirty. The first row,
    /// and a sender not found in the collection, leave everything unchanged.
    /// </summary>
    private void ArrowUpButtonClickEvent(object sender, EventArgs args)
    {
      DocmanFileNameItemViewModel item = sender as DocmanFileNameItemViewModel;
      if (item != null)
      {
        int index = _fileNameCollection.IndexOf(item);
        if (index > 0)
        {
          int previousItemIndex = index - 1;
          DocmanFileNameItemViewModel previousItem = _fileNameCollection[previousItemIndex];
          _fileNameCollection[index] = previousItem;
          _fileNameCollection[previousItemIndex] = item;
          RefreshNumber();
          if (_messageBroker != null)
          {
            _messageBroker.Receive<IDocmanFileNameGridRebindMessage>(new DocmanFileNameGridRebindMessage());
          }
          DataChanged = true;
        }
      }
    }
    /// <summary>
    /// Mirror of the arrow-up handler: swaps the row with its successor, and the last row stays in
    /// place.
    /// </summary>
    private void ArrowDownButtonClickEvent(object sender, EventArgs args)
    {
      DocmanFileNameItemViewModel item = sender as DocmanFileNameItemViewModel;
      if (item != null)
      {
        int index = _fileNameCollection.IndexOf(item);
        if (index < _fileNameCollection.Count - 1)
        {
          int nextItemIndex = index + 1;
          DocmanFileNameItemViewModel nextItem = _fileNameCollection[nextItemIndex];
          _fileNameCollection[index] = nextItem;
          _fileNameCollection[nextItemIndex] = item;
          RefreshNumber();
          if (_messageBroker != null)
          {
            _messageBroker.Receive<IDocmanFileNameGridRebindMessage>(new DocmanFileNameGridRebindMessage());
          }
          DataChanged = true;
        }
      }
    }
    #region CopyCut
    /// <summary>
    /// The type argument must unbox to FIELD_ID and the data must be an IDocmanLayouts; anything
    /// else throws NotSupportedException.
    /// </summary>
    protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
    {
      FIELD_ID? id = type as Nullable<FIELD_ID>;
      if (id == null ||
        !(fields is IDocmanLayouts))
      {
        throw new NotSupportedException();
      }
      if (fields is IDocmanLayouts)
      {
        SetStringValue((IDocmanLayouts)fields, id.Value, newValue);
      }
    }
    /// <summary>
    /// Only FUELL_ZEICHEN is written here, to FillChar; other ids are ignored.
    /// </summary>
    private void SetStringValue(IDocmanLayouts docman, FIELD_ID type, string newValue)
    {
      switch (type)
      {
        case FIELD_ID.FUELL_ZEICHEN:
          {
            docman.FillChar = newValue;
            break;
          }
      }
    }

    protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
    {
      FIELD_ID? id = type as Nullable<FIELD_ID>;
      if (id == null ||
        !(fields is IDocmanLayouts))
      {
        throw new NotSupportedException();
      }
      SetComboBoxValue((IDocmanLayouts)fields, id.Value, newValue);
    }

    /// <summary>
    /// newValue.Index carries the VNum set in GetViewportDataList, so the matching viewport becomes
    /// main and its CondType is then pushed to all rows. A null selection changes nothing.
    /// </summary>
    private void SetComboBoxValue(IDocmanLayouts docmanLayouts, FIELD_ID type, DataListElement newValue)
    {
      switch (type)
      {
        case FIELD_ID.MAIN_VIEWPORT:
          {
            if (newValue != null)
            {
              SetMainViewport(newValue.Index);
              UpdateCondType();
            }
            break;
          }
      }
    }
    /// <summary>
    /// Returns an empty string for any id other than FUELL_ZEICHEN.
    /// </summary>
    private string GetStringValue(IDocmanLayouts docman, FIELD_ID type)
    {
      string value = string.Empty;
      switch (type)
      {
        case FIELD_ID.FUELL_ZEICHEN:
          {
            value = docman.FillChar;
            break;
          }
      }
      return value;
    }
    protected override string GetStringValue<T>(IimosData fields, T type)
    {
      FIELD_ID? id = type as Nullable<FIELD_ID>;
      if (id == null ||
        !(fields is IDocmanLayouts))
      {
        throw new NotSupportedException();
      }
      string value = string.Empty;
      if (fields is IDocmanLayouts)
      {
        value = GetStringValue((IDocmanLayouts)fields, id.Value);
      }
      return value;
    }

    protected override object GetComboBoxValue<T>(IimosData fields, T type)
    {
      FIELD_ID? id = type as Nullable<FIELD_ID>;
      if (id == null ||
        !(fields is IDocmanLayouts))
      {
        throw new NotSupportedException();
      }
      return GetComboBoxValue((IDocmanLayouts)fields, id.Value);
    }

    /// <summary>
    /// MAIN_VIEWPORT yields the main VNum as a boxed int, or 0 when none is flagged; other ids
    /// yield null.
    /// </summary>
    private object GetComboBoxValue(IDocmanLayouts docmanLayouts, FIELD_ID type)
    {
      object newValue = null;
      switch (type)
      {
        case FIELD_ID.MAIN_VIEWPORT:
          {
            newValue = GetMainViewport();
            break;
          }
      }
      return newValue;
    }

    protected override ImageSource GetImage<T>(IimosData fields, T type)
    {
      FIELD_ID? id = type as Nullable<FIELD_ID>;
      if (id == null ||
        !(fields is IDocmanLayouts))
      {
        throw new NotSupportedException();
      }
      ImageSource imageSource = null;
      if (fields is IDocmanLayouts)
      {
        imageSource = GetImage((IDocmanLayouts)fields, id.Value);
      }
      return imageSource;
    }

    /// <summary>
    /// No field of this grid has an image, so the result is null for every id.
    /// </summary>
    private ImageSource GetImage(IDocmanLayouts docman, FIELD_ID type)
    {
      ImageSource image = null;
      return image;
    }

    protected override int GetStringLength<T>(IimosData fields, T type)
    {
      FIELD_ID? id = type as Nullable<FIELD_ID>;
      if (id == null ||
        !(fields is IDocmanLayouts))
      {
        throw new NotSupportedException();
      }
      return GetStringLength((IDocmanLayouts)fields, id.Value);
    }
    /// <summary>
    /// The fill character's input length is bounded by the database column size of "fillchar";
    /// other ids are logged as a warning and give 0.
    /// </summary>
    private int GetStringLength(IDocmanLayouts docman, FIELD_ID type)
    {
      int res;
      switch (type)
      {
        case FIELD_ID.FUELL_ZEICHEN:
          {
            res = docman.GetFieldInfo("fillchar").ColumnSize;
            break;
          }
        default:
          {
            imosLogging.Log(CoderE.ElementManagerControl, SeverityE.Warning, $"{nameof(DocmanFileNameCollectionViewModel)}.{nameof(GetStringLength)}(IDocmanLayouts, FIELD_ID): type {type} not implemented, res == 0");
            res = 0;
            break;
          }
      }
      return res;
    }
    /// <summary>
    /// Rows come first and the two snap-ins last; SetCopyPasteValue relies on this order when it
    /// subtracts 2 from the entry count.
    /// </summary>
    public override System.Object GetCopyPasteValue()
    {
      return CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(FileNameCollection.Concat<Object>(new List<Object> { MainViewportSnapIn, FillCharSnapIn })
       , null
       );
    }
    /// <summary>
    /// Pasting is deferred to the UI dispatcher. The target row count is the dictionary size minus
    /// the two snap-in entries. With 5 entries, 3 rows are needed: a collection of 5 rows loses its
    /// last two, and a collection of 1 row gains two through AddNewItem. The values are then
    /// applied to the same rows-then-snap-ins sequence.
    /// </summary>
    public override void SetCopyPasteValue(System.Object value)
    {
      IUIDispatcher dis = new UIDispatcher();
      if (dis != null)
        dis.Dispatcher.BeginInvoke(new Action(() =>
        {
          var dict = value as Dictionary<string, Object>;

          if (dict != null && FileNameCollection != null)
          {
            #region Multiselect and get specific IUIElement
            int value_last_entry = dict.Count - 2;
            int collection_last_entry = FileNameCollection.Count;

            // if the collection is larger then the paste data remove the last entry
            while (collection_last_entry > value_last_entry)
            {
              FileNameCollection.RemoveAt(collection_last_entry-1);
              collection_last_entry = FileNameCollection.Count;
            }


            // if the collection is smaller than the paste data add new entries
            int all_viewport = FileNameCollection.Count;
            while (all_viewport < value_last_entry)
            {
              AddNewItem();
              all_viewport = FileNameCollection.Count;
            }
            #endregion
            // The sequence is passed as a factory so it reflects the collection after the resize
            // above.
            CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(dict, () => FileNameCollection.Concat<Object>(new List<Object> { MainViewportSnapIn, FillCharSnapIn }), null);

          }
        }));
    }
    #endregion
    protected override void Deinitialize()
    {
      base.Deinitialize();
      // Detaches the Gen handler from whichever viewport is main at this moment.
      UnRegisterDocmanViewportsItemViewModelsListener();
    }
    /// <summary>
    /// Identifies the two layout-level fields; the constructor creates the combo box with
    /// MAIN_VIEWPORT and the text box with FUELL_ZEICHEN.
    /// </summary>
    private enum FIELD_ID
    {
      MAIN_VIEWPORT,
      FUELL_ZEICHEN
    }
  }
  #region translation

  /// <summary>
  /// Column captions for the file-name grid; each property looks up a text id and falls back to the
  /// German literal given with it.
  /// </summary>
  public class DocmanFileNameCollectionTranslationViewModel : WPFFramework.HelperClassen.ViewModelBaseTranslate
  {
    public String Nr
    {
      get
      {
        return Translate(6203 /* Nr. */, "Nr.");
      }
    }
    public String AttrType
    {
      get
      {
        return Translate(25907 /* Typ */, "Typ");
      }
    }
    public String Attribute
    {
      get
      {
        return Translate(25908 /* Eigenschaft */, "Eigenschaft");
      }
    }
    public String AttributeLength
    {
      get
      {
        return Translate(30103 /* Länge */, "Länge");
      }
    }
    public String AttributeStart
    {
      get
      {
        return Translate(30102 /* Start */, "Start");
      }
    }
  }
  #endregion
}
