/*
 * Presents one floor-dimensioning line as an editable grid row and keeps two yes/no attributes of
 * that line in memory. The constructor reads the line's attribute records into two flags. It then
 * builds an attribute group whose two combo boxes read and write those flags through the FIELD_ID
 * overrides, while the line's own fields are edited through lazily built generator fields bound to
 * the line record. Which combo boxes show depends on DimType, both when the group is built and
 * whenever the DimType field changes. SaveAs inserts the line under a given name and then writes
 * the flags back as attribute records, while the row commands and the context menu pass add,
 * duplicate and remove to the owning layout grid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Conditions;
using imos.Data.Model.Dimensioning;
using imos.MVVMHelper;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.HelperClassen.FieldGenerators;
using ElementManagerControl.Services.HistoryTree;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Dimensioning.PropertyGridElements
{
    public class FloorDimensioningItemViewModel : GridRowItemViewModel,
        IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewDuplicateRowViewModel,
        IGridViewCopyPasteRowViewModel, IGridViewRemoveRowViewModel
    {
        #region class members

        /// <summary>
        /// Identifies the two attribute combo boxes; the generic combo-box and image overrides
        /// accept only these values and throw NotSupportedException for any other key type.
        /// </summary>
        public enum FIELD_ID { DIMENSION_DEPTH, DIMENSION_CUTOUT}

        /// <summary>
        /// Owning layout grid; the add, duplicate and remove row commands call straight into it.
        /// </summary>
        private readonly FloorDimensioningLayoutPropertyGridViewModel _parent;
        /// <summary>
        /// The line record this row edits; the property getters and setters read and write it
        /// directly, and SaveAs renames and inserts it.
        /// </summary>
        public IDimPlanLines _dimplanLayouts;

        /// <summary>
        /// Resolved with TryResolve in the constructor and used for the yes/no lists of the
        /// attribute combo boxes; ImosDataList below is a separate reference resolved on first use.
        /// </summary>
        private IimosDataList _dataList;

        /// <summary>
        /// Created on first access through Gen, which is also where the data-changed handler is
        /// subscribed, once.
        /// </summary>
        private FieldGenerator _gen;
        /// <summary>
        /// In-memory state of attributes 1956 and 1957: set from stored records when the row is
        /// built, changed by the combo boxes, and written to the database only by SaveAs.
        /// </summary>
        bool bDimensionDepth;
        bool bDimensionCutout;

		/// <summary>
		/// Kept so the data-changed handler can toggle their visibility; reassigned each time the
		/// attribute group is rebuilt.
		/// </summary>
		private ComboBoxPropertyViewModel _comboDimensionDepth;
        private ComboBoxPropertyViewModel _comboDimensionCutout;

        #endregion

        #region Constructors

        /// <summary>
        /// Attributes are loaded before the grid is filled because building the combo boxes reads
        /// the flags; SnapIn is pointed back at this row.
        /// </summary>
        public FloorDimensioningItemViewModel(FloorDimensioningLayoutPropertyGridViewModel parent, IDimPlanLines dimplanlayouts)
        {
            _parent = parent;
            _dimplanLayouts = dimplanlayouts;
            ServiceLocator.TryResolve(out _dataList);

            LoadAttributeData(_dimplanLayouts.Name, _dimplanLayouts.LineNumber);

            SnapIn = this;
         
            FillPropertyGrid();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Scans the attribute records stored under the line's name and line number; a flag becomes
        /// true only when its record holds exactly "1". Empty values and other attribute numbers
        /// are ignored, and nothing here resets a flag, so a missing record leaves it false.
        /// Example: records (1956, "1") and (1957, "0") give depth true and cutout false.
        /// </summary>
        void LoadAttributeData(string strPrinciple, int LineNr)
        {
           foreach (IDimPlanAtt dimattr in new DimPlanAttCollection(_sqlConnect).GetimosDataCollectionByName(strPrinciple, LineNr))
            {
                if (!string.IsNullOrEmpty(dimattr.AttributeValue))
                {
                    if (dimattr.AttributeNumber == 1956 && dimattr.AttributeValue == "1")
                    {
                        bDimensionDepth = true;
                    }

                    if (dimattr.AttributeNumber == 1957 && dimattr.AttributeValue == "1")
                    {
                        bDimensionCutout = true;
                    }
                }
            }
        }


        private void FillPropertyGrid()
        {
            CreateProperties();
        }

        /// <summary>
        /// property grid
        /// </summary>
        public void CreateProperties()
        {
            // The new collection is assembled before DestroyProperties disposes the current set,
            // then swapped in and announced so the grid rebinds.
            var newProperties = new ObservableCollection<BasePropertyViewModel>();
            var groupItem = FillGroupProperty_Attributes();
            groupItem.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
            newProperties.Add(groupItem);

            DestroyProperties();
            Properties = newProperties;

            OnPropertyChanged(() => Properties);
        }

        /// <summary>
        /// get value for specific combobox
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fields"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            // Casting the generic key to a nullable FIELD_ID yields null when T is another type;
            // that case is rejected together with records that are not lines.
            var valueId = type as FIELD_ID?;

            if (valueId == null || !(fields is IDimPlanLines))
            {
                throw new NotSupportedException();
            }

            return GetComboBoxValue((IDimPlanLines)fields, valueId.Value);
        }

        private object GetComboBoxValue(IDimPlanLines dimplanatt, FIELD_ID type)
        {
            // Returns the boxed index 1 or 0 from the in-memory flag, the same index convention
            // SetComboBoxValue uses; the record passed in is not read. A FIELD_ID outside the two
            // cases returns null.
            object value = null;
            switch (type)
            {
                case FIELD_ID.DIMENSION_DEPTH:
                    if (bDimensionDepth == true)
                    {
                        value = 1;
                    }
                    else
                    {
                        value = 0;
                    }
                    break;
                case FIELD_ID.DIMENSION_CUTOUT:
                    if (bDimensionCutout == true)
                    {
                        value = 1;
                    }
                    else
                    {
                        value = 0;
                    }
                    break;
            }
            return value;
        }

        /// <summary>
        /// get specific image
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fields"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            var valueId = type as FIELD_ID?;

            if (valueId == null || !(fields is IDimPlanLines))
            {
                throw new NotSupportedException();
            }

            return GetImage((IDimPlanLines)fields, valueId.Value);
        }

        private ImageSource GetImage(IDimPlanLines dimplanatt, FIELD_ID type)
        {
            // Both fields show the placeholder image; any other value returns null.
            ImageSource image = null;

            switch (type)
            {
                case FIELD_ID.DIMENSION_DEPTH:  image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.DIMENSION_CUTOUT: image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
            }
            return image;
        }

        /// <summary>
        /// set combobox update database with ne data value
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fields"></param>
        /// <param name="type"></param>
        /// <param name="newValue"></param>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            var valueId = type as FIELD_ID?;

            if (valueId == null || !(fields is IDimPlanLines))
            {
                throw new NotSupportedException();
            }

            SetComboBoxValue((IDimPlanLines)fields, valueId.Value, newValue);
        }

        private void SetComboBoxValue(IDimPlanLines dimplanatt, FIELD_ID type, DataListElement newValue)
        {
            // Only the list entry with Index 1 sets a flag and any other index clears it; nothing
            // reaches the database until SaveAs.
            switch (type)
            {
                case FIELD_ID.DIMENSION_DEPTH: if (newValue.Index == 1) bDimensionDepth = true; else bDimensionDepth = false;
                    break;
                case FIELD_ID.DIMENSION_CUTOUT: if (newValue.Index == 1) bDimensionCutout = true; else bDimensionCutout = false;
                    break;
            }

        }

        /// <summary>
        /// gen
        /// </summary>
        public FieldGenerator Gen
        {
            get
            {
                if (_gen == null)
                {
                    _gen = new FieldGenerator();
                    _gen.FavoriteHandler = new EmFavoriteHandler();

                    _gen.OnDataChanged += _gen_OnDataChanged;
                }
                return _gen;
            }
        }

        //Event handler for when user changes any field in proper grid
        private void _gen_OnDataChanged(object sender, DataChangedEventArgs e)
        {
            // Raises change notification for the edited field and marks the row dirty before any
            // visibility handling.
            OnPropertyChanged(e.ValueField);
			DataChanged = true;

            // DimType 1951 shows both attribute combo boxes, 1950 only the depth one, and any
            // other value neither; FillGroupProperty_Attributes applies the same rule when the
            // group is first built.
            if (String.Compare(e.ValueField, "DimType") == 0)
            {
                if (DimType == 1951)
                {
                    _comboDimensionDepth.IsVisible = true;
                    _comboDimensionCutout.IsVisible = true;
                }
                else if (DimType == 1950)
                {
                    _comboDimensionDepth.IsVisible = true;
                    _comboDimensionCutout.IsVisible = false;
                }
                else
                {
                    _comboDimensionDepth.IsVisible = false;
                    _comboDimensionCutout.IsVisible = false;
                }
            }
        }

        /// <summary>
        /// Resolved on first use with Resolve rather than TryResolve; DimTypeField takes its choice
        /// list from it.
        /// </summary>
        private IimosDataList _imosDataList;

        public IimosDataList ImosDataList
        {
            get { return _imosDataList ?? (_imosDataList = ServiceLocator.Resolve<IimosDataList>()); }
        }

        #endregion

        #region Properties
        public ViewModelBase SnapIn { get; set; }

        /// <summary>
        /// line number
        /// </summary>
        public int LNum
        {
            get { return _dimplanLayouts.LineNumber; }
            // Marks the row dirty, unlike the Number setter, which writes the same LineNumber
            // without setting DataChanged.
            set
            {
                _dimplanLayouts.LineNumber = value;
                OnPropertyChanged(() => LNum);
                DataChanged = true;
            }
        }
        /// <summary>
        /// desvription
        /// </summary>
        public string Description
        {
            get { return _dimplanLayouts.Description; }
            set
            {
                _dimplanLayouts.Description = value;
                OnPropertyChanged(() => Description);
                DataChanged = true;
            }
        }
        public int DimType
        {
            get { return _dimplanLayouts.DimType; }
            set
            {
                _dimplanLayouts.DimType = value;
                OnPropertyChanged(() => DimType);
                DataChanged = true;
            }
        }
        public string Cad_Dimstyle
        {
            get { return _dimplanLayouts.Cad_Dimstyle; }
            set
            {
                _dimplanLayouts.Cad_Dimstyle = value;
                OnPropertyChanged(() => Cad_Dimstyle);
                DataChanged = true;
            }
        }

        public string Condition
        {
            get { return _dimplanLayouts.Condition; }
            set
            {
                _dimplanLayouts.Condition = value;
                OnPropertyChanged(() => Condition);
                DataChanged = true;
            }
        }
        /// <summary>
        /// String view of the line number, empty when no line record is held. The setter uses
        /// Convert.ToInt32, so a non-numeric string throws FormatException and null stores 0. It
        /// notifies only Number, not LNum.
        /// </summary>
        public string Number
        {
            get
            {
                if (_dimplanLayouts != null)
                {
                    return _dimplanLayouts.LineNumber.ToString();
                }
                else
                {
                    return "";
                }
            }
            set
            {
                if (_dimplanLayouts != null)
                {
                    _dimplanLayouts.LineNumber = Convert.ToInt32(value);

                    OnPropertyChanged(() => Number);
                }
            }
        }

        private BasePropertyViewModel _descriptionField;
        public BasePropertyViewModel DescriptionField
        {
            get
            {
                // Built once by the generator and bound to the line record's Description field.
                return _descriptionField ?? (_descriptionField = Gen.GenerateFieldStringForGrid("Description", _dimplanLayouts, "Description"));
            }
        }

        private ComboBoxPropertyViewModel _dimtypeField;
        public ComboBoxPropertyViewModel DimTypeField
        {
            get
            {
                if (_dimtypeField == null)
                {
                    // The choice list is fetched only when the field is first requested, then the
                    // select callback is attached once.
                    var list = ImosDataList.GetList(IMOSDATALIST_TYPE.FLOOR_DIMINSIONING_DIMTYPE);

                    _dimtypeField = Gen.GenerateFieldListForGrid("DimType", _dimplanLayouts, list, "DimType");
                    _dimtypeField.SetSelectFunc += SetDimTypeSelectFunc;
                }
                return _dimtypeField;
            }
        }
        /// <summary>
        /// A null element is ignored; key "1952" collapses the condition field and any other key
        /// makes it visible. Because the visibility getter recomputes from DimType, the value
        /// assigned here is replaced on the next read; its effect is the change notification that
        /// makes bindings read the getter again.
        /// </summary>
        private void SetDimTypeSelectFunc(IimosData data, DataListElement elem)
        {
            if (elem != null)
            {
                if (elem.Key == "1952")
                {
                    DimensioningConditionVisibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    DimensioningConditionVisibility = System.Windows.Visibility.Visible;
                }
            }
        }
        private BasePropertyViewModel _dimensioningStyleField;
        public BasePropertyViewModel DimensioningStyleField
        {
            get
            {
                return _dimensioningStyleField ?? (_dimensioningStyleField = Gen.GenerateFieldStringForGrid("Cad_Dimstyle", _dimplanLayouts, "Cad_Dimstyle"));
            }
        }

        private ComboBoxAndButtonPropertyViewModel _dimconditionField;
        public ComboBoxAndButtonPropertyViewModel DimensioningConditionField
        {
            get
            {
                if (_dimconditionField == null)
                {
                    // Items are all stored condition principles converted to list entries.
                    var list = GetObjectFilter();

                    _dimconditionField = Gen.GenerateFieldListWithButtonForGrid("Condition", _dimplanLayouts, list, "Condition");
                    _dimconditionField.OnButtonClick += _dimconditionField_OnButtonClick;
                }
                return _dimconditionField;
            }
        }


        private Visibility _dimConditionVisibility;
        public Visibility DimensioningConditionVisibility
        {
            get
            {
                // Visible for DimType 1950, 1951 and 1953, collapsed otherwise; the stored field
                // is overwritten on every read.
                if (DimType == 1950 || DimType == 1951 || DimType == 1953)
                {
                    _dimConditionVisibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    _dimConditionVisibility = System.Windows.Visibility.Collapsed;
                }
                return _dimConditionVisibility;
            }
            set
            {
                _dimConditionVisibility = value;
                OnPropertyChanged(() => DimensioningConditionVisibility); 
            }
        }

        ObservableCollection<DataListElement> GetObjectFilter()
        {
            // Queries all condition principle records on every call, so a reload picks up
            // conditions created after the field was built.
            ConditionPrincipleCollection cas = new ConditionPrincipleCollection(_sqlConnect);
            return cas.ConvertToDataList(cas.GetimosDataCollection());

        }
        /// <summary>
        /// Sends a NavigateItemMessage of type FILTER for the line's current condition with NewOne
        /// set. On accept the list is reloaded before selecting by name, so a newly created
        /// condition can be found, and the callback always returns true; on cancel the list is only
        /// reloaded.
        /// </summary>
        private void _dimconditionField_OnButtonClick(object sender, EventArgs e)
        {
            var callbackHandler = new HistoryTreeCallbackHandler();
            callbackHandler.AcceptCallback = value =>
                                                 {
                                                     var accept = true;
                                                     _dimconditionField.Items = GetObjectFilter();
                                                     _dimconditionField.SelectItemByName(value);
                                                     return accept;
                                                 };
            callbackHandler.CancelCallback = () =>
                                                 {
                                                     _dimconditionField.Items = GetObjectFilter();
                                                 };


            var message = new NavigateItemMessage();
            message.HistoryTreeCallbackHandler = callbackHandler;
            message.CurrentType = EnumShare.SelectedObjItemType.FILTER;
            message.FolderItem = _dimplanLayouts.Condition;
            message.NewOne = true;
            _messageBroker.TryReceive(message);

        }



        #endregion

        #region visability

        // Property : Attribute
        public GroupPropertyViewModel FillGroupProperty_Attributes()
        {
            var result = new GroupPropertyViewModel();
            result.Label = Translate(25036, "Attribute");
            result.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);

           // Each call creates new combo boxes and replaces the stored references, so the
           // data-changed handler then toggles the new ones.
           _comboDimensionDepth = CreateComboBox(ATTRIBUTTE_ATT_ID.LB_1956, "Mit Tiefenmaß", FIELD_ID.DIMENSION_DEPTH,
                                                            _dimplanLayouts, _dataList.GetList(IMOSDATALIST_TYPE.BOOL));

            // Depth shows for DimType 1950 and 1951; the cutout box below shows only for 1951.
            if ( DimType == 1950 || DimType == 1951)
            {
                _comboDimensionDepth.IsVisible = true;
            }
            else
            {
                _comboDimensionDepth.IsVisible = false;
            }

            result.Properties.Add(_comboDimensionDepth);

            _comboDimensionCutout = CreateComboBox(ATTRIBUTTE_ATT_ID.LB_1957, "Ausschnitt bemaßen", FIELD_ID.DIMENSION_CUTOUT,
                                                 _dimplanLayouts, _dataList.GetList(IMOSDATALIST_TYPE.BOOL));
            if (DimType == 1951)
            {
                _comboDimensionCutout.IsVisible = true;
            }
            else
            {
                _comboDimensionCutout.IsVisible = false;
            }
            result.Properties.Add(_comboDimensionCutout);

            result.Properties.Add(new EmptyPropertyViewModel());           

            result.IsExpanded = true;

            return result;
        }
        #endregion visabilty

        

        #region methods

        public void Clean()
        {
            
        }

        /// <summary>
        /// Inserts the line and its attributes under the name; returns false when they could not be
        /// written.
        /// </summary>
        public bool SaveAs(string name)
        {
            // The line is renamed and inserted first, and the changed state is cleared only if
            // Insert reports a positive count. Attribute records then follow DimType: 1950 writes
            // 1956 only, 1951 writes 1956 and 1957, and any other type writes none. A failed
            // attribute insert sets the result to false but later inserts still run. With no line
            // record the method returns true without writing.
            bool result = true;
            if (_dimplanLayouts != null)
            {
                try
                {
                    _dimplanLayouts.Name = name;
                    if (_dimplanLayouts.Insert() > 0)
                    {
                        DataChanged = false;
                        ResetChangedState();
                    }


                    // Example: DimType 1951 with depth true and cutout false writes (1956, "1")
                    // and then (1957, "0").
                    if (DimType == 1950)
                    {
                        string strValue = "0";
                       
                        if (bDimensionDepth) { strValue = "1"; } else { strValue = "0"; }
                        if (!InsertAttributeSet(1956, strValue)) { result = false; }
                    }

                    if (DimType == 1951)
                    {
                        string strValue = "0";
                        if (bDimensionDepth) { strValue = "1"; } else { strValue = "0"; }
                        if (!InsertAttributeSet(1956, strValue)) { result = false; }

                        strValue = "0";
                        if (bDimensionCutout) { strValue = "1"; } else { strValue = "0"; }
                        if (!InsertAttributeSet(1957, strValue)) { result = false; }
                    }
                 
                  
                }
                catch (Exception ex)
                {
                    // An exception from the line insert or a rename skips the remaining attribute
                    // writes and reports false.
                    imosLogging.Log(CoderE.ElMgr_DIMEN_PARA, ex, String.Format("FloorDimensioningItemViewModel->SaveAs: ", ex));
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Writes one attribute record keyed by the line's current name and line number, so SaveAs
        /// must rename the line before calling it. The record starts from ReadEmptyFields before
        /// its key and value are set; exceptions are logged and reported as false.
        /// </summary>
        bool InsertAttributeSet(int iAttributeNumber, string strValue)
        {
            bool result = true;
            try
            {
                var att = new DimPlanAtt(_sqlConnect);
                att.ReadEmptyFields();
                att.Name = _dimplanLayouts.Name;
                att.LineNumber = _dimplanLayouts.LineNumber;
                att.AttributeNumber = iAttributeNumber;
                att.AttributeValue = strValue;
                att.Insert();

            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.ElMgr_DIMEN_PARA, ex, String.Format("FloorDimensioningItemViewModel->InsertAttributeSet: ", ex));
                result = false;
            }
            return result;
        }

        private void ResetChangedState()
        {
            try
            {
                // Clears every grid property and then the four line fields; reading those fields
                // builds any that did not exist yet. An exception is logged, and fields not yet
                // reached keep their flags.
                foreach (var x in Properties)
                {
                    x.IsChanged = false;
                }

                DescriptionField.IsChanged = false;
                DimTypeField.IsChanged = false;
                DimensioningStyleField.IsChanged = false;

                DimensioningConditionField.IsChanged = false;
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.ElMgr_DIMEN_PARA, ex, String.Format("FloorDimensioningItemViewModel->ResetChangedState: ", ex));
            }
        }

        #endregion

        #region ItemClick

        private RelayCommand _arrowUpButtonClick;

        public RelayCommand ArrowUpButtonClick
        {
            get
            {
                if (_arrowUpButtonClick == null)
                {
                    // Created once and registered in Commands on first access.
                    _arrowUpButtonClick = new RelayCommand(ArrowUpButtonClickMethod);
                    Commands.Add(_arrowUpButtonClick);
                }
                return _arrowUpButtonClick;
            }
        }

        private void ArrowUpButtonClickMethod(object param)
        {
            // Raised only when a handler is subscribed; the row does not move itself.
            if (OnArrowUpButtonClick != null)
            {
                OnArrowUpButtonClick(this, EventArgs.Empty);
            }
        }

        private RelayCommand _arrowDownButtonClick;

        public RelayCommand ArrowDownButtonClick
        {
            get
            {
                if (_arrowDownButtonClick == null)
                {
                    _arrowDownButtonClick = new RelayCommand(ArrowDownButtonClickMethod);
                    Commands.Add(_arrowDownButtonClick);
                }
                return _arrowDownButtonClick;
            }
        }

        private void ArrowDownButtonClickMethod(object param)
        {

            if (OnArrowDownButtonClick != null)
            {
                OnArrowDownButtonClick(this, EventArgs.Empty);
            }
        }
        #endregion

        #region events

        public event EventHandler OnArrowUpButtonClick;
        public event EventHandler OnArrowDownButtonClick;

        #endregion

        #region context menu
        
        //context menu
        private IEnumerable<object> _contextMenu;

        public IEnumerable<object> GetMenuItems(object sender)
        {
            // Built on the first request and cached, so later calls return the same items whatever
            // sender they pass.
            if (_contextMenu == null)
            {
                var list = new List<object>();
                list.AddRange(new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender));
                list.AddRange(new GridViewDuplicateRowContextMenuHandler(this).GetMenuItems(sender));
                list.AddRange(new GridViewCopyPasteRowContextMenuHandler(this).GetMenuItems(sender));
                list.AddRange(new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender));
                _contextMenu = list;
            }
            return _contextMenu;
        }


        #region combo context menu

        #region IGridViewAddNewRowViewModel Members        
        private RelayCommand _addNewRowCommand;
        public RelayCommand AddNewRowCommand
        {
            get
            {
                return _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(AddNewRowCommandMethod));
            }
        }

        private void AddNewRowCommandMethod(object param)
        {
            // Row creation, duplication and removal are all carried out by the owning layout grid
            // view model.
            _parent.CreateNew();
        }
        #endregion

        #region IGridViewDuplicateRowViewModel Members        
        private RelayCommand _duplicateRowCommand;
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
        #endregion

        #region IGridViewRemoveRowViewModel Members        
        private RelayCommand _removeRowCommand;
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
        #endregion

        #endregion combo context menu
        
        #region copy

        public override object GetCopyPasteValue()
        {
            // The field order here must match SetCopyPasteValue, since both hand the same four
            // fields plus the grid properties to the row-id based helpers.
            return CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(
                new List<object>
                    {
                         DescriptionField,
                         DimTypeField,
                         DimensioningStyleField,
                         DimensioningConditionField,
                         Properties
                    },
                             null);
        }

        /// <summary>
        /// set copy in all field
        /// </summary>
        /// <param name="value"></param>
		public override void SetCopyPasteValue(object value)
		{
            // Anything that is not a Dictionary<string, object>, including null, is logged as a
            // warning and ignored.
            var copyPasteFieldValue = value as Dictionary<string, object>;
            if (!imosLogging.CheckBool(copyPasteFieldValue != null, CoderE.ElMgr_DIMEN_PARA, SeverityE.WARNING,
				"FloorDimensioningItemViewModel.SetCopyPasteValue(object): value is <null> or no Dictionary<string, object>"))
				return;

            CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(
                copyPasteFieldValue,
                new object[]
					{
                        DescriptionField,
                        DimTypeField,
                        DimensioningStyleField,
                        DimensioningConditionField,             
						Properties
					});
		}

        #endregion copy

        #endregion
    }

    /// <summary>
    /// Supplies the header texts for the line grid columns, each from a translation id with a
    /// default string.
    /// </summary>
    public class FloorDimensioningLayoutsTranslatePropertyGridViewModel : ViewModelBaseTranslate
    {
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
            get { return Translate(21172, "Filterbedingung"); }
        }
    }

}
