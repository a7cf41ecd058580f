using ElementManagerControl.HelperClassen;
using ElementManagerControl.HelperClassen.FieldGenerators;
using ElementManagerControl.Services;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Conditions;
using imos.Data.Services.Data;
using imos.Data.Services.Data.Mem;
using imos.MVVMHelper;
using imosLibrary.imos.Translation.Constraints;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Telerik.Windows.Controls.GridView;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class DocmanViewportsItemViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewDuplicateRowViewModel, IGridViewCopyPasteRowViewModel, IGridViewRemoveRowViewModel
    {
        private DocmanFuncAttrGroupPropertyViewModel _attributeGroup;
        private ComboBoxAndButtonPropertyViewModel _objectFilter;

        /// <summary>
        /// Leert das Datum.
        /// </summary>
        public void Clean()
        {
            // This only clears the function-related attributes. The viewport fields keep their
            // values.
            _attributeGroup.Clean();
        }

        #region LazyLoad
        /// <summary>
        /// Holt die SQLConnect Implementierung.
        /// </summary>
        public ISQLConnect SqlConnect
        {
            get
            {
                // TryResolve leaves _sqlConnect null if no service is registered. In that case it
                // is tried again on the next access.
                if (_sqlConnect == null)
                {
                    ServiceLocator.TryResolve(out _sqlConnect);
                }
                return _sqlConnect;
            }
        }

        private ConditionPrincipleData _conditionPrincipleData;

        public ConditionPrincipleData ConditionPrincipleData
        {
            get
            {
                return _conditionPrincipleData ?? (_conditionPrincipleData = new ConditionPrincipleData());
            }
        }

        private imosLibrary.imos.Translation.Constraints.IEnumLocalizer _enumLocalizer;

        public imosLibrary.imos.Translation.Constraints.IEnumLocalizer EnumLocalizer
        {
            get
            {
                // Resolve is called only on first access, and the result is cached for the life of
                // the row.
                return _enumLocalizer ??
                       (_enumLocalizer = ServiceLocator.Resolve<imosLibrary.imos.Translation.Constraints.IEnumLocalizer>());
            }
        }

        private DocmanPossibleViewsDataMem _docmanPossibleViewsDataMem;        

        public DocmanPossibleViewsDataMem DocmanPossibleViewsDataMem
        {
            get
            {
                return _docmanPossibleViewsDataMem ?? (_docmanPossibleViewsDataMem = new DocmanPossibleViewsDataMem());
            }
        }


        private FieldGenerator _gen;

        public FieldGenerator Gen
        {
            get
            {
                if (_gen == null)
                {
                    _gen = new FieldGenerator();
                    _gen.OnDataChanged += _gen_OnDataChanged;
                }
                return _gen;
            }
        }

        private void _gen_OnDataChanged(object sender, DataChangedEventArgs e)
        {
            OnPropertyChanged(e.ValueField);
            DataChanged = true;
            // ValueField is compared as a plain string, so these cases only fire if the generator
            // reports exactly "ObjectLevel" or "FunctionName".
            switch (e.ValueField)
            {
                case "ObjectLevel":
                    // A new object level changes which functions exist, so the function list is
                    // rebuilt from DocmanFunctionsDataMem for the new level.
                    FunctionNameField.Items = GetFunctionNameList();
                    // The current FunctionName is kept if it is still a key in the new list.
                    // Otherwise the first entry is selected, or null if the level has no
                    // functions.
                    FunctionNameField.SelectedItem = FunctionNameField.Items.FirstOrDefault(elem => String.Compare(elem.Key, FunctionName) == 0) ??
                                                     FunctionNameField.Items.FirstOrDefault();
                    // CondType depends on ObjectLevel, so the object filter choices must be
                    // reloaded whenever the level changes.
                    _objectFilter.Items = GetObjectFilter();
                    break;
                case "FunctionName":
                    // The function-related attributes belong to the old function, so they are
                    // cleared when the function changes.
                    _attributeGroup.Clean();
                    break;
            }
        }

        private IimosDataList _imosDataList;

        public IimosDataList ImosDataList
        {
            get
            {
                return _imosDataList ?? (_imosDataList = ServiceLocator.Resolve<IimosDataList>());
            }
        }


        private DocmanFunctionsDataMem _docmanFunctionsDataMem;

        /// <summary>
        /// The constructor passes in a shared instance. A new one is created only if null was
        /// given.
        /// </summary>
        public DocmanFunctionsDataMem DocmanFunctionsDataMem
        {
            get
            {
                return _docmanFunctionsDataMem ?? (_docmanFunctionsDataMem = new DocmanFunctionsDataMem());
            }
            set
            {
                _docmanFunctionsDataMem = value;
            }
        }
        #endregion LazyLoad

        //Model
        public imos.Data.Model.Basisdaten.IDocmanViewports _docmanViewports;

        private readonly DocmanViewportsPropertyGridViewModel _parent;

        #region public Properties

        /// <summary>
        /// Wir in der View das Feld LNum bearbeitet, wird das Feld in der Datenquelle gesetzt
        /// und ein PropertyChanged Event ausgelöst, damit andere Verwender der Property auch
        /// darüber informiert werden.
        /// </summary>
        public int LNum
        {

            get
            {
                return _docmanViewports.LNum;
            }
            set
            {
                // The value is written straight to the model with no check. The row is marked
                // changed even if the value is the same.
                _docmanViewports.LNum = value;
                OnPropertyChanged(() => LNum);
                DataChanged = true;
            }
        }

        /// <summary>
        /// Wir in der View das Feld VNum bearbeitet, wird das Feld in der Datenquelle gesetzt
        /// und ein PropertyChanged Event ausgelöst, damit andere Verwender der Property auch
        /// darüber informiert werden.
        /// </summary>
        public int VNum
        {

            get
            {
                return _docmanViewports.VNum;
            }
            set
            {
                _docmanViewports.VNum = value;
                OnPropertyChanged(() => VNum);
                DataChanged = true;
            }
        }
        /// <summary>
        /// Wir in der View das Feld VName bearbeitet, wird das Feld in der Datenquelle gesetzt
        /// und ein PropertyChanged Event ausgelöst, damit andere Verwender der Property auch
        /// darüber informiert werden.
        /// </summary>
        public string VName
        {

            get
            {
                return _docmanViewports.VName;
            }
            set
            {
                _docmanViewports.VName = value;
                OnPropertyChanged(() => VName);
                DataChanged = true;
            }
        }
        /// <summary>
        /// Wir in der View das Feld Comment bearbeitet, wird das Feld in der Datenquelle gesetzt
        /// und ein PropertyChanged Event ausgelöst, damit andere Verwender der Property auch
        /// darüber informiert werden.
        /// </summary>
        public string Comment
        {

            get
            {
                return _docmanViewports.Comment;
            }
            set
            {
                _docmanViewports.Comment = value;
                OnPropertyChanged(() => Comment);
                DataChanged = true;
            }
        }
        /// <summary>
        /// Wir in der View das Feld ObjectLevel bearbeitet, wird das Feld in der Datenquelle gesetzt
        /// und ein PropertyChanged Event ausgelöst, damit andere Verwender der Property auch
        /// darüber informiert werden.
        /// </summary>
        public int ObjectLevel
        {

            get
            {
                return _docmanViewports.ObjectLevel;
            }
            set
            {
                _docmanViewports.ObjectLevel = value;
                OnPropertyChanged(() => ObjectLevel);
                DataChanged = true;
            }
        }
        /// <summary>
        /// Wir in der View das Feld ObjectFilter bearbeitet, wird das Feld in der Datenquelle gesetzt
        /// und ein PropertyChanged Event ausgelöst, damit andere Verwender der Property auch
        /// darüber informiert werden.
        /// </summary>
        public string ObjectFilter
        {

            get
            {
                return _docmanViewports.ObjectFilter;
            }
            set
            {
                _docmanViewports.ObjectFilter = value;
                OnPropertyChanged(() => ObjectFilter);
                DataChanged = true;
            }
        }
        /// <summary>
        /// Wir in der View das Feld FunctionName bearbeitet, wird das Feld in der Datenquelle gesetzt
        /// und ein PropertyChanged Event ausgelöst, damit andere Verwender der Property auch
        /// darüber informiert werden.
        /// </summary>
        public string FunctionName
        {

            get
            {
                return _docmanViewports.FunctionName;
            }
            set
            {
                _docmanViewports.FunctionName = value;
                OnPropertyChanged(() => FunctionName);
                DataChanged = true;
            }
        }
        /// <summary>
        /// Wir in der View das Feld SpotlightInLevel bearbeitet, wird das Feld in der Datenquelle gesetzt
        /// und ein PropertyChanged Event ausgelöst, damit andere Verwender der Property auch
        /// darüber informiert werden.
        /// </summary>
        public int SpotlightInLevel
        {

            get
            {
                return _docmanViewports.SpotlightInLevel;
            }
            set
            {
                _docmanViewports.SpotlightInLevel = value;
                OnPropertyChanged(() => SpotlightInLevel);
                DataChanged = true;
            }
        }
        /// <summary>
        /// Wir in der View das Feld Zoomall bearbeitet, wird das Feld in der Datenquelle gesetzt
        /// und ein PropertyChanged Event ausgelöst, damit andere Verwender der Property auch
        /// darüber informiert werden.
        /// </summary>
        public int Zoomall
        {

            get
            {
                return _docmanViewports.Zoomall;
            }
            set
            {
                _docmanViewports.Zoomall = value;
                OnPropertyChanged(() => Zoomall);
                DataChanged = true;
            }
        }
        /// <summary>
        /// Wir in der View das Feld CombineWithPrev bearbeitet, wird das Feld in der Datenquelle gesetzt
        /// und ein PropertyChanged Event ausgelöst, damit andere Verwender der Property auch
        /// darüber informiert werden.
        /// </summary>
        public int CombineWithPrev
        {

            get
            {
                return _docmanViewports.CombineWithPrev;
            }
            set
            {
                // SetProperty's result is ORed with the old flag, so an unchanged value never
                // clears an earlier DataChanged. The flag only turns from false to true here.
                DataChanged = SetProperty(_docmanViewports.CombineWithPrev, val =>
                {
                    _docmanViewports.CombineWithPrev = val;
                }, value, () => CombineWithPrev)
                              || DataChanged;
            }
        }
        /// <summary>
        /// Wir in der View das Feld IsMainView bearbeitet, wird das Feld in der Datenquelle gesetzt
        /// und ein PropertyChanged Event ausgelöst, damit andere Verwender der Property auch
        /// darüber informiert werden.
        /// </summary>
        public bool IsMainView
        {

            get
            {
                return _docmanViewports.IsMainView;
            }
            set
            {
                _docmanViewports.IsMainView = value;
                OnPropertyChanged(() => IsMainView);
                DataChanged = true;
            }
        }
        #region Controll

        private ComboBoxPropertyViewModel _objectLevelField;

        /// <summary>
        /// Liefert das fertig erstellte Feld mit seinen Daten.
        /// </summary>
        public ComboBoxPropertyViewModel ObjectLevelField
        {
            get
            {
                if (_objectLevelField == null)
                {
                    var objectLevelList = ImosDataList.GetList(IMOSDATALIST_TYPE.DOCMAN_VIEWPORTS_OBJECTLEVEL);
                    // The object level choices come from a fixed data list. Changes reach
                    // _gen_OnDataChanged as "ObjectLevel".
                    _objectLevelField = Gen.GenerateFieldListForGrid("ObjectLevel", _docmanViewports, objectLevelList, "ObjectLevel");

                }
                return _objectLevelField;
            }
        }

        private ComboBoxPropertyViewModel _combineWithPrevField;

        /// <summary>
        /// Liefert das fertig erstellte Feld mit seinen Daten.
        /// </summary>
        public ComboBoxPropertyViewModel CombineWithPrevField
        {
            get
            {
                if (_combineWithPrevField == null)
                {
                    var combineWithPrevList = ImosDataList.GetList(IMOSDATALIST_TYPE.DOCMAN_VIEWPORTS_COMBINEWITHPREV);
                    // Achtung: CombineWithPrev bekommt eine Integer zugewiesen, daher ueberschreibe die Keys
		    foreach(var elem in combineWithPrevList)
		    {
		    	// The list's keys are replaced by each element's position index as text, because
		    	// CombineWithPrev holds an integer. For example, the third entry gets the key "2",
		    	// so the field can match the stored value against a key.
		    	elem.Key = elem.Index.ToString();
		    }
                    _combineWithPrevField = Gen.GenerateFieldListForGrid("CombineWithPrev", _docmanViewports, combineWithPrevList, "CombineWithPrev");
                }
                return _combineWithPrevField;
            }
        }

        private BasePropertyViewModel _zoomAllField;

        /// <summary>
        /// Liefert das fertig erstellte Feld mit seinen Daten.
        /// </summary>
        public BasePropertyViewModel ZoomAllField
        {
            get
            {
                if (_zoomAllField == null)
                {
                    var zoomAllList = ImosDataList.GetList(IMOSDATALIST_TYPE.DOCMAN_VIEWPORTS_ZOOMALL);
                    // Zoomall uses the plain field generator, not the grid variant used for the
                    // other combo fields.
                    _zoomAllField = Gen.GenerateFieldList("Zoomall", _docmanViewports, zoomAllList, "Zoomall");
                }
                return _zoomAllField;
            }
        }

        private ComboBoxPropertyViewModel _functionNameField;

        /// <summary>
        /// Liefert das fertig erstellte Feld mit seinen Daten.
        /// </summary>
        public ComboBoxPropertyViewModel FunctionNameField
        {
            get
            {
                if (_functionNameField == null)
                {
                    // The list depends on the current ObjectLevel. It is rebuilt in
                    // _gen_OnDataChanged when the level changes.
                    _functionNameField = Gen.GenerateFieldListForGrid("FunctionName", _docmanViewports, GetFunctionNameList(), "FunctionName");                    
                }
                return _functionNameField;
            }
        }

        private ComboBoxPropertyViewModel _vNameField;

        /// <summary>
        /// Liefert das fertig erstellte Feld mit seinen Daten.
        /// </summary>
        public ComboBoxPropertyViewModel VNameField
        {
            get
            {
                if (_vNameField == null)
                {
                    _vNameField = Gen.GenerateFieldListForGrid("VName", _docmanViewports, VNameDataList, "VName");
                }
                return _vNameField;
            }
        }

        private ObservableCollection<DataListElement> _vNameDataList;

        public ObservableCollection<DataListElement> VNameDataList
        {
            // The setter never assigns the backing field, so this getter keeps returning the list
            // passed to the constructor.
            get { return _vNameDataList; }
            set
            {
                // Reading VNameField creates the field on first use. At that point it is built
                // from the list stored so far, and then gets the new items.
                var @field = VNameField;
                @field.Items = value;
                // The entry is matched by its display Name, not by Key, against the stored VName.
                // If nothing matches, the first entry is selected.
                @field.SelectedItem = @field.Items.FirstOrDefault(elem => String.Compare(elem.Name, VName) == 0) ??
                                     @field.Items.FirstOrDefault();
            }
        }
        #endregion Controll

        #endregion
        /// <summary>
        /// Der Konstruktor, welche auf diverse Funktionen zugreift und Daten holt. 
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="docmanViewports"></param>
        /// <param name="vNameDataList"></param>
        /// <param name="docmanFunctionsDataMem"></param>
        public DocmanViewportsItemViewModel(DocmanViewportsPropertyGridViewModel parent, IDocmanViewports docmanViewports, ObservableCollection<DataListElement> vNameDataList, DocmanFunctionsDataMem docmanFunctionsDataMem)
        {
            _parent = parent;
            _docmanViewports = docmanViewports;
            _vNameDataList = vNameDataList;
            _docmanFunctionsDataMem = docmanFunctionsDataMem;
            // The row serves as its own SnapIn.
            SnapIn = this;

            // Properties must be filled here, because GetPropertiesExpander, ResetChangedState and
            // Clean rely on _attributeGroup and the filter field existing.
            FillPropertyGrid();
        }

        /// <summary>
        /// Diese Methode fuellt nach dem initialisieren der Datenbankwerte die Einträge in den PropertyGrid.
        /// </summary>
        private void FillPropertyGrid()
        {
            CreateProperies();
        }

        /// <summary>
        /// Diese Methode baut die einzelnen Felder Propertygrid zusammen
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();

            var Gen = new FieldGenerator();

            //Filterprinzip

            var objectFilterList = GetObjectFilter();
            _objectFilter = Gen.GenerateFieldListWithButton(_msgFile.Translate(25046, "Objektfilter"), _docmanViewports, objectFilterList, "ObjectFilter");
            _objectFilter.SetImage(_docmanViewports,data => ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_DOCMAN_VIEWPORTS_OBJECTFILTER));
            _objectFilter.OnButtonClick += _objectFilter_OnButtonClick;
            properties.Add(_objectFilter);
            
            //Funktionsbezogene Attribute (in diese Gruppe erst Attribute reinholen, wenn der Benutzer die Funktion angibt)
            _attributeGroup = new DocmanFuncAttrGroupPropertyViewModel(_docmanViewports);
            // The group starts without attributes. It is filled only once the user has chosen a
            // function.
            properties.Add(_attributeGroup);                      

            // The previous properties are released before the new collection replaces them.
            // Listeners are then told that Properties changed.
            DestroyProperties();
            Properties = properties;
            OnPropertyChanged(() => Properties);
        }

        /// <summary>
        /// This opens the condition-principle navigator for the current filter. The selection comes
        /// back through the callback handler.
        /// </summary>
        void _objectFilter_OnButtonClick(object sender, EventArgs e)
        {
            var callbackHandler = new Services.HistoryTree.HistoryTreeCallbackHandler()
            {
                AcceptCallback = value =>
                {
                    var result = true;
                    // The list is reloaded before checking, so that a condition just created in
                    // the picker can be found by SelectItemByName.
                    _objectFilter.Items = GetObjectFilter();
                    // The picker may return a condition of another type. That condition is
                    // rejected here, and returning false tells the callback handler that the
                    // choice was not accepted.
                    if (ConditionPrincipleData.Get(value).CondType != CondType)
                    {
                        var title = Translation.Translate(6955, "Filterprinzip");
                        var typeName = EnumLocalizer.Translate((ConditionPrincipleCondType)CondType);
                        var text = string.Format(Translation.Translate(26036, "Bitte wählen Sie eine Bedingung vom Typ \"{0}\"."), typeName);
                        new MessageBoxHelper(title, text, System.Windows.MessageBoxImage.Asterisk).ShowOKBox();
                        result = false;
                    }
                    else
                    {
                        _objectFilter.SelectItemByName(value);
                    }
                    return result;
                },
                CancelCallback = () =>
                {
                    // The list is also reloaded on cancel, because conditions may have been added
                    // or changed while the picker was open.
                    _objectFilter.Items = GetObjectFilter();
                }
            };
            var msg = new NavigateItemMessage();
            msg.HistoryTreeCallbackHandler = callbackHandler;
            msg.CurrentType = EnumShare.SelectedObjItemType.CONDITIONPRINCIPLE;
            // The picker is limited to the type given by CondType. FolderItem starts it at the
            // current filter, and NewOne lets it create a new entry.
            msg.Data = new List<int> { CondType };
            msg.FolderItem = _docmanViewports.ObjectFilter;
            msg.NewOne = true;
            _messageBroker.TryReceive<INavigateItemMessage>(msg);
        }

        /// <summary>
        /// SnapIn des DocumentExplorer
        /// </summary>
        public ViewModelBase SnapIn { get; set; }


        /// <summary>
        /// Changes are only persisted through SaveAs. This method does nothing.
        /// </summary>
        public void SaveData()
        {
        }




        /// <summary>
        /// Erstellt eine Kopie mit dem Namen
        /// </summary>
        /// <param name="name"></param>
        public void SaveAs(string name)
        {
            if (_docmanViewports != null)
            {
                // tempName stores the old name but is never read again, so after this call the
                // model keeps the new name.
                string tempName = _docmanViewports.Name;
                _docmanViewports.Name = name;
                // The attribute group is saved under the new name whatever Insert returned. The
                // changed state is only reset when Insert reports a positive result.
                int result = _docmanViewports.Insert();
                _attributeGroup.SaveAsData(name);
                if (result > 0)
                {
                    DataChanged = false;
                    ResetChangedState();
                }

            }
        }
        /// <summary>
        /// Diese Methode tut so als ob einmal auf speichern geklickt wurde und setzt alle auf is_changed=false, danach ist der Toolbar Button auf gray
        /// </summary>
        void ResetChangedState()
        {
            // The combo fields live outside Properties, so each one is reset by hand below. Each
            // access creates that field if it has not been built yet.
            foreach (var property in Properties)
            {
                property.IsChanged = false;
            }
            VNameField.IsChanged = false;
            FunctionNameField.IsChanged = false;
            ObjectLevelField.IsChanged = false;
            ZoomAllField.IsChanged = false;
            CombineWithPrevField.IsChanged = false;
        }

        #region Funktionsbezogene Werte holen und neue Liste erstellen

        /// <summary>
        /// Liefert die Eigenschaften, welche im Expander dargestellt werden.
        /// </summary>
        /// <returns></returns>
        public override ObservableCollection<BasePropertyViewModel> GetPropertiesExpander()
        {

            return Properties;
        }

        private ObservableCollection<DataListElement> GetFunctionNameList()
        {
            // The result holds only functions for the current ObjectLevel. Index follows the order
            // of that result, starting at 0.
            IEnumerable<IDocmanFunctions> objectFilter = DocmanFunctionsDataMem.GetListByObjectLevel(ObjectLevel);
            int index = 0;
            List<DataListElement> collection = new List<DataListElement>();
            foreach (IDocmanFunctions type in objectFilter)
            {
                var elem = new DataListElement();
                elem.Key = type.FunctionName;
                // The display name comes from the message number. FunctionName is passed as the
                // fallback text, and it also serves as the key.
                elem.Name = Translate(type.MsgNum, type.FunctionName);
                elem.Index = index++;
                collection.Add(elem);
            }
            return new ObservableCollection<DataListElement>(collection);
        }

        public int CondType
        {
            get
            {
                // An ObjectLevel of exactly 1000 gives 10300. Any other level, including 0, gives
                // 10250. Both the filter list and the condition picker use this value, so the two
                // always agree.
                return ObjectLevel == 1000
                    ? 10300
                    : 10250;
            }
        }

        private ObservableCollection<DataListElement> GetObjectFilter()
        {
            // Liefert die Werte je nach Ausgangslage (Laden, Bearbeiten)
            var que = new ConditionPrincipleCollection(SqlConnect);

            // The filter list is read again from the database on each call, using the current
            // CondType.
            return que.ConvertToDataList(que.GetimosDataCollection(CondType));
        }
        #endregion Funktionsbezogene Werte holen und neue Liste erstellen

        #region contextMenu
        private IEnumerable<object> _contextMenu;
        public IEnumerable<object> GetMenuItems(object sender)
        {
            // The menu is built once and cached, so later senders get the items created for the
            // first sender.
            if (_contextMenu == null)
            {
                var result = new List<object>();
                result.AddRange(new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender));
                //Duplicate
                result.AddRange(new GridViewDuplicateRowContextMenuHandler(this).GetMenuItems(sender));
                //CopyPaste
                result.AddRange(new GridViewCopyPasteRowContextMenuHandler(this).GetMenuItems(sender));
                //Remove
                result.AddRange(new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender));

                _contextMenu = result;
            }
            return _contextMenu;
        }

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
            // New rows are created by the parent grid, not by this row.
            _parent.CreateNew();
        }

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
            // The parent copies this row and owns the new one.
            _parent.Duplicate(this);
        }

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
            // The parent removes this row from its collection.
            _parent.Remove(this);
        }
        #endregion

        public override object GetCopyPasteValue()
        {
            // The order here must match the order in SetCopyPasteValue, because values are
            // assigned by row position between the two lists.
            return CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(new List<object>() {
                VNameField,ZoomAllField,ObjectLevelField,CombineWithPrevField,FunctionNameField,IsMainView,
                _objectFilter,_attributeGroup}, null);
        }

        public override void SetCopyPasteValue(object value)
        {
            Dictionary<string, object> dic = value as Dictionary<string, object>;
            // A value that is null or not a string-object dictionary is logged as an error and
            // ignored.
            if (imosLogging.CheckBool(dic != null, CoderE.CL_LVI_CLDD_FCT_06, SeverityE.Error,
                    "DocmanViewportsItemViewModel.SetCopyPasteValue(object): value is <null> or no Dictionary<string, object>"))
            {
                CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(dic,new object[]{VNameField, ZoomAllField, ObjectLevelField, CombineWithPrevField, FunctionNameField, IsMainView,
                _objectFilter, _attributeGroup});
            }
        }

        /// <summary>
        /// Event handlers are detached here so that the generator and the filter field stop calling
        /// back into this row. The fields that were created are then disposed.
        /// </summary>
        protected override void Deinitialize()
        {
            base.Deinitialize();
            // _gen is only subscribed once the Gen property has been read, so it can still be null
            // here.
            if (_gen != null)
            {
                _gen.OnDataChanged -= _gen_OnDataChanged;
            }
            _objectFilter.OnButtonClick -= _objectFilter_OnButtonClick;

            if (_attributeGroup != null)
            {
                _attributeGroup.Dispose();
            }
            if (_vNameField != null)
            {
                _vNameField.Dispose();
            }
            if (_objectLevelField != null)
            {
                _objectLevelField.Dispose();
            }

            if (_functionNameField != null)
            {
                _functionNameField.Dispose();
            }
        }
    }
}
