/*
 * Presents one docman layout record as a row in an editable grid. Its scalar properties write
 * straight into the wrapped IDocmanLayouts, raise change notification and mark the row dirty. The
 * constructor builds three child groups in a fixed order: output formats with plot selection,
 * viewports, and file names. The viewports group gets a view-name list derived from the layout's
 * LName, and the file-name group is handed that group's row collection. A change to LName reported
 * by the field generator rebuilds that view-name list and refreshes the plot list. Adding,
 * duplicating and removing rows go to the parent grid, and SaveAs writes the record and every
 * group under a new name.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.HelperClassen.FieldGenerators;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Services.Data.Mem;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows.Media;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
  public class DocmanLayoutsItemViewModel : ElementManagerControl.ViewModel.PropertyGridViewModelElements.GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewDuplicateRowViewModel, IGridViewCopyPasteRowViewModel, IGridViewRemoveRowViewModel
  {
    /// <summary>
    /// Filled by the constructor argument, or created on first read of DocmanPossibleViewsDataMem
    /// when that argument was null.
    /// </summary>
    private imos.Data.Services.Data.Mem.DocmanPossibleViewsDataMem _docmanPossibleViewsDataMem;
    private DocmanFileNameCollectionGridViewModel _fileNameGroup;
    private imos.Data.Services.Data.Mem.DocmanFunctionsDataMem _docmanFunctionsDataMem;
    private ElementManagerControl.HelperClassen.FieldGenerators.FieldGenerator _gen;
    public imos.Data.Model.Basisdaten.IDocmanLayouts _docmanLayouts;
    public DocmanLayoutPlotsSelectGroupPropertyViewModel _layoutPlotsGroup;
    private readonly DocmanLayoutsPropertyGridViewModel _parent;
    private DocmanViewportsGroupPropertyGridViewModel _ansichtsfensterGroup;
    private ElementManagerControl.ViewModel.PropertyGridViewModelElements.GroupPropertyViewModel _ausgabeFormateGroup;
    private ElementManagerControl.ViewModel.PropertyGridViewModelElements.FavoriteComboBoxPropertyViewModel _lNameField;
    private WPFFramework.ViewModel.BasePropertyViewModel _commentField;
    private IEnumerable<object> _contextMenu;
    private RelayCommand _addNewRowCommand;
    private RelayCommand _duplicateRowCommand;
    private RelayCommand _removeRowCommand;

    public imos.Data.Services.Data.Mem.DocmanPossibleViewsDataMem DocmanPossibleViewsDataMem
    {
      // Lazy creation means callers may pass null to the constructor and still get a usable
      // instance here.
      get => this._docmanPossibleViewsDataMem ?? (this._docmanPossibleViewsDataMem = new imos.Data.Services.Data.Mem.DocmanPossibleViewsDataMem());
      set => this._docmanPossibleViewsDataMem = value;
    }

    public imos.Data.Services.Data.Mem.DocmanFunctionsDataMem DocmanFunctionsDataMem
    {
      get => this._docmanFunctionsDataMem ?? (this._docmanFunctionsDataMem = new imos.Data.Services.Data.Mem.DocmanFunctionsDataMem());
      set => this._docmanFunctionsDataMem = value;
    }

    public ElementManagerControl.HelperClassen.FieldGenerators.FieldGenerator Gen
    {
      // On first access the generator is created, given a favorite handler and subscribed to
      // _gen_OnDataChanged. Deinitialize removes that subscription only if the generator was ever
      // created.
      get
      {
        if (this._gen == null)
        {
          this._gen = new ElementManagerControl.HelperClassen.FieldGenerators.FieldGenerator();
          this._gen.FavoriteHandler = new EmFavoriteHandler();
          this._gen.OnDataChanged += new ElementManagerControl.HelperClassen.FieldGenerators.DataChangedEventHandler(this._gen_OnDataChanged);
        }
        return this._gen;
      }
    }

    /// <summary>
    /// Raised when a generated grid field (LName or Comment) writes to the record. It notifies the
    /// named property and marks the row dirty. Only an exact, case-sensitive match on "LName" goes
    /// on to rebuild the viewports group's view-name list from the new LName and refresh the plot
    /// group. Both groups exist by then, because the constructor builds them before any field can
    /// be generated.
    /// </summary>
    private void _gen_OnDataChanged(
      object sender,
      ElementManagerControl.HelperClassen.FieldGenerators.DataChangedEventArgs e)
    {
      this.OnPropertyChanged(e.ValueField);
      this.DataChanged = true;
      if (string.Compare(e.ValueField, "LName") != 0)
        return;
      this._ansichtsfensterGroup.VNameDataList = new ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>(this.DocmanPossibleViewsDataMem.GetVNameDataList(this._docmanLayouts.LName));
      this._layoutPlotsGroup.RefreshDataList();
    }

    public int LNum
    {
      get => this._docmanLayouts.LNum;
      // Each setter here and below writes straight into the record, then notifies and sets
      // DataChanged. No equality check is made, so assigning the current value still marks the row
      // as changed.
      set
      {
        this._docmanLayouts.LNum = value;
        this.OnPropertyChanged<int>((Expression<Func<int>>) (() => this.LNum));
        this.DataChanged = true;
      }
    }

    public string LName
    {
      get => this._docmanLayouts.LName;
      set
      {
        this._docmanLayouts.LName = value;
        this.OnPropertyChanged<string>((Expression<Func<string>>) (() => this.LName));
        this.DataChanged = true;
      }
    }

    public string Comment
    {
      get => this._docmanLayouts.Comment;
      set
      {
        this._docmanLayouts.Comment = value;
        this.OnPropertyChanged<string>((Expression<Func<string>>) (() => this.Comment));
        this.DataChanged = true;
      }
    }

    public bool Dwg
    {
      get => this._docmanLayouts.Dwg;
      set
      {
        this._docmanLayouts.Dwg = value;
        this.OnPropertyChanged<bool>((Expression<Func<bool>>) (() => this.Dwg));
        this.DataChanged = true;
      }
    }

    public bool Pdf
    {
      get => this._docmanLayouts.Pdf;
      set
      {
        this._docmanLayouts.Pdf = value;
        this.OnPropertyChanged<bool>((Expression<Func<bool>>) (() => this.Pdf));
        this.DataChanged = true;
      }
    }

    public bool Eps
    {
      get => this._docmanLayouts.Eps;
      set
      {
        this._docmanLayouts.Eps = value;
        this.OnPropertyChanged<bool>((Expression<Func<bool>>) (() => this.Eps));
        this.DataChanged = true;
      }
    }

    public bool Png
    {
      get => this._docmanLayouts.Png;
      set
      {
        this._docmanLayouts.Png = value;
        this.OnPropertyChanged<bool>((Expression<Func<bool>>) (() => this.Png));
        this.DataChanged = true;
      }
    }

    public bool Jpg
    {
      get => this._docmanLayouts.Jpg;
      set
      {
        this._docmanLayouts.Jpg = value;
        this.OnPropertyChanged<bool>((Expression<Func<bool>>) (() => this.Jpg));
        this.DataChanged = true;
      }
    }

    public bool Imoseps
    {
      get => this._docmanLayouts.Imoseps;
      set
      {
        this._docmanLayouts.Imoseps = value;
        this.OnPropertyChanged<bool>((Expression<Func<bool>>) (() => this.Imoseps));
        this.DataChanged = true;
      }
    }

    public bool Printer
    {
      get => this._docmanLayouts.Printer;
      set
      {
        this._docmanLayouts.Printer = value;
        this.OnPropertyChanged<bool>((Expression<Func<bool>>) (() => this.Printer));
        this.DataChanged = true;
      }
    }

    public bool BW_Mode
    {
      get => this._docmanLayouts.BW_Mode;
      set
      {
        this._docmanLayouts.BW_Mode = value;
        this.OnPropertyChanged<bool>((Expression<Func<bool>>) (() => this.BW_Mode));
        this.DataChanged = true;
      }
    }

    public string FillChar
    {
      get => this._docmanLayouts.FillChar;
      set
      {
        this._docmanLayouts.FillChar = value;
        this.OnPropertyChanged<string>((Expression<Func<string>>) (() => this.FillChar));
        this.DataChanged = true;
      }
    }

    /// <summary>
    /// The layout record must be non-null: FillPropertyGrid runs at once and reads its LName and
    /// Name. Null data-mem arguments are replaced lazily by the properties above.
    /// </summary>
    public DocmanLayoutsItemViewModel(
      DocmanLayoutsPropertyGridViewModel parent,
      imos.Data.Model.Basisdaten.IDocmanLayouts docmanLayouts,
      imos.Data.Services.Data.Mem.DocmanPossibleViewsDataMem docmanPossibleViewsDataMem = null,
      imos.Data.Services.Data.Mem.DocmanFunctionsDataMem docmanFunctionsDataMem = null)
    {
      this._parent = parent;
      this._docmanLayouts = docmanLayouts;
      this._docmanPossibleViewsDataMem = docmanPossibleViewsDataMem;
      this._docmanFunctionsDataMem = docmanFunctionsDataMem;
      this.SnapIn = (ViewModelBase) this;
      this.FillPropertyGrid();
    }

    /// <summary>
    /// Delegates to the viewports group first, then to the file-name group. Both are created in the
    /// constructor, so they are present after construction.
    /// </summary>
    public void Clean()
    {
      this._ansichtsfensterGroup.Clean();
      this._fileNameGroup.Clean();
    }

    private void FillPropertyGrid() => this.CreateProperies();

    /// <summary>
    /// Both check boxes read and write the record through lambdas, not through this class's Dwg and
    /// BW_Mode setters, so those setters' notifications and DataChanged flag are not triggered from
    /// here. The plot group is kept in _layoutPlotsGroup because SaveAs and the LName handler use
    /// it later.
    /// </summary>
    private ElementManagerControl.ViewModel.PropertyGridViewModelElements.GroupPropertyViewModel FillGroupProperty_Ausgabeformate()
    {
      ElementManagerControl.ViewModel.PropertyGridViewModelElements.GroupPropertyViewModel modelElementsGroupPropertyViewModel = new ElementManagerControl.ViewModel.PropertyGridViewModelElements.GroupPropertyViewModel()
      {
        Label = this.Translate<int>(26059, "Ausgabeformate"),
        Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_DOCMAN_FORMATS_16)
      };
      ElementManagerControl.ViewModel.PropertyGridViewModelElements.CheckBoxPropertyViewModel property1 = PropertyGridHelperClass.GetCheckBoxProperty(this.Translate<int>(25038, "Output DWG"), (IimosData) this._docmanLayouts, (Func<IimosData, bool>) (data => (data as imos.Data.Model.Basisdaten.IDocmanLayouts).Dwg), (Action<IimosData, bool>) ((data, b) => (data as imos.Data.Model.Basisdaten.IDocmanLayouts).Dwg = b));
      property1.SetUniqueId<string>("dwg", (IimosData) this._docmanLayouts, true);
      property1.SetImage((IimosData) this._docmanLayouts, (Func<IimosData, ImageSource>) (data => ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_DOCMAN_LAYOUTS_DWG)));
      ((ObservableCollection<BasePropertyViewModel>) modelElementsGroupPropertyViewModel.Properties).Add((BasePropertyViewModel) property1);
      ElementManagerControl.ViewModel.PropertyGridViewModelElements.CheckBoxPropertyViewModel property2 = PropertyGridHelperClass.GetCheckBoxProperty(this.Translate<int>(26053, "Schwarz-weiß"), (IimosData) this._docmanLayouts, (Func<IimosData, bool>) (data => (data as imos.Data.Model.Basisdaten.IDocmanLayouts).BW_Mode), (Action<IimosData, bool>) ((data, b) => (data as imos.Data.Model.Basisdaten.IDocmanLayouts).BW_Mode = b));
      property2.SetUniqueId<string>("bw", (IimosData) this._docmanLayouts, true);
      property2.SetImage((IimosData) this._docmanLayouts, (Func<IimosData, ImageSource>) (data => ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MISSINGIMAGE)));
      ((ObservableCollection<BasePropertyViewModel>) modelElementsGroupPropertyViewModel.Properties).Add((BasePropertyViewModel) property2);
      this._layoutPlotsGroup = new DocmanLayoutPlotsSelectGroupPropertyViewModel(this._docmanLayouts);
      ((ObservableCollection<BasePropertyViewModel>) modelElementsGroupPropertyViewModel.Properties).Add((BasePropertyViewModel) this._layoutPlotsGroup);
      return modelElementsGroupPropertyViewModel;
    }

    /// <summary>
    /// The order matters. The formats group must come first because it sets _layoutPlotsGroup. The
    /// viewports group must exist before the file-name group, which is built from its
    /// PropertyGridVM.RowCollection. The old properties are destroyed only after all new ones are
    /// built, and the new collection then replaces them and is announced.
    /// </summary>
    public void CreateProperies()
    {
      ObservableCollection<BasePropertyViewModel> observableCollection = new ObservableCollection<BasePropertyViewModel>();
      this._ausgabeFormateGroup = this.FillGroupProperty_Ausgabeformate();
      observableCollection.Add((BasePropertyViewModel) this._ausgabeFormateGroup);
      // The view-name list is derived from the current LName, so the viewports group starts with
      // the views that match this layout.
      this._ansichtsfensterGroup = new DocmanViewportsGroupPropertyGridViewModel(this._docmanLayouts, new ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>(this.DocmanPossibleViewsDataMem.GetVNameDataList(this._docmanLayouts.LName)), this.DocmanFunctionsDataMem);
      this._ansichtsfensterGroup.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_DOCMANVIEWPORTS_16);
      observableCollection.Add((BasePropertyViewModel) this._ansichtsfensterGroup);
      this._fileNameGroup = new DocmanFileNameCollectionGridViewModel(this._docmanLayouts, this._ansichtsfensterGroup.PropertyGridVM.RowCollection);
      observableCollection.Add((BasePropertyViewModel) this._fileNameGroup);
      this.DestroyProperties();
      this.Properties = observableCollection;
      this.OnPropertyChanged<ObservableCollection<BasePropertyViewModel>>((Expression<Func<ObservableCollection<BasePropertyViewModel>>>) (() => this.Properties));
    }

    /// <summary>
    /// Generated on first access, which also creates Gen and hooks its data-changed event. This is
    /// why LName edits made through this field reach _gen_OnDataChanged.
    /// </summary>
    public ElementManagerControl.ViewModel.PropertyGridViewModelElements.FavoriteComboBoxPropertyViewModel LNameField => this._lNameField ?? (this._lNameField = this.Gen.GenerateFieldFavoriteComboBoxForGrid("LName", this._docmanLayouts, EnumShare.FavoriteListType.DOCMAN_TEMPLATE, "LName"));

    public BasePropertyViewModel CommentField => this._commentField ?? (this._commentField = this.Gen.GenerateFieldStringForGrid("Comment", this._docmanLayouts, "Comment"));

    public ViewModelBase SnapIn { get; set; }

    public void SaveData()
    {
    }

    /// <summary>
    /// A null record makes this a no-op. PDF, EPS, PNG, JPG and Imoseps output are always cleared,
    /// while Dwg and BW_Mode keep their values. Printer becomes true exactly when at least one plot
    /// is checked: 2 checked gives true, 0 gives false. The plot group is saved before the record's
    /// Insert, and the viewports and file names after it. All groups are saved whatever Insert
    /// returns, but the changed flags are cleared only if Insert returned a positive number.
    /// </summary>
    public void SaveAs(string name)
    {
      if (this._docmanLayouts == null)
        return;
      this._docmanLayouts.Name = name;
      this._docmanLayouts.Pdf = false;
      this._docmanLayouts.Eps = false;
      this._docmanLayouts.Png = false;
      this._docmanLayouts.Jpg = false;
      this._docmanLayouts.Imoseps = false;
      this._docmanLayouts.Printer = this._layoutPlotsGroup.CountChecked() > 0;
      this._layoutPlotsGroup.SaveAsData(name);
      int num = ((IimosData) this._docmanLayouts).Insert();
      this._ansichtsfensterGroup.SaveAsData(name);
      this._fileNameGroup.SaveAs(name);
      if (num <= 0)
        return;
      this.DataChanged = false;
      this.ResetChangedState();
    }

    /// <summary>
    /// Clears IsChanged on each top-level group and on the two grid fields. Reading LNameField or
    /// CommentField here creates them if they were never shown.
    /// </summary>
    private void ResetChangedState()
    {
      foreach (BasePropertyViewModel property in (Collection<BasePropertyViewModel>) this.Properties)
        property.IsChanged = false;
      ((BasePropertyViewModel) this.LNameField).IsChanged = false;
      this.CommentField.IsChanged = false;
    }

    public override ObservableCollection<BasePropertyViewModel> GetPropertiesExpander() => this.Properties;

    /// <summary>
    /// The menu is built once, from the sender of the first call, and then cached. Later calls
    /// return the same items whatever sender they pass. Each handler receives this instance through
    /// the matching row interface, so its commands land on the command properties below.
    /// </summary>
    public IEnumerable<object> GetMenuItems(object sender)
    {
      if (this._contextMenu == null)
      {
        List<object> source = new List<object>();
        source.AddRange(new GridViewAddNewRowContextMenuHandler((IGridViewAddNewRowViewModel) this).GetMenuItems(sender));
        source.AddRange(new GridViewDuplicateRowContextMenuHandler((IGridViewDuplicateRowViewModel) this).GetMenuItems(sender));
        source.AddRange(new GridViewCopyPasteRowContextMenuHandler((IGridViewCopyPasteRowViewModel) this).GetMenuItems(sender));
        source.AddRange(new GridViewRemoveRowContextMenuHandler((IGridViewRemoveRowViewModel) this).GetMenuItems(sender));
        this._contextMenu = (IEnumerable<object>) source;
      }
      return this._contextMenu;
    }

    /// <summary>
    /// Each command is created on first access and passes the action on to the parent grid. The
    /// parent's CreateNew, Duplicate and Remove do the actual row work.
    /// </summary>
    public RelayCommand AddNewRowCommand => this._addNewRowCommand ?? (this._addNewRowCommand = new RelayCommand(new Action<object>(this.AddNewRowCommandMethod)));

    private void AddNewRowCommandMethod(object param) => this._parent.CreateNew();

    public RelayCommand DuplicateRowCommand => this._duplicateRowCommand ?? (this._duplicateRowCommand = new RelayCommand(new Action<object>(this.DuplicateRowCommandMethod)));

    private void DuplicateRowCommandMethod(object param) => this._parent.Duplicate((DocmanLayoutsItemViewModel) this);

    public RelayCommand RemoveRowCommand => this._removeRowCommand ?? (this._removeRowCommand = new RelayCommand(new Action<object>(this.RemoveRowCommandMethod)));

    private void RemoveRowCommandMethod(object param) => this._parent.Remove(this);

    /// <summary>
    /// Collects five elements in a fixed order, keyed by row ids. SetCopyPasteValue passes the same
    /// five elements in the same order, so the two must be changed together.
    /// </summary>
    public override object GetCopyPasteValue()
    {
      return (object) WPFFramework.ViewModel.CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds((IEnumerable<object>) new List<object>()
      {
        (object) this.LNameField,
        (object) this.CommentField,
        (object) this._ausgabeFormateGroup,
        (object) this._ansichtsfensterGroup,
        (object) this._fileNameGroup
      });
    }

    /// <summary>
    /// Anything other than a Dictionary&lt;string, object&gt;, including null, is logged as an
    /// error through CheckBool and leaves the row unchanged.
    /// </summary>
    public override void SetCopyPasteValue(object value)
    {
      if (!imosLogging.CheckBool(value is Dictionary<string, object>, CoderE.WPFFramework, SeverityE.Error, "DocmanViewportsItemViewModel.SetCopyPasteValue(object): value is <null> or no Dictionary<string, object>"))
        return;
      WPFFramework.ViewModel.CopyPasteFunctionality.SetCopyPasteValuesWithRowIds((Dictionary<string, object>) value, (object) this.LNameField, (object) this.CommentField, (object) this._ausgabeFormateGroup, (object) this._ansichtsfensterGroup, (object) this._fileNameGroup);
    }

    /// <summary>
    /// Removes the generator subscription and disposes each child that was created. The null checks
    /// matter because the lazy fields may never have been touched.
    /// </summary>
    protected override void Deinitialize()
    {
      base.Deinitialize();
      if (this._gen != null)
        this._gen.OnDataChanged -= new ElementManagerControl.HelperClassen.FieldGenerators.DataChangedEventHandler(this._gen_OnDataChanged);
      if (this._ansichtsfensterGroup != null)
        ((ViewModelBaseDisposable) this._ansichtsfensterGroup).Dispose();
      if (this._ausgabeFormateGroup != null)
        ((ViewModelBaseDisposable) this._ausgabeFormateGroup).Dispose();
      if (this._lNameField != null)
        ((ViewModelBaseDisposable) this._lNameField).Dispose();
      if (this._commentField != null)
        ((ViewModelBaseDisposable) this._commentField).Dispose();
      if (this._fileNameGroup == null)
        return;
      ((ViewModelBaseDisposable) this._fileNameGroup).Dispose();
    }
  }
}
