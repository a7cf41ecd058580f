using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using EnumShare;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.HelperClassen;
using WPFFramework.Services.Message;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Base of every property-grid page: the name and images of the shown record, its groups of
    /// fields (Properties) and the factories that create the fields. A field created here reads
    /// and writes its record through the page's hooks (GetStringValue/SetStringValue,
    /// GetCheckBoxValue/SetCheckBoxValue, GetComboBoxValue/SetComboBoxValue ...), keyed by the
    /// page's own field id. The page registers its message receivers when it is created
    /// (AddMessageMethodsToMessageBroker) and drops them and its fields when it is disposed.
    /// </summary>
    public abstract class BasePropertyGridViewModel : ViewModelBaseTranslate
    {
        /// <summary>Checks a name that the user enters to save under; false with a title and message when it can't be used.</summary>
        public delegate bool IsSaveNameValidDelegate(string name, ref string errorTitle, ref string errorMessage);

        /// <summary>Receives whether the name that the user entered is valid.</summary>
        public delegate void SetUserEnteredValidNameDelegate(bool valid);

        protected ISQLConnect _sqlConnect;
        protected IApplicationSettings _appSettings;
        /// <summary>The field that got the focus last.</summary>
        protected BasePropertyViewModel _focusedElement;
        private string _name = string.Empty;
        private bool _nameEnabled = true;
        private bool _isImageVisibility = true;
        private bool _isChanged;
        private bool _isError;
        private string _fieldText;
        private List<bool> _expanderStates;
        private int _nameMaxLength;
        private ObservableCollection<BasePropertyViewModel> _properties = new ObservableCollection<BasePropertyViewModel>();
        private BasePropertyViewModel _largeProperty;
        // Kept as object, so that the class loads without PresentationCore.
        private object _image1;
        private object _image2;

        protected BasePropertyGridViewModel()
        {
            ServiceLocator.TryResolve(out _sqlConnect);
            ServiceLocator.TryResolve(out _appSettings);
            Initialize();
        }

        /// <summary>What the editor was opened with (ContentBaseItemViewModel.Data), e.g. the condition types a page is limited to.</summary>
        public object Data { get; set; }

        /// <summary>Checks the name typed in the page's save-as box; set by the editor that holds the page (ContentBaseItemViewModel.ContentViewModel).</summary>
        public IsSaveNameValidDelegate IsSaveNameValidFunc { get; set; }

        /// <summary>A field shown on its own, over the whole page, instead of the groups.</summary>
        public BasePropertyViewModel LargeProperty
        {
            get { return _largeProperty; }
            set { SetProperty(ref _largeProperty, value, () => LargeProperty); }
        }

        /// <summary>The name of the shown record.</summary>
        public virtual string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value, () => Name); }
        }

        private EXPANDER_BUTTON_FLAGS _expanderButtons = EXPANDER_BUTTON_FLAGS.NONE;
        /// <summary>The header buttons of the group that shows this grid.</summary>
        public EXPANDER_BUTTON_FLAGS ExpanderButtons
        {
            get { return _expanderButtons; }
            set { SetProperty(ref _expanderButtons, value, () => ExpanderButtons); }
        }

        /// <summary>
        /// True when the user's rights hold <paramref name="flags"/>; <paramref name="defaultValue"/>
        /// when no rights apply (no rights service, or the element manager not shown).
        /// </summary>
        protected bool GuiRightsHaveFlags(ImosUserRights.GuiFunctionality flags, bool defaultValue)
        {
            IImosUserRights userRights;
            if (ServiceLocator.TryResolve(out userRights) && userRights != null && userRights.IsElementManagerVisible)
            {
                return userRights.GuiRights.HasFlag(flags);
            }
            return defaultValue;
        }

        /// <summary>
        /// The row that imports and exports the record's file of <paramref name="dataType"/>; it
        /// is enabled when the user may import and export.
        /// </summary>
        protected ImportExportPropertyViewModel CreateImportExportProperty(int importLabelId, string importLabel, int exportLabelId, string exportLabel, Func<string, bool> exportFunc, Func<string, bool> importFunc, Func<IntPtr, bool> modifyFunc, BinDataType dataType)
        {
            var field = new ImportExportPropertyViewModel();
            field.ImportLabel = Translate(importLabelId, importLabel);
            field.ExportLabel = Translate(exportLabelId, exportLabel);
            field.ExportFunc = exportFunc;
            field.ImportFunc = importFunc;
            field.ModifyFunc = modifyFunc;
            field.DataType = dataType;
            field.Enabled = GuiRightsHaveFlags(ImosUserRights.GuiFunctionality.FUNCTIONALITY_GUI_EDIT_IMPORT_EXPORT, true);
            return field;
        }

        /// <summary>
        /// The row of an article: only the button that opens the host's dialog changing the
        /// article; an article has no file to import or export.
        /// </summary>
        protected ImportExportPropertyViewModel CreateArticleImportExportProperty(Func<IntPtr, bool> modifyFunc)
        {
            var field = new ImportExportPropertyViewModel();
            field.ModifyFunc = modifyFunc;
            field.Enabled = GuiRightsHaveFlags(ImosUserRights.GuiFunctionality.FUNCTIONALITY_GUI_EDIT_IMPORT_EXPORT, true);
            return field;
        }

        /// <summary>Whether the name can be edited.</summary>
        public bool NameEnabled
        {
            get { return _nameEnabled; }
            set { SetProperty(ref _nameEnabled, value, () => NameEnabled); }
        }

        /// <summary>The length that a name may have (the column size of the record's name).</summary>
        public int NameMaxLength
        {
            get { return _nameMaxLength; }
            set { SetProperty(ref _nameMaxLength, value, () => NameMaxLength); }
        }

        /// <summary>The groups and fields shown in the grid.</summary>
        public ObservableCollection<BasePropertyViewModel> Properties
        {
            get { return _properties; }
            set { SetProperty(ref _properties, value, () => Properties); }
        }

        /// <summary>The grid is shown when it holds fields.</summary>
        public System.Windows.Visibility PropertyGridVisible
        {
            get { return Properties != null && Properties.Count > 0 ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; }
        }

        /// <summary>Whether the images are shown.</summary>
        public bool IsImageVisibility
        {
            get { return _isImageVisibility; }
            set { SetProperty(ref _isImageVisibility, value, () => IsImageVisibility); }
        }

        /// <summary>The text shown for the focused field.</summary>
        public string FieldText
        {
            get { return _fieldText; }
            set { SetProperty(ref _fieldText, value, () => FieldText); }
        }

        /// <summary>
        /// Whether prices may be shown: the right GUI_EM_PRICE of the user's group, which the
        /// user-group rights page stores in the application settings; shown when it isn't set.
        /// </summary>
        public bool IsGuiEmPriceVisible
        {
            get
            {
                var setting = _appSettings != null ? _appSettings.GetSetting("GUI_EM_PRICE") : null;
                if (setting == null)
                    return true;
                bool visible;
                int number;
                string text = setting.ToString();
                return bool.TryParse(text, out visible) ? visible : !int.TryParse(text, out number) || number != 0;
            }
        }

        /// <summary>The fields that DestroyProperties keeps, because the page shows them again after a rebuild.</summary>
        public List<BasePropertyViewModel> IgnoreDestroyProperties { get; } = new List<BasePropertyViewModel>();

        /// <summary>The key of the page's values in a copy-paste dictionary.</summary>
        public string UniqueId { get; protected set; }

        #region life cycle

        protected override void Initialize()
        {
            base.Initialize();
            AddMessageMethodsToMessageBroker();
        }

        protected override void Deinitialize()
        {
            RemoveMessageMethodsFromMessageBroker();
            DestroyProperties();
            base.Deinitialize();
        }

        /// <summary>Adds the page's receivers to the message broker: by default the focused field and the user-group rights.</summary>
        public virtual void AddMessageMethodsToMessageBroker()
        {
            if (_messageBroker != null)
            {
                _messageBroker.AddReceiver<IPropertyItemFocusedMessage>(OnFocusedItem);
                _messageBroker.AddReceiver<IUpdateUserGroupAttributesMessage>(OnUpdateUserGroupAttributes);
            }
        }

        public virtual void RemoveMessageMethodsFromMessageBroker()
        {
            if (_messageBroker != null)
            {
                _messageBroker.RemoveReceiver<IPropertyItemFocusedMessage>(OnFocusedItem);
                _messageBroker.RemoveReceiver<IUpdateUserGroupAttributesMessage>(OnUpdateUserGroupAttributes);
            }
        }

        /// <summary>A field of the grid got the focus.</summary>
        protected virtual void OnFocusedItem(object selected)
        {
        }

        /// <summary>The icon of the selected record changed: the page shows it.</summary>
        protected virtual void OnUpdateSelectedContentIcon(IUpdateSelectedContentIcon message)
        {
            Image1 = message.Icon;
        }

        /// <summary>The rights of the user groups changed.</summary>
        protected virtual void OnUpdateUserGroupAttributes(IUpdateUserGroupAttributesMessage message)
        {
        }

        #endregion

        #region the shown record

        /// <summary>Reads the record <paramref name="name"/> and builds the fields.</summary>
        public virtual void FillPropertyGrid(string name)
        {
        }

        /// <summary>Shows the record of a folder item; <paramref name="data"/> is what the editor holds beside it. By default the record of the item's name.</summary>
        public virtual void FillPropertyGridByFolderItem(WPFFramework.ViewModel.FolderTree.Constraints.IFolderItem folderItem, object data)
        {
            FillPropertyGrid(folderItem?.Name);
        }

        /// <summary>
        /// Takes the record <paramref name="name"/> of the given kind that the user chose in a
        /// history step for the field <paramref name="fieldId"/> (ContentViewModel.SetFromHistory);
        /// the pages whose fields ask for records of other kinds override it.
        /// </summary>
        public virtual void SetPropertyGrid(SelectedObjItemType type, string name, string fieldId)
        {
        }

        /// <summary>Empties the grid.</summary>
        public virtual void EmptyPropertyGrid()
        {
            DestroyProperties();
            Properties = null;
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>The record that the page shows.</summary>
        public virtual ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        /// <summary>
        /// Disposes the fields of the grid, within groups too, except those in
        /// IgnoreDestroyProperties, which the page shows again after a rebuild.
        /// </summary>
        protected virtual void DestroyProperties()
        {
            if (Properties != null)
                Destroy(Properties);
        }

        private void Destroy(IEnumerable<BasePropertyViewModel> properties)
        {
            foreach (var property in properties.ToList())
            {
                if (property == null || IgnoreDestroyProperties.Contains(property))
                    continue;
                var group = property as GroupPropertyViewModel;
                if (group != null && group.Properties != null)
                {
                    Destroy(group.Properties);
                    group.Properties.Clear();
                }
                property.Dispose();
            }
        }

        /// <summary>Enables or disables every field.</summary>
        public virtual void SetEnabled(bool value)
        {
            if (Properties == null)
                return;
            foreach (var property in Properties)
            {
                property.Enabled = value;
            }
        }

        /// <summary>Disposes the fields kept by IgnoreDestroyProperties and empties the list.</summary>
        protected void DestroyIgnoreProperties()
        {
            foreach (var property in IgnoreDestroyProperties.ToList())
            {
                property.Dispose();
            }
            IgnoreDestroyProperties.Clear();
        }

        /// <summary>Remembers which groups of the grid are expanded, for PopExpanderState after a rebuild.</summary>
        protected void PushExpanderState()
        {
            _expanderStates = Properties == null ? null : Properties.OfType<GroupPropertyViewModel>().Select(group => group.IsExpanded).ToList();
        }

        /// <summary>Expands and collapses the groups as PushExpanderState found them, in their order.</summary>
        protected void PopExpanderState()
        {
            if (_expanderStates == null || Properties == null)
                return;
            var groups = Properties.OfType<GroupPropertyViewModel>().ToList();
            for (int i = 0; i < groups.Count && i < _expanderStates.Count; i++)
            {
                groups[i].IsExpanded = _expanderStates[i];
            }
            _expanderStates = null;
        }

        /// <summary>The type of folder that "save as" is fixed to; none, so the record keeps its type.</summary>
        protected FolderItemType? GetSaveAsFixedType()
        {
            return null;
        }

        /// <summary>Disables every field, e.g. for a write-protected record.</summary>
        public virtual void DisableTheProperties()
        {
            SetEnabled(false);
        }

        /// <summary>Makes the view read Image2 again.</summary>
        protected virtual void RefreshImage2()
        {
            OnPropertyChanged(() => Image2);
        }

        /// <summary>Adds the group of places where the record is used.</summary>
        protected void AddDbUsedByGroup(ObservableCollection<BasePropertyViewModel> properties, IimosData data)
        {
        }

        /// <summary>The history tree (a selection in another kind of records) was left with "accept".</summary>
        public virtual void AcceptingFromHistory(SelectedObjItemType comingFrom)
        {
        }

        /// <summary>The history tree was left with "cancel".</summary>
        public virtual void CancellingFromHistory(SelectedObjItemType comingFrom)
        {
        }

        #endregion

        #region changed flag

        /// <summary>True once the user changed a value of the page.</summary>
        public bool IsChanged
        {
            get { return _isChanged; }
            set { SetProperty(ref _isChanged, value, () => IsChanged); }
        }

        /// <summary>True when the page holds an invalid value (see GetIsError).</summary>
        public bool IsError
        {
            get { return GetIsError(); }
            set
            {
                _isError = value;
                OnPropertyChanged(() => IsError);
            }
        }

        /// <summary>Marks the page changed when a value is set that differs from the old one.</summary>
        protected void UpdateDataChanged<TValue>(TValue oldValue, TValue newValue)
        {
            if (!EqualityComparer<TValue>.Default.Equals(oldValue, newValue))
                DataChanged = true;
        }

        /// <summary>True when one of the fields, or a field within a group, is changed.</summary>
        public static bool IsAnyItemChanged(params BasePropertyViewModel[] properties)
        {
            return properties.Any(property => property != null && (property.IsChanged || property.DataChanged));
        }

        /// <summary>The key from the given ids (see CopyPasteFunctionality.FormatUniqueIdString).</summary>
        protected void SetUniqueIdString(object id, params object[] optionalIds)
        {
            UniqueId = CopyPasteFunctionality.FormatUniqueIdString(id, optionalIds);
        }

        /// <summary>True when the page or one of its fields holds unsaved changes.</summary>
        protected override bool GetDataChanged()
        {
            if (base.GetDataChanged())
                return true;
            return Properties != null && Properties.Any(p => p != null && p.DataChanged);
        }

        /// <summary>Sets the changed flag of the page and of all its fields.</summary>
        public virtual void SetChange(bool changed)
        {
            DataChanged = changed;
            if (Properties != null)
            {
                IsChangedForAll(changed, Properties.ToArray());
            }
        }

        /// <summary>Sets the changed flag of the fields and, within groups, of their children.</summary>
        public static void IsChangedForAll(bool changed, params BasePropertyViewModel[] properties)
        {
            foreach (var property in properties)
            {
                if (property == null)
                    continue;
                property.IsChanged = changed;
                property.DataChanged = changed;
                var group = property as GroupPropertyViewModel;
                if (group != null && group.Properties != null)
                {
                    IsChangedForAll(changed, group.Properties.ToArray());
                }
            }
        }

        /// <summary>True when the page holds an invalid value.</summary>
        protected virtual bool GetIsError()
        {
            return _isError;
        }

        #endregion

        #region rows

        /// <summary>The rows of the page's table, whose expanded state can be toggled all at once; null when it has none.</summary>
        public virtual List<GridRowItemViewModel> GetTableRowItems()
        {
            return null;
        }

        public virtual bool ExistsRowItems()
        {
            return GetTableRowItems() != null;
        }

        /// <summary>Expands all rows of the table, or collapses them when all are expanded.</summary>
        public void ToggleExpandingStateRows()
        {
            var rows = GetTableRowItems();
            if (rows != null)
            {
                ElementManagerControl.HelperClassen.ToggleExpandingRowItemsHelper.ToggleExpandinRowsState(rows);
            }
        }

        #endregion

        #region copy and paste

        /// <summary>The values of the fields, keyed by their unique ids.</summary>
        public virtual object GetCopyPasteValue()
        {
            return CopyPasteFunctionality.GetCopyPasteDictionary(Properties);
        }

        public virtual void SetCopyPasteValue(object value)
        {
            CopyPasteFunctionality.SetCopyPasteValues(value as Dictionary<string, object>, () => Properties);
        }

        #endregion

        /// <summary>Tells the receivers (ribbon bar, pages) that users or user-group rights were saved.</summary>
        protected void UsersOrUserGrouprightsSaved()
        {
            _messageBroker?.TryReceive<ImosUserRights.IUpdatedUserRightsMessage>(new ImosUserRights.UpdatedUserRightsMessage());
        }

        #region field factories

        // Every factory labels the field, binds it to the record (data, else the page's main
        // record) and wires its value, length, image and field text to the page's hooks, keyed by
        // fieldId; the hooks are only called when the field reads or writes its value.

        private TField Bind<TField, T>(TField field, string label, T fieldId, IimosData data) where TField : BasePropertyViewModel
        {
            field.Label = label;
            field.SetImage(data ?? GetMainDataBaseItem(), d => GetImage(d, fieldId));
            field.FieldTextFunc = d => GetFieldText(d, fieldId);
            field.SetUniqueId(fieldId, field.ImosData);
            return field;
        }

        private TField BindText<TField, T>(TField field, string label, T fieldId, IimosData data) where TField : TextBoxPropertyViewModel
        {
            field.GetFunc = d => GetStringValue(d, fieldId);
            field.SetFunc = (d, value) => SetStringValue(d, fieldId, value);
            field.GetLength = d => GetStringLength(d, fieldId);
            return Bind(field, label, fieldId, data);
        }

        private TField BindNum<TField, T>(TField field, string label, T fieldId, IimosData data, NumBasePropertyViewModel.CONV_TYPE conversionType) where TField : NumBasePropertyViewModel
        {
            field.ConversionType = conversionType;
            field.GetFunc = d => GetStringValue(d, fieldId);
            field.SetFunc = (d, value) => SetStringValue(d, fieldId, value);
            field.GetLength = d => GetStringLength(d, fieldId);
            return Bind(field, label, fieldId, data);
        }

        private TField BindCombo<TField, T>(TField field, string label, T fieldId, IimosData data, IEnumerable<DataListElement> list) where TField : ComboBoxPropertyViewModel
        {
            field.Items = list as ObservableCollection<DataListElement> ?? new ObservableCollection<DataListElement>(list ?? new DataListElement[0]);
            field.GetSelectFunc = d => GetComboBoxValue(d, fieldId);
            field.SetSelectFunc = (d, value) => SetComboBoxValue(d, fieldId, value);
            return Bind(field, label, fieldId, data);
        }

        protected TextBoxPropertyViewModel CreateTextBox<T>(int labelId, string label, T fieldId, IimosData data = null)
        {
            return BindText(new TextBoxPropertyViewModel(), Translate(labelId, label), fieldId, data);
        }

        protected TextBoxPropertyViewModel CreateTextBox<T>(string label, T fieldId, IimosData data = null)
        {
            return BindText(new TextBoxPropertyViewModel(), label, fieldId, data);
        }

        protected CommentTextBoxPropertyViewModel CreateCommentTextBox<T>(int labelId, string label, T fieldId, IimosData data = null)
        {
            return BindText(new CommentTextBoxPropertyViewModel(), Translate(labelId, label), fieldId, data);
        }

        protected VarTextBoxPropertyViewModel CreateVarTextBox<T>(int labelId, string label, T fieldId, IimosData data = null)
        {
            return CreateVarTextBox(Translate(labelId, label), fieldId, data);
        }

        protected VarTextBoxPropertyViewModel CreateVarTextBox<T>(string label, T fieldId, IimosData data = null)
        {
            var field = new VarTextBoxPropertyViewModel();
            field.GetFunc = d => GetStringValue(d, fieldId);
            field.SetFunc = (d, value) => SetStringValue(d, fieldId, value);
            field.GetLength = d => GetStringLength(d, fieldId);
            return Bind(field, label, fieldId, data);
        }

        protected TextBoxWithButtonPropertyViewModel CreateTextBoxWithButton<T>(int labelId, string label, T fieldId, IimosData data = null)
        {
            return CreateTextBoxWithButton(Translate(labelId, label), fieldId, data);
        }

        protected TextBoxWithButtonPropertyViewModel CreateTextBoxWithButton<T>(string label, T fieldId, IimosData data = null)
        {
            return BindText(new TextBoxWithButtonPropertyViewModel(), label, fieldId, data);
        }

        protected TextBoxWithOpenFiledialogPropertyViewModel CreateTextBoxWithOpenFiledialog<T>(int labelId, string label, T fieldId, IimosData data = null)
        {
            return BindText(new TextBoxWithOpenFiledialogPropertyViewModel(), Translate(labelId, label), fieldId, data);
        }

        protected TextBoxWithSelectFolderDialogPropertyViewModel CreateTextBoxWithSelectFolderDialog<T>(int labelId, string label, T fieldId, IimosData data = null)
        {
            return BindText(new TextBoxWithSelectFolderDialogPropertyViewModel(), Translate(labelId, label), fieldId, data);
        }

        protected NumTextBoxPropertyViewModel CreateNumTextBox<T>(int labelId, string label, T fieldId, IimosData data = null, NumBasePropertyViewModel.CONV_TYPE conversionType = NumBasePropertyViewModel.CONV_TYPE.NONE)
        {
            return BindNum(new NumTextBoxPropertyViewModel(), Translate(labelId, label), fieldId, data, conversionType);
        }

        protected NumVarTextBoxPropertyViewModel CreateNumVarTextBox<T>(int labelId, string label, T fieldId, IimosData data = null, NumBasePropertyViewModel.CONV_TYPE conversionType = NumBasePropertyViewModel.CONV_TYPE.NONE)
        {
            return BindNum(new NumVarTextBoxPropertyViewModel(), Translate(labelId, label), fieldId, data, conversionType);
        }

        protected CommentNumVarTextBoxPropertyViewModel CreateCommentNumVarTextBox<T>(int labelId, string label, T fieldId, IimosData data = null, NumBasePropertyViewModel.CONV_TYPE conversionType = NumBasePropertyViewModel.CONV_TYPE.NONE)
        {
            return BindNum(new CommentNumVarTextBoxPropertyViewModel(), Translate(labelId, label), fieldId, data, conversionType);
        }

        protected FormulaTextBoxPropertyViewModel CreateFormulaTextBox<T>(int labelId, string label, T fieldId, IimosData data, IEnumerable<DataListElement> formulaItems = null)
        {
            return BindNum(new FormulaTextBoxPropertyViewModel(), Translate(labelId, label), fieldId, data, NumBasePropertyViewModel.CONV_TYPE.NONE);
        }

        protected CheckBoxPropertyViewModel CreateCheckBox<T>(int labelId, string label, T fieldId, IimosData data = null)
        {
            var field = new CheckBoxPropertyViewModel();
            field.GetFunc = d => GetCheckBoxValue(d, fieldId);
            field.SetFunc = (d, value) => SetCheckBoxValue(d, fieldId, value);
            return Bind(field, Translate(labelId, label), fieldId, data);
        }

        protected ComboBoxPropertyViewModel CreateComboBox<T>(int labelId, string label, T fieldId, IimosData data, IEnumerable<DataListElement> list)
        {
            return BindCombo(new ComboBoxPropertyViewModel(), Translate(labelId, label), fieldId, data, list);
        }

        protected ComboBoxPropertyViewModel CreateComboBox<T>(int labelId, string label, T fieldId, IEnumerable<DataListElement> list)
        {
            return BindCombo(new ComboBoxPropertyViewModel(), Translate(labelId, label), fieldId, null, list);
        }

        protected ComboBoxPropertyViewModel CreateComboBox<T>(string label, T fieldId, IimosData data, IEnumerable<DataListElement> list)
        {
            return BindCombo(new ComboBoxPropertyViewModel(), label, fieldId, data, list);
        }

        /// <summary>A combo box that can be typed into; its list is the part names of partType.</summary>
        protected EditableComboBoxPropertyViewModel CreateEditableComboBox<T>(int labelId, string label, T fieldId, IimosData data, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE partType)
        {
            return CreateEditableComboBox(Translate(labelId, label), fieldId, data, partType);
        }

        protected EditableComboBoxPropertyViewModel CreateEditableComboBox<T>(string label, T fieldId, IimosData data, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE partType)
        {
            return BindEditable(new EditableComboBoxPropertyViewModel(partType), label, fieldId, data);
        }

        protected VarEditableComboBoxPropertyViewModel CreateVarEditableComboBox<T>(int labelId, string label, T fieldId, IimosData data, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE partType)
        {
            return CreateVarEditableComboBox(Translate(labelId, label), fieldId, data, partType);
        }

        protected VarEditableComboBoxPropertyViewModel CreateVarEditableComboBox<T>(string label, T fieldId, IimosData data, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE partType)
        {
            return BindEditable(new VarEditableComboBoxPropertyViewModel(partType), label, fieldId, data);
        }

        private TField BindEditable<TField, T>(TField field, string label, T fieldId, IimosData data) where TField : EditableComboBoxPropertyViewModel
        {
            field.GetSelectFunc = d => GetComboBoxValue(d, fieldId);
            field.SetSelectFunc = (d, value) => SetComboBoxValue(d, fieldId, value);
            field.GetLength = d => GetStringLength(d, fieldId);
            return Bind(field, label, fieldId, data);
        }

        /// <summary>A combo box with a button that raises comboBoxPropertyViewModel_OnButtonClick.</summary>
        protected ComboBoxAndButtonPropertyViewModel CreateComboBoxAndButton<T>(int labelId, string label, T fieldId, IimosData data, IEnumerable<DataListElement> list)
        {
            var field = BindCombo(new ComboBoxAndButtonPropertyViewModel(), Translate(labelId, label), fieldId, data, list);
            field.OnButtonClick += comboBoxPropertyViewModel_OnButtonClick;
            return field;
        }

        /// <summary>A text field that reads and writes through getFunc and setFunc.</summary>
        protected TextBoxPropertyViewModel GetTextBoxProperty(string label, IimosData data, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc)
        {
            return PropertyGridHelperClass.GetTextBoxProperty(label, data, getFunc, setFunc);
        }

        /// <summary>A combo box whose selection is the key (text) that GetStringComboBoxValue gives.</summary>
        protected ComboBoxPropertyViewModel CreateStringComboBox<T>(int labelId, string label, T fieldId, IimosData data, IEnumerable<DataListElement> list)
        {
            var field = BindCombo(new ComboBoxPropertyViewModel(), Translate(labelId, label), fieldId, data, list);
            field.GetSelectFunc = d => GetStringComboBoxValue(d, fieldId);
            return field;
        }

        /// <summary>A combo box whose items are sorted by name.</summary>
        protected ComboBoxPropertyViewModel CreateSortedComboBox<T>(int labelId, string label, T fieldId, IimosData data, IEnumerable<DataListElement> list)
        {
            return BindCombo(new ComboBoxPropertyViewModel(), Translate(labelId, label), fieldId, data, list?.OrderBy(item => item.Name));
        }

        /// <summary>A combo box of the host's enum list listType, sorted.</summary>
        protected ComboBoxPropertyViewModel CreateSortedComboBox<T>(int labelId, string label, T fieldId, IimosData data, WPFFramework.Services.EnumListType listType)
        {
            return CreateSortedComboBox(labelId, label, fieldId, data, ImosEnumHelper.GetSortedEnumList(listType));
        }

        /// <summary>A favourite combo box that can be typed into: it shows GetComboBoxValue and writes through SetStringValue.</summary>
        private TField BindFavorite<TField, T>(TField field, string label, T fieldId, IimosData data, FavoriteListType favoriteType, bool? favoritesEnabled, bool valueIsString) where TField : FavoriteEditableComboBoxPropertyViewModel
        {
            if (favoritesEnabled.HasValue)
                field.FavoritesEnabled = favoritesEnabled.Value;
            field.FavoriteType = favoriteType;
            field.GetSelectFunc = d => GetComboBoxValue(d, fieldId);
            field.GetFunc = valueIsString ? (Func<IimosData, string>)(d => GetStringValue(d, fieldId)) : d => Convert.ToString(GetComboBoxValue(d, fieldId));
            field.SetFunc = (d, value) => SetStringValue(d, fieldId, value);
            field.GetLength = d => GetStringLength(d, fieldId);
            field.OnButtonClick += comboBoxPropertyViewModel_OnButtonClick;
            return Bind(field, label, fieldId, data);
        }

        protected FavoriteComboBoxPropertyViewModel CreateFavoriteComboBox<T>(int labelId, string label, T fieldId, IimosData data, FavoriteListType favoriteType, bool? favoritesEnabled = null)
        {
            var field = new FavoriteComboBoxPropertyViewModel();
            if (favoritesEnabled.HasValue)
                field.FavoritesEnabled = favoritesEnabled.Value;
            field.FavoriteType = favoriteType;
            field.GetSelectFunc = d => GetComboBoxValue(d, fieldId);
            field.SetSelectFunc = (d, value) => SetComboBoxValue(d, fieldId, value);
            field.OnButtonClick += comboBoxPropertyViewModel_OnButtonClick;
            return Bind(field, Translate(labelId, label), fieldId, data);
        }

        protected FavoriteEditableComboBoxPropertyViewModel CreateFavoriteEditableComboBox<T>(int labelId, string label, T fieldId, IimosData data, FavoriteListType favoriteType, bool? favoritesEnabled = null)
        {
            return BindFavorite(new FavoriteEditableComboBoxPropertyViewModel(), Translate(labelId, label), fieldId, data, favoriteType, favoritesEnabled, false);
        }

        protected FavoriteEditableComboBoxPropertyViewModel CreateFavoriteEditableComboBox<T>(int labelId, string label, T fieldId, FavoriteListType favoriteType, bool? favoritesEnabled = null)
        {
            return CreateFavoriteEditableComboBox(labelId, label, fieldId, null, favoriteType, favoritesEnabled);
        }

        protected FavoriteEditableComboBoxPropertyViewModel CreateFavoriteEditableComboBox<T>(string label, T fieldId, IimosData data, FavoriteListType favoriteType, bool? favoritesEnabled = null)
        {
            return BindFavorite(new FavoriteEditableComboBoxPropertyViewModel(), label, fieldId, data, favoriteType, favoritesEnabled, false);
        }

        protected FavoriteVarEditableComboBoxPropertyViewModel CreateFavoriteVarEditableComboBox<T>(int labelId, string label, T fieldId, IimosData data, FavoriteListType favoriteType, bool? favoritesEnabled = null)
        {
            return BindFavorite(new FavoriteVarEditableComboBoxPropertyViewModel(), Translate(labelId, label), fieldId, data, favoriteType, favoritesEnabled, true);
        }

        protected GridFavoriteEditableComboBoxPropertyViewModel CreateGridFavoriteEditableComboBox<T>(T fieldId, IimosData data, FavoriteListType favoriteType, bool? favoritesEnabled = null)
        {
            return BindFavorite(new GridFavoriteEditableComboBoxPropertyViewModel(), null, fieldId, data, favoriteType, favoritesEnabled, false);
        }

        protected GridFavoriteVarEditableComboBoxPropertyViewModel CreateGridFavoriteVarEditableComboBox<T>(T fieldId, IimosData data, FavoriteListType favoriteType, bool? favoritesEnabled = null)
        {
            return BindFavorite(new GridFavoriteVarEditableComboBoxPropertyViewModel(), null, fieldId, data, favoriteType, favoritesEnabled, true);
        }

        protected DateTimePickerPropertyViewModel CreateDateTimePicker<T>(int labelId, string label, T fieldId, IimosData data, DateTimePickerPropertyViewModel.InputModeFlags inputMode)
        {
            return BindDate(new DateTimePickerPropertyViewModel(), Translate(labelId, label), fieldId, data, inputMode);
        }

        private TField BindDate<TField, T>(TField field, string label, T fieldId, IimosData data, DateTimePickerPropertyViewModel.InputModeFlags inputMode) where TField : DateTimePickerPropertyViewModel
        {
            field.InputMode = inputMode;
            field.GetFunc = d => GetDateTimeValue(d, fieldId);
            field.SetFunc = (d, value) => SetDateTimeValue(d, fieldId, value);
            return Bind(field, label, fieldId, data);
        }

        // The grid cells: the column header is the label, so the fields have none.

        protected GridTextBoxPropertyViewModel CreateGridTextBox<T>(T fieldId, IimosData data)
        {
            return BindText(new GridTextBoxPropertyViewModel(), null, fieldId, data);
        }

        protected GridTextBoxWithOpenFiledialogPropertyViewModel CreateGridTextBoxWithOpenFiledialog<T>(T fieldId, IimosData data)
        {
            return BindText(new GridTextBoxWithOpenFiledialogPropertyViewModel(), null, fieldId, data);
        }

        protected GridEditableStringComboBoxPropertyViewModel CreateGridEditableStringComboBox<T>(T fieldId, IimosData data, IEnumerable<string> items)
        {
            var field = BindText(new GridEditableStringComboBoxPropertyViewModel(), null, fieldId, data);
            field.Items = new ObservableCollection<string>(items ?? new string[0]);
            return field;
        }

        protected GridNumTextBoxPropertyViewModel CreateGridNumTextBox<T>(T fieldId, IimosData data, NumBasePropertyViewModel.CONV_TYPE conversionType = NumBasePropertyViewModel.CONV_TYPE.NONE)
        {
            return BindNum(new GridNumTextBoxPropertyViewModel(), null, fieldId, data, conversionType);
        }

        protected GridNumVarTextBoxPropertyViewModel CreateGridNumVarTextBox<T>(T fieldId, IimosData data, NumBasePropertyViewModel.CONV_TYPE conversionType = NumBasePropertyViewModel.CONV_TYPE.NONE)
        {
            return BindNum(new GridNumVarTextBoxPropertyViewModel(), null, fieldId, data, conversionType);
        }

        protected CAMGridFormulaTextBoxPropertyViewModel CreateCAMGridFormulaTextBox<T>(T fieldId, IimosData data, IEnumerable<DataListElement> formulaItems = null)
        {
            return BindNum(new CAMGridFormulaTextBoxPropertyViewModel(), string.Empty, fieldId, data, NumBasePropertyViewModel.CONV_TYPE.NONE);
        }

        protected GridComboBoxPropertyViewModel CreateGridComboBox<T>(T fieldId, IimosData data, IEnumerable<DataListElement> list)
        {
            return BindCombo(new GridComboBoxPropertyViewModel(), null, fieldId, data, list);
        }

        protected GridComboBoxWithCheckBoxPropertyViewModel CreateGridComboBoxWithCheckBox<T>(T fieldId, IimosData data, IEnumerable<DataListCheckedElement> list)
        {
            var field = new GridComboBoxWithCheckBoxPropertyViewModel();
            field.Items = new ObservableCollection<DataListCheckedElement>(list ?? new DataListCheckedElement[0]);
            field.GetFunc = d => GetStringValue(d, fieldId);
            field.SetFunc = (d, value) => SetStringValue(d, fieldId, value);
            return Bind(field, null, fieldId, data);
        }

        protected GridDateTimePickerPropertyViewModel CreateGridDateTimePicker<T>(T fieldId, IimosData data, DateTimePickerPropertyViewModel.InputModeFlags inputMode)
        {
            return BindDate(new GridDateTimePickerPropertyViewModel(), null, fieldId, data, inputMode);
        }

        #endregion

        #region hooks of the fields

        protected virtual string GetStringValue<T>(IimosData fields, T fieldId)
        {
            return string.Empty;
        }

        protected virtual void SetStringValue<T>(IimosData fields, T fieldId, string newValue)
        {
        }

        /// <summary>The length that the field's text may have (its column size).</summary>
        protected virtual int GetStringLength<T>(IimosData fields, T fieldId)
        {
            return 0;
        }

        /// <summary>The text that a field shows beside its value.</summary>
        protected virtual string GetFieldText<T>(IimosData fields, T fieldId)
        {
            return null;
        }

        protected virtual bool GetCheckBoxValue<T>(IimosData fields, T fieldId)
        {
            return false;
        }

        protected virtual void SetCheckBoxValue<T>(IimosData fields, T fieldId, bool newValue)
        {
        }

        /// <summary>The selection of a combo box: the index (int) or the key (string) of the item.</summary>
        protected virtual object GetComboBoxValue<T>(IimosData fields, T fieldId)
        {
            return null;
        }

        /// <summary>The selection of a combo box that is keyed by text (see CreateStringComboBox).</summary>
        protected virtual object GetStringComboBoxValue<T>(IimosData fields, T fieldId)
        {
            return null;
        }

        protected virtual void SetComboBoxValue<T>(IimosData fields, T fieldId, DataListElement newValue)
        {
        }

        protected virtual DateTime? GetDateTimeValue<T>(IimosData fields, T fieldId)
        {
            return null;
        }

        protected virtual void SetDateTimeValue<T>(IimosData fields, T fieldId, DateTime? newValue)
        {
        }

        /// <summary>The button of a combo box was clicked.</summary>
        protected virtual void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
        }

        #endregion

        #region images

        /// <summary>The preview image of the record.</summary>
        public ImageSource Image1
        {
            get { return (ImageSource)_image1; }
            set
            {
                _image1 = value;
                OnPropertyChanged(() => Image1);
            }
        }

        /// <summary>The second image of the record (e.g. its colour scheme).</summary>
        public ImageSource Image2
        {
            get { return (ImageSource)_image2; }
            set
            {
                _image2 = value;
                OnPropertyChanged(() => Image2);
            }
        }

        /// <summary>The background of the page's row in a grid: marked while it holds changes.</summary>
        public virtual Brush BackgroundColor
        {
            get { return DataChanged ? Brushes.LightYellow : Brushes.Transparent; }
        }

        /// <summary>The image beside a field.</summary>
        protected virtual ImageSource GetImage<T>(IimosData fields, T fieldId)
        {
            return null;
        }

        #endregion
    }
}
