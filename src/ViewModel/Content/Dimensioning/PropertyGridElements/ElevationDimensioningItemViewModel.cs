/*
 * Presents one elevation-dimensioning line as an editable grid row. It wraps an IDimElevLines
 * record and exposes its number, description, type, style and condition as bindable properties and
 * lazily built grid fields. It also keeps two yes/no attribute flags that are loaded from, and
 * saved to, a separate attribute collection. The constructor reads those flags before it builds
 * the attribute group, so the two combo boxes start with the stored values. The type value
 * (DimType) decides which combo is visible and which attribute row SaveAs writes. Row commands and
 * context-menu actions are handed to the parent grid view model, and the second class supplies the
 * translated column headers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.HelperClassen.FieldGenerators;
using ElementManagerControl.Services;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Conditions;
using imos.Data.Model.Dimensioning;
using imos.MVVMHelper;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Dimensioning.PropertyGridElements {
  /// <summary>
  /// The FIELD_ID enum below tags the two attribute combos, and the generic combo and image
  /// overrides switch on it.
  /// </summary>
  public class ElevationDimensioningItemViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewDuplicateRowViewModel, IGridViewCopyPasteRowViewModel, IGridViewRemoveRowViewModel
  {
        public enum FIELD_ID {
          DIMENSION_POS_WIDTH,
          DIMENSION_APL_HEIGHT
        }

        /// <summary>
        /// Owning grid. The add, duplicate and remove row commands call into it instead of changing
        /// the row list themselves.
        /// </summary>
        private readonly ElevationDimensioningLayoutPropertyGridViewModel _parent;

        /// <summary>
        /// Record that every property getter and setter reads and writes directly. The constructor,
        /// SaveAs and the field generators all dereference it.
        /// </summary>
        public IDimElevLines _dimelevLayouts;
        private IimosDataList _dataList;

        private FieldGenerator _gen;

        /// <summary>
        /// These flags start false and become true only when a loaded attribute value is exactly
        /// "1" or the user picks index 1. They are the only store for the two attribute combos.
        /// </summary>
        private bool bDimensionWidth = false;
        private bool bDimensionAPLHeight = false;

        /// <summary>
        /// Kept so that _gen_OnDataChanged can switch their visibility later. They are assigned by
        /// FillGroupProperty_Attributes, which the constructor runs, so they are set before any
        /// generator change arrives.
        /// </summary>
        private ElementManagerControl.ViewModel.PropertyGridViewModelElements.ComboBoxPropertyViewModel _comboDimensionWidth = null;
        private ElementManagerControl.ViewModel.PropertyGridViewModelElements.ComboBoxPropertyViewModel _comboDimensionAPLHeight = null;

        /// <summary>
        /// Reference to the imosDataList.
        /// </summary>
        private IimosDataList _imosDataList;

        #region fields
        private BasePropertyViewModel _descriptionField;
        private ComboBoxPropertyViewModel _dimtypeField;
        private BasePropertyViewModel _dimensioningStyleField;
        private ComboBoxAndButtonPropertyViewModel _dimconditionField;
        private Visibility _dimConditionVisibility;
        #endregion

        public event EventHandler OnArrowUpButtonClick;

        public event EventHandler OnArrowDownButtonClick;

        public imos.MVVMHelper.ViewModelBase SnapIn { get; set; }

        #region Konstruktor
        /// <summary>
        /// Manuel initialization of the View-Model with Layout Principle Singleton.
        /// </summary>
        public ElevationDimensioningItemViewModel(ElevationDimensioningLayoutPropertyGridViewModel parent, IDimElevLines dimelevLayouts) {
          // The flags must be loaded before FillPropertyGrid, because building the combos reads
          // their values through GetComboBoxValue.
          _parent = parent;

          _dimelevLayouts = dimelevLayouts;
          ServiceLocator.TryResolve(out _dataList);

          LoadAttributeData(_dimelevLayouts.Name, _dimelevLayouts.LineNumber);

          SnapIn = this;
          FillPropertyGrid();
        }
        #endregion

        /// <summary>
        /// Scans every attribute row stored for this line's name and line number. Empty values are
        /// skipped, and only a value of exactly "1" sets a flag. Any other value, such as "0" or
        /// "true", leaves the flag false. If duplicate rows exist, a single "1" is enough, because
        /// no row ever resets a flag to false.
        /// </summary>
        private void LoadAttributeData(string strPrinciple, int LineNr) {
          DimElevAttCollection cl = new DimElevAttCollection(_sqlConnect);
          foreach (IDimElevAtt att in cl.GetimosDataCollectionByName(strPrinciple, LineNr)) {
            if (!string.IsNullOrEmpty(att.AttributeValue)) {
              if (att.AttributeNumber == 1958 && att.AttributeValue == "1") //Breitenmaß
                bDimensionWidth = true;
              if (att.AttributeNumber == 1959 && att.AttributeValue == "1") //APL-Höhe
                bDimensionAPLHeight = true;
            }
          }
        }

        private void FillPropertyGrid() {
          CreateProperties();
        }

        /// <summary>
        /// The new collection is filled completely before DestroyProperties runs and the swap
        /// happens. The grid therefore goes straight from the old group to the finished new one.
        /// </summary>
        public void CreateProperties() {
          ObservableCollection<BasePropertyViewModel> newProperties = new ObservableCollection<BasePropertyViewModel>();
          GroupPropertyViewModel group_attribute = this.FillGroupProperty_Attributes();
          group_attribute.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
          newProperties.Add(group_attribute);

          DestroyProperties();
          this.Properties = newProperties;
          OnPropertyChanged(() => this.Properties);
        }

        /// <summary>
        /// The pattern `type as FIELD_ID?` yields null for any other enum type, and a record that
        /// is not IDimElevLines is also rejected. Both cases throw NotSupportedException.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
          var castedType = type as FIELD_ID?;
          if (castedType == null || !(fields is IDimElevLines))
            throw new System.NotSupportedException();
          return GetComboBoxValue((IDimElevLines)fields, castedType.Value);
        }

        /// <summary>
        /// Returns a boxed int. It is 1 when the matching flag is set, otherwise 0, and the combo
        /// uses it as the index of its list element. For example, a loaded attribute value of "1"
        /// gives bDimensionWidth true, so the width combo shows index 1.
        /// </summary>
        private object GetComboBoxValue(IDimElevLines dimelevatt, FIELD_ID type)
        {
          object result = null;

          switch (type)
          {
            case FIELD_ID.DIMENSION_POS_WIDTH:
              if (bDimensionWidth)
                result = 1;
              else
                result = 0;
              break;
            case FIELD_ID.DIMENSION_APL_HEIGHT:
              if (bDimensionAPLHeight)
                result = 1;
              else
                result = 0;
              break;
          }

          return result;
        }

        /// <summary>
        /// Applies the same type check as GetComboBoxValue before it dispatches to the private
        /// overload.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
          var castedType = type as FIELD_ID?;
          if (castedType == null || !(fields is IDimElevLines))
            throw new System.NotSupportedException();
          return GetImage((IDimElevLines)fields, castedType.Value);
        }

        /// <summary>
        /// Both fields get the same placeholder image, so the combos show no picture of their own.
        /// </summary>
        private ImageSource GetImage(IDimElevLines dimelevatt, FIELD_ID type)
        {
          ImageSource result = null;

          switch (type)
          {
            case FIELD_ID.DIMENSION_POS_WIDTH:
              result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
              break;
            case FIELD_ID.DIMENSION_APL_HEIGHT:
              result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
              break;

          }
          return result;
        }

        /// <summary>
        /// Same type check as the other generic overrides. Any unsupported type throws before a
        /// flag can change.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
          var castedType = type as FIELD_ID?;
          if (castedType == null || !(fields is IDimElevLines))
            throw new NotSupportedException();
          SetComboBoxValue((IDimElevLines)fields, castedType.Value, newValue);
        }

        /// <summary>
        /// Only the flag is changed here. The attribute table is not touched until SaveAs runs.
        /// Index 1 means true and every other index means false. A null newValue throws when its
        /// Index is read.
        /// </summary>
        private void SetComboBoxValue(IDimElevLines dimelevatt, FIELD_ID type, DataListElement newValue)
        {
          switch (type)
          {
            case FIELD_ID.DIMENSION_POS_WIDTH:
              if (newValue.Index == 1)
                bDimensionWidth = true;
              else
                bDimensionWidth = false;
              break;
            case FIELD_ID.DIMENSION_APL_HEIGHT:
              if (newValue.Index == 1)
                bDimensionAPLHeight = true;
              else
                bDimensionAPLHeight = false;
              break;
          }
        }

        /// <summary>
        /// Created on first access and subscribed to _gen_OnDataChanged only then. Every field
        /// generated through Gen afterwards shares that single handler.
        /// </summary>
        public FieldGenerator Gen {
          get {
            
            if (_gen == null) {
              _gen = new FieldGenerator();
              _gen.FavoriteHandler = new EmFavoriteHandler();
              _gen.OnDataChanged += new DataChangedEventHandler(_gen_OnDataChanged);
            }

            return _gen;
          }
        }

        /// <summary>
        /// Raises the change under the generator's field name and marks the row dirty. When the
        /// changed field is "DimType", it also updates combo visibility with the same rule used
        /// when the group is built. Value 1951 shows only the APL combo, 1950 or 1952 shows only
        /// the width combo, and anything else hides both.
        /// </summary>
        void _gen_OnDataChanged(object sender, DataChangedEventArgs e) {
          OnPropertyChanged(e.ValueField);
          DataChanged = true;
          if (String.Compare(e.ValueField, "DimType") == 0) {
            if (DimType == 1951) {
              _comboDimensionWidth.IsVisible = false;
              _comboDimensionAPLHeight.IsVisible = true;
            }
            else if (DimType == 1950 || DimType == 1952) {
              _comboDimensionWidth.IsVisible = true;
              _comboDimensionAPLHeight.IsVisible = false;
            }
            else {
              _comboDimensionWidth.IsVisible = false;
              _comboDimensionAPLHeight.IsVisible = false;
            }              
          }
        }

        /// <summary>
        /// Gets the imosDataList.
        /// </summary>
        public IimosDataList ImosDataList
        {
          get
          {
            // Resolved lazily and cached. This is separate from _dataList, which the constructor
            // resolves with TryResolve and which FillGroupProperty_Attributes uses.
            return _imosDataList ?? (_imosDataList = ServiceLocator.Resolve<IimosDataList>());
          }
        }

        #region Properties
        /// <summary>
        /// Gets or sets the LNum of dimelev Line.
        /// </summary>
        public int LNum {
          // Reads and writes go straight to the wrapped record. The setters below also mark the
          // row as DataChanged so that unsaved edits can be detected.
          get { return _dimelevLayouts.LineNumber; }
          set {
            _dimelevLayouts.LineNumber = value;
            OnPropertyChanged(() => LNum);
            DataChanged = true;
          }
        }

        /// <summary>
        /// Gets or sets the description of the dimelev line.
        /// </summary>
        public string Description
        {
          get { return _dimelevLayouts.Description; }
          set
          {
            _dimelevLayouts.Description = value;
            OnPropertyChanged(() => Description);
            DataChanged = true;
          }
        }

        /// <summary>
        /// Gets or sets the type of the dimension.
        /// </summary>
        public int DimType {
          get {
            
            // Read on every visibility decision: the attribute combos,
            // DimensioningConditionVisibility and SaveAs.
            return _dimelevLayouts.DimType;
            
          }
          set {
            _dimelevLayouts.DimType = value;
            OnPropertyChanged(() => DimType);
            DataChanged = true;
          }        
        }

        public string Cad_Dimstyle {
          get {
            return _dimelevLayouts.Cad_Dimstyle;
          }
          set {
            _dimelevLayouts.Cad_Dimstyle = value;
            OnPropertyChanged(() => Cad_Dimstyle);
            DataChanged = true;
          }
        }

        /// <summary>
        /// Gets or sets the Conditionname
        /// </summary>
        public string Condition {
          get { 
              return _dimelevLayouts.Condition; 
          }
          set
          {
              _dimelevLayouts.Condition = value;
              OnPropertyChanged(() => Condition);
              DataChanged = true;
          }
        }
        
        /// <summary>
        /// Gets or sets the Number of the Current Layout Principle.
        /// Primitiv implementation.
        /// </summary>
        public string Number {
          // Returns an empty string when no record is wrapped. Unlike LNum, the setter does not
          // set DataChanged. Convert.ToInt32 turns null into 0 and throws FormatException on text
          // that is not numeric.
          get {
            if (_dimelevLayouts != null)
              return _dimelevLayouts.LineNumber.ToString();
            return "";
          }
          set {
            if (_dimelevLayouts != null) {
              _dimelevLayouts.LineNumber = Convert.ToInt32(value);
              OnPropertyChanged(() => Number);
            }
          }
        }

        public BasePropertyViewModel DescriptionField
        {
          // Generated once, bound to the record's "Description" member, and then cached.
          get { return _descriptionField ?? (_descriptionField = Gen.GenerateFieldStringForGrid("Description", _dimelevLayouts, "Description")); }
        }

        /// <summary>
        /// The DimType list is fetched only on first access. The select hook is attached once,
        /// because later reads return the cached field.
        /// </summary>
        public ComboBoxPropertyViewModel DimTypeField {
          get {
            if (_dimtypeField == null) {
              ObservableCollection<DataListElement> list = ImosDataList.GetList(ElementManagerControl.HelperClassen.IMOSDATALIST_TYPE.ELEVATION_DIMINSIONING_DIMTYPE);
              _dimtypeField = Gen.GenerateFieldListForGrid("DimType", _dimelevLayouts, list, "DimType");
              _dimtypeField.SetSelectFunc += SetDimTypeSelectFunc;
            }
            return _dimtypeField;
          }
        }

        /// <summary>
        /// A null selection is ignored. The key "1952" collapses the condition column and any other
        /// key shows it. The visibility getter then recomputes the value from DimType anyway.
        /// </summary>
        private void SetDimTypeSelectFunc(IimosData data, DataListElement elem) {
          if (elem != null) {
            if (elem.Key == "1952") //keine Bemaßung
              DimensioningConditionVisibility = Visibility.Collapsed;
            else
              DimensioningConditionVisibility = Visibility.Visible;
          }
        }
        public BasePropertyViewModel DimensioningStyleField
        {
          get { return _dimensioningStyleField ?? (_dimensioningStyleField = Gen.GenerateFieldStringForGrid("Cad_Dimstyle", _dimelevLayouts, "Cad_Dimstyle")); }
        }

        /// <summary>
        /// The combo items come from GetObjectFilter. The attached button opens condition
        /// navigation, and its callbacks refresh these same items.
        /// </summary>
        public ComboBoxAndButtonPropertyViewModel DimensioningConditionField
        {
          get
          {
            if (_dimconditionField == null)
            {
              var colCondPrinciple = GetObjectFilter();

              _dimconditionField = Gen.GenerateFieldListWithButtonForGrid("Condition", _dimelevLayouts, colCondPrinciple, "Condition");
              _dimconditionField.OnButtonClick += _dimconditionField_OnButtonClick; 
            }

            return _dimconditionField;
          }
        }

        /// <summary>
        /// The stored value is overwritten on every read from the current DimType. Values 1950,
        /// 1951 and 1953 give Visible, and every other value gives Collapsed, so 1952 collapses.
        /// The setter mainly serves to raise PropertyChanged so that bindings read the getter
        /// again.
        /// </summary>
        public Visibility DimensioningConditionVisibility
        {
          get
          {
            if (DimType == 1950 || DimType == 1951 || DimType == 1953) {
              _dimConditionVisibility = Visibility.Visible;
            }
            else {
              _dimConditionVisibility = Visibility.Collapsed;
            }
            return _dimConditionVisibility;
          }

          set
          {
            _dimConditionVisibility = value;
            OnPropertyChanged(() => DimensioningConditionVisibility);
          }
        }

        /// <summary>
        /// A new query runs on every call, so each call returns a fresh list that includes
        /// conditions added since the last call.
        /// </summary>
        private ObservableCollection<DataListElement> GetObjectFilter()
        {
          ConditionPrincipleCollection collFilter = new ConditionPrincipleCollection(_sqlConnect);
          return collFilter.ConvertToDataList(collFilter.GetimosDataCollection());
        }

        /// <summary>
        /// The list is reloaded in both callbacks because the navigated editor may have created or
        /// changed conditions. On accept, the item with the returned name is then selected, and the
        /// callback reports true.
        /// </summary>
        private void _dimconditionField_OnButtonClick(object sender, EventArgs e)
        {
          var cb = new Services.HistoryTree.HistoryTreeCallbackHandler
          {
            AcceptCallback = (value) =>
            {
              bool result = true;
              _dimconditionField.Items = GetObjectFilter();
              _dimconditionField.SelectItemByName(value);
              return result;
            },
            CancelCallback = () =>
            {
              _dimconditionField.Items = GetObjectFilter();
            }
          };

          NavigateItemMessage nim = new NavigateItemMessage();
          nim.HistoryTreeCallbackHandler = cb;
          nim.CurrentType = EnumShare.SelectedObjItemType.CONDPRINCIPLE;
          // Starts navigation from the line's current condition. NewOne is set to true on the
          // message.
          nim.FolderItem = _dimelevLayouts.Condition;
          nim.NewOne = true;
          _messageBroker.TryReceive<INavigateItemMessage>(nim);
        }
        #endregion
        #region Methods
        #region Group Building
        /// <summary>
        /// Builds the "Attribute" group with the width combo and the APL combo, followed by an
        /// empty spacer row. Each combo's starting visibility follows the same DimType rule that
        /// _gen_OnDataChanged applies later.
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_Attributes() {
          GroupPropertyViewModel groupProperty = new GroupPropertyViewModel
          {
            Label = Translate(25036, "Attribute"),
            Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA)
          };

          //Position der Breitenmaße
          _comboDimensionWidth = CreateComboBox<FIELD_ID>(1958, "Position der Breitenmaße", FIELD_ID.DIMENSION_POS_WIDTH, _dimelevLayouts, _dataList.GetList(IMOSDATALIST_TYPE.ELEVATION_DIMINSIONING_POSITIONATTR));

          // Value 1950 or 1952 shows the width combo, matching the types for which SaveAs writes
          // attribute 1958.
          if (DimType == 1950 || DimType == 1952) {
            _comboDimensionWidth.IsVisible = true;
          }
          else {
            _comboDimensionWidth.IsVisible = false;
          }

          groupProperty.Properties.Add(_comboDimensionWidth);

          //APL-Höhe separat
          _comboDimensionAPLHeight = CreateComboBox<FIELD_ID>(1959, "APL-Höhe separat", FIELD_ID.DIMENSION_APL_HEIGHT, _dimelevLayouts, _dataList.GetList(IMOSDATALIST_TYPE.BOOL));

          // Only 1951 shows the APL combo, matching the only type for which SaveAs writes
          // attribute 1959.
          if (DimType == 1951) {
            _comboDimensionAPLHeight.IsVisible = true;
          }
          else {
            _comboDimensionAPLHeight.IsVisible = false;
          }

          groupProperty.Properties.Add(_comboDimensionAPLHeight);

          var empty = new EmptyPropertyViewModel();
          groupProperty.Properties.Add(empty);

          groupProperty.IsExpanded = true;


          return groupProperty;
        }
        #endregion
        #region Save and Database Methods

        public void Clean() {
          
        }

        /// <summary>
        /// Saves all entries with the given name in database.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>False when the line or its attribute could not be written.</returns>
        public bool SaveAs(string name) {
          // Writes the line under the given name first. The return value of Insert decides only
          // whether the change flags are cleared; it does not affect result. After that, at most
          // one attribute row is written, chosen by DimType. Value 1950 or 1952 writes 1958 from
          // bDimensionWidth, 1951 writes 1959 from bDimensionAPLHeight, and any other type writes
          // none. An exception from the line insert is logged and gives false.
          bool result = true;
          if (_dimelevLayouts != null) {
            try {
              _dimelevLayouts.Name = name;

              // Change flags are cleared only when the insert reports a positive count.
              if (_dimelevLayouts.Insert() > 0) {
                DataChanged = false;
                ResetChangedState();
              }

              /// SAVE Attributes
              if (DimType == 1950) {
                string val = "0";
                if (bDimensionWidth)
                  val = "1";

                result = InsertAttributeSet(1958, val);
              }
              if (DimType == 1951) {
                string val = "0";
                if (bDimensionAPLHeight)
                  val = "1";
                result = InsertAttributeSet(1959, val);
              }
              if (DimType == 1952) {
                string val = "0";
                if (bDimensionWidth)
                  val = "1";

                result = InsertAttributeSet(1958, val);
              }


            }
            catch (Exception ex) {
              imosLogging.Log(CoderE.Cde7155, ex, "ElevationDimensioningItemViewModel->SaveAs: ");
              result = false;
            }
          }
          return result;
        }

        /// <summary>
        /// Insert Attribute Set
        /// </summary>
        /// <param name="iAttributeNumber"></param>
        /// <param name="strValue"></param>
        private bool InsertAttributeSet(int iAttributeNumber, string strValue) {
          // A failure is logged and not rethrown, so SaveAs keeps going and writes the remaining
          // attributes; it returns false then.
          bool result = true;
          try {
            // Each attribute row is keyed by the line's current name and line number. SaveAs must
            // therefore set the name before it calls this method.
            DimElevAtt att = new DimElevAtt(_sqlConnect);
            att.ReadEmptyFields();
            att.Name = _dimelevLayouts.Name;
            att.LineNumber = _dimelevLayouts.LineNumber;              
            att.AttributeNumber = iAttributeNumber;
            att.AttributeValue = strValue;
            att.Insert();
          }
          catch (Exception ex) {
            imosLogging.Log(CoderE.Cde7155, ex, "ElevationDimensioningItemViewModel->InsertAttributeSet: ");
            result = false;
          }
          return result;
        }

        /// <summary>
        /// resets change states of all properties
        /// </summary>
        private void ResetChangedState() {
          // Reading the four field properties generates any field that has not yet been built, so
          // calling this method can create fields. Exceptions are logged and swallowed, so a reset
          // that fails partway does not stop SaveAs.
          try {
            foreach (var prop in Properties) {
              prop.IsChanged = false;
            }

            DescriptionField.IsChanged = false;
            DimTypeField.IsChanged = false;
            DimensioningStyleField.IsChanged = false;
            DimensioningConditionField.IsChanged = false;
          }
          catch (Exception ex) {
            imosLogging.Log(CoderE.Cde7155, ex, "ElevationDimensioningItemViewModel->ResetChangedState: ");
          }
        }
        #endregion
        #endregion
        #region Commands
        private RelayCommand _arrowUpButtonClick;
        private RelayCommand _arrowDownButtonClick;

        /// <summary>
        /// The command is created on first access and registered once in Commands. Later reads
        /// return the same instance.
        /// </summary>
        public RelayCommand ArrowUpButtonClick {
          get {
            if (_arrowUpButtonClick == null) {
              _arrowUpButtonClick = new RelayCommand(ArrowUpButtonClickMethod);
              Commands.Add(_arrowUpButtonClick);
            }
            return _arrowUpButtonClick;
          }
        }
        /// <summary>
        /// Only raises the event. Whoever handles it reorders the rows; nothing in this class does.
        /// Without a subscriber, nothing happens.
        /// </summary>
        private void ArrowUpButtonClickMethod(object param) {
          if (this.OnArrowUpButtonClick != null) {
            OnArrowUpButtonClick(this, EventArgs.Empty);
          }
        }

        public RelayCommand ArrowDownButtonClick {
          get {
            if (_arrowDownButtonClick == null) {
              _arrowDownButtonClick = new RelayCommand(ArrowDownButtonClickMethod);
              Commands.Add(_arrowDownButtonClick);
            }
            return _arrowDownButtonClick;
          }
        }
        private void ArrowDownButtonClickMethod(object param) {
          if (this.OnArrowDownButtonClick != null) {
            OnArrowDownButtonClick(this, EventArgs.Empty);
          }
        }
        #endregion

        #region DynContextMenu

        private IEnumerable<object> _contextMenu = null;

        /// <summary>
        /// Built on the first call from the four row handlers and then cached. Later calls return
        /// that list and ignore their own sender argument.
        /// </summary>
        public IEnumerable<object> GetMenuItems(object sender)
        {
          if (_contextMenu == null)
          {
            List<object> contextMenu = new List<object>();
            contextMenu.AddRange(new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender));
            contextMenu.AddRange(new GridViewDuplicateRowContextMenuHandler(this).GetMenuItems(sender));
            contextMenu.AddRange(new GridViewCopyPasteRowContextMenuHandler(this).GetMenuItems(sender));
            contextMenu.AddRange(new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender));

            _contextMenu = contextMenu;
          }

          return _contextMenu;
        }

        private RelayCommand _addNewRowCommand;
        private RelayCommand _duplicateRowCommand;
        private RelayCommand _removeRowCommand;

        /// <summary>
        /// This command and the two below are created lazily and, unlike the arrow commands, are
        /// not added to Commands.
        /// </summary>
        public RelayCommand AddNewRowCommand
        {
          get
          {
            return _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(AddNewRowCommandMethod));
          }
        }

        private void AddNewRowCommandMethod(object param)
        {
          _parent.CreateNew();
        }

        public RelayCommand DuplicateRowCommand
        {
          get
          {
            return _duplicateRowCommand ?? (_duplicateRowCommand = new RelayCommand(DuplicateRowCommandMethod));
          }
        }

        private void DuplicateRowCommandMethod(object param)
        {
          _parent.Duplicate(this);
        }

        public RelayCommand RemoveRowCommand
        {
          get
          {
            return _removeRowCommand ?? (_removeRowCommand = new RelayCommand(RemoveRowCommandMethod));
          }
        }

        private void RemoveRowCommandMethod(object param)
        {
          _parent.Remove(this);
        }

        /// <summary>
        /// The order is description, type, style, condition, then the attribute properties.
        /// SetCopyPasteValue passes them in the same order, so the two lists must be changed
        /// together.
        /// </summary>
        public override object GetCopyPasteValue()
        {
          List<object> viewModels = new List<object>() { DescriptionField, DimTypeField, DimensioningStyleField, DimensioningConditionField, Properties };
          return CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(viewModels);
        }

        public override void SetCopyPasteValue(object value)
        {
          // A value that is null or is not a Dictionary<string, object> becomes null here. The
          // paste then runs only if CheckBool accepts the non-null test. Its message describes the
          // failure case, and it is given Warning severity.
          var dict = value as Dictionary<string, object>;
          if (imosLogging.CheckBool(dict != null, CoderE.Cde1003, SeverityE.Warning, "ElevationDimensioningItemViewModel.SetCopyPasteValue(object): value is <null> or no Dictionary<string, object>"))
          {
            CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(dict, DescriptionField, DimTypeField, DimensioningStyleField, DimensioningConditionField, Properties);
          }
        }

        #endregion
  }

  /// <summary>
  /// ViewModelBase class for principle layout translation.
  /// </summary>
  public class ElevationDimensioningLayoutsTranslatePropertyGridViewModel : ViewModelBaseTranslate
  {
    /// <summary>
    /// Each header is looked up by a numeric text key. The string given with it is the fallback
    /// text.
    /// </summary>
    public string LNum
    {
      get { return Translate(25043, "Nr."); }
    }

    public string Description
    {
      get { return Translate(25045, "Beschreibung"); }
    }

    public string DimensioningType
    {
      get { return Translate(21160, "Bemaßungstyp"); }
    }

    public string DimensioningStyle
    {
      get { return Translate(21161, "Bemaßungsstil"); }
    }

    public string ConditionName
    {
      get { return Translate(21172, "Filterbedingung");}
    }
  }
}
