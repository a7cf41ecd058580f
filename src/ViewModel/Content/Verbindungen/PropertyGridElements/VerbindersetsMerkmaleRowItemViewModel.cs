/*
 * Backs one property-grid row that edits the value of a connector attribute, held either as a
 * selection-attribute record (IConnSelAttr) or a type-attribute record (IConnTypeAttr). On
 * construction it reads the attribute's definition from the database, translates its display name
 * and builds an editor in ValueSnapin that matches the attribute's data type. The protected
 * generic Get and Set overrides read and write the record's Connvalue for the private FIELD_ID
 * that each editor is created with. Edits to a type-attribute record are turned, via the UI
 * dispatcher, into a new selection-attribute record that is reported through AddConnSelAttrFunc.
 * Choosing another attribute in SelectedAttribute clears the value and rebuilds the editor, and
 * Save and SaveAs insert the selection record.
 */
namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements
{
    using global::imos.Base;
    using global::imos.Data;
    using imos.Data.Model.Basisdaten;
    using ElementManagerControl.HelperClassen;
    using global::imos.Data.Model.Connections;
    using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
    using global::imos.MVVMHelper;
    using WPFFramework.ContextMenus.DynContextMenus;
    using WPFFramework.HelperClassen;
    using WPFFramework.ViewModel;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Controls;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Stellt die ViewModelDaten für ein Element einer Merkmalsliste zur Verfügung
    /// </summary>
    public class VerbindersetsMerkmaleRowItemViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewCopyPasteRowViewModel, IGridViewRemoveRowViewModel
    {
        #region Delegates

        /// <summary>
        /// Called when [on add new row].
        /// </summary>
        public event EventHandler OnAddNewRow;

        /// <summary>
        /// Called when [on remove row].
        /// </summary>
        public event EventHandler OnRemoveRow;

        /// <summary>
        /// Represents the method That will handle the <see cref="ConnSelAttr"/> object created event
        /// of the underlying ViewModel.
        /// </summary>
        /// <param name="csa"></param>
        public delegate bool AddConnSelAttrDelegate(IConnSelAttr csa);

        /// <summary>
        /// AddConnSelAttrFunc.
        /// </summary>
        /// <value>The add conn sel attr function.</value>
        public AddConnSelAttrDelegate AddConnSelAttrFunc { get { return _addConnSelAttrFunc; } set { _addConnSelAttrFunc = value; } }

        #endregion Delegates

        #region Fields

        /// <summary>
        /// _addConnSelAttrFunc.
        /// </summary>
        private AddConnSelAttrDelegate _addConnSelAttrFunc;
        /// <summary>
        /// Name given to the selection-attribute record that UpdateAttributeControl builds from a
        /// type-attribute record; taken from the record itself or from the second constructor's
        /// argument.
        /// </summary>
        private string _connSelName;
        /// <summary>
        /// Shared list provider resolved through the ServiceLocator in Initialize; used to fetch
        /// the yes/no entries for boolean attributes.
        /// </summary>
        private IimosDataList _dataList;
        /// <summary>
        /// Value-translation entries for the current attribute, sorted by translated name; rebuilt
        /// each time a VALUETRANSLATIONS editor is created.
        /// </summary>
        private ObservableCollection<DataListCheckedElement> _acl_SortedAttrib;

        /// <summary>
        /// While true, selecting an attribute only records the choice and does not rewrite the
        /// record or rebuild the editor (see ChangeAttributeType).
        /// </summary>
        private bool _initializing;
        /// <summary>
        /// The edited record, either a selection-attribute or a type-attribute object;
        /// AttributeData exposes it only when it is a concrete ConnSelAttr.
        /// </summary>
        private IimosData _connSelAttr;
        private BasePropertyViewModel _value;
        private ObservableCollection<DataListElement> _hinzufugen;
        /// <summary>
        /// Holds the attribute that was selected before the most recent non-null assignment to
        /// SelectedAttribute.
        /// </summary>
        private DataListElement _unselectedAttribute;
        private DataListElement _selectedAttribute;

        /// <summary>
        /// The context menu
        /// </summary>
        private IEnumerable<object> _contextMenu;

        private RelayCommand _addNewRowCommand;
        private RelayCommand _removeRowCommand;

        #endregion Fields

        #region events

        /// <summary>
        /// Raised after a new attribute has been selected; its MerkmaleEventArgs describe the
        /// previously selected attribute, or are left empty on the first selection.
        /// </summary>
        public event EventHandler OnSelectedAttribute;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>The key.</value>
        public string Key { get { return Id; } set { Id = value; } }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="VerbindersetsMerkmaleRowItemViewModel" /> is initializing.
        /// </summary>
        /// <value><c>true</c> if initializing; otherwise, <c>false</c>.</value>
        public bool Initializing { get { return _initializing; } set { _initializing = value; } }

        /// <summary>
        /// Gets or sets the attribute data.
        /// </summary>
        /// <value>The attribute data.</value>
        public IConnSelAttr AttributeData { get { if (!(_connSelAttr is ConnSelAttr)) { return null; } return _connSelAttr as IConnSelAttr; } set { _connSelAttr = value; } }
        /// <summary>
        /// Editor view model for the attribute value, created by CreateAttributeControl according
        /// to the attribute's data type; it is null when the row was built from a null record.
        /// </summary>
        public BasePropertyViewModel ValueSnapin { get { return _value; } set { _value = value; OnPropertyChanged(() => ValueSnapin); } }

        /// <summary>
        /// Gets or sets the hinzufugen.
        /// </summary>
        /// <value>The hinzufugen.</value>
        public ObservableCollection<DataListElement> Hinzufugen { get { return _hinzufugen; } set { _hinzufugen = value; OnPropertyChanged(() => Hinzufugen); } }

        /// <summary>
        /// Gets or sets the unselected attribute.
        /// </summary>
        /// <value>The unselected attribute.</value>
        public DataListElement UnselectedAttribute { get { return _unselectedAttribute; } set { _unselectedAttribute = value; } }

        /// <summary>
        /// Gets or sets the selected attribute.
        /// </summary>
        /// <value>The selected attribute.</value>
        public DataListElement SelectedAttribute
        {
            get
            {
                return _selectedAttribute;
            }
            set
            {
                // The event arguments are filled from the old selection before it is replaced, so
                // listeners learn which attribute was given up.
                MerkmaleEventArgs e = new MerkmaleEventArgs();
                if (_selectedAttribute != null)
                {
                    e.AttributeName = _selectedAttribute.Name;
                    e.AttributeKey = _selectedAttribute.Key;
                    e.AttributeIndex = _selectedAttribute.Index;
                }

                // Assigning null is ignored entirely: no change, no event and no property
                // notification.
                if (value != null)
                {
                    if (_selectedAttribute != null)
                    {
                        _unselectedAttribute = _selectedAttribute;
                    }

                    _selectedAttribute = value;
                    // The record and the editor are switched to the new attribute before listeners
                    // are told, so handlers already see the rebuilt ValueSnapin.
                    ChangeAttributeType(_selectedAttribute);

                    // The event and the notification are raised even when the same element is
                    // assigned again.
                    if(OnSelectedAttribute != null)
                    {
                        OnSelectedAttribute(this, e);
                    }

                    OnPropertyChanged(() => SelectedAttribute);
                }
            }
        }

        public override void FillPropertyGrid(string name) {}

        #endregion Properties

        #region Member

        /// <summary>
        /// _isButtonVisible.
        /// </summary>
        private bool _isButtonVisible = true;

        /// <summary>
        /// _isKeyComboEnabled.
        /// </summary>
        private bool _isKeyComboEnabled = true;

        #endregion Member

        /// <summary>
        /// Initializes a new instance of the <see cref="VerbindersetsMerkmaleRowItemViewModel"/> class.
        /// </summary>
        /// <param name="connSelAttr">The conn sel attribute.</param>
        public VerbindersetsMerkmaleRowItemViewModel(IConnSelAttr connSelAttr)
        {
            // With a null record nothing is initialised, so Hinzufugen and ValueSnapin stay null
            // and later calls that test them simply return.
            if (connSelAttr != null)
            {
                Initialize(connSelAttr, connSelAttr.Name);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VerbindersetsMerkmaleRowItemViewModel"/> class.
        /// </summary>
        /// <param name="connTypeAttr">The conn type attribute.</param>
        public VerbindersetsMerkmaleRowItemViewModel(IConnTypeAttr connTypeAttr, string connSelName)
        {
            // The type-attribute record carries no selection name, so the caller supplies the name
            // that any selection record created from it will get.
            if (connTypeAttr != null)
            {
                Initialize(connTypeAttr, connSelName);
            }
        }

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="data">the input data</param>
        /// <param name="connSelName">The conn sel name</param>
        protected void Initialize(IimosData data, string connSelName)
        {
            // The parameterless base initialisation runs first, before the row's own state is set
            // up.
            Initialize();
            // The list provider has to be resolved before CreateAttributeControl runs, because the
            // boolean editor reads its entries from it.
            ServiceLocator.TryResolve(out _dataList);

            _connSelName = connSelName;
            Hinzufugen   = new ObservableCollection<DataListElement>();

            // Both record kinds expose their attribute key through Attribute, and the record
            // itself is passed on so that the editor reads and writes its Connvalue.
            if (data is IConnSelAttr)
            {
                CreateAttributeControl(((IConnSelAttr)data).Attribute, data);
            }
            else if (data is IConnTypeAttr)
            {
                CreateAttributeControl(((IConnTypeAttr)data).Attribute, data);
            }
        }

        /// <summary>
        /// Selects the first entry of Hinzufugen whose Name equals the row's Name;
        /// CreateAttributeControl sets Name to the translated attribute name, so the list entries
        /// must carry the same translated text to match.
        /// </summary>
        public void SetSelectedAttribute()
        {
            if (Hinzufugen == null)
            {
                return;
            }

            // Nothing is selected if the row has no name or no list, and also when no entry
            // matches.
            if(string.IsNullOrEmpty(this.Name))
            {
                return;
            }

            foreach (DataListElement item in Hinzufugen)
            {
                if(item.Name == this.Name)
                {
                    this.SelectedAttribute = item;
                    return;
                }
            }
        }

        /// <summary>
        /// Looks up the attribute's definition by its key, sets the row name to its translation and
        /// stores a typed editor for the record in ValueSnapin; it is called from construction, on
        /// attribute change and after a type record has been converted.
        /// </summary>
        private void CreateAttributeControl(string str_Attribute, IimosData data)
        {
            this._connSelAttr = data;
            // Reads the ConnAttr row whose ATTRIBUTE column equals the given key; its DataType
            // selects the editor and its Msgnum the translated name.
            ConnAttr ca = new ConnAttr(_sqlConnect);
            ca.Read(new WhereTemplate[] { new WhereTemplate { ID = "ATTRIBUTE", Value = str_Attribute, condition = WhereCondition.EQUAL } });
            ConnAttr.CONNATTR_DATATYPE_ENUM eType = (ConnAttr.CONNATTR_DATATYPE_ENUM)ca.DataType;
            int msgNum = ca.Msgnum;

            // Translates the message number, with the raw attribute key passed as the fallback
            // text.
            Name = this.Translate(msgNum, str_Attribute);

            switch (eType)
            {
                case ConnAttr.CONNATTR_DATATYPE_ENUM.STRING:
                    ValueSnapin = this.CreateGridTextBox(FIELD_ID.ATTRIBUTE_STRING, data);
                    break;
                case ConnAttr.CONNATTR_DATATYPE_ENUM.BOOL:
                    // Boolean attributes are edited through a combo box filled with the shared
                    // BOOL list, and the record's text value is converted to and from that list's
                    // index in the combo-box accessors.
                    ObservableCollection<DataListElement> lst = this._dataList.GetList(IMOSDATALIST_TYPE.BOOL);
                    ValueSnapin = this.CreateGridComboBox(FIELD_ID.ATTRIBUTE_BOOL, data, lst);
                    break;
                // Numeric editors accept an empty value and list-separated input using the
                // separators from MerkmaleHelper; the INT editor is also restricted to whole
                // numbers.
                case ConnAttr.CONNATTR_DATATYPE_ENUM.INT:
                    ValueSnapin = this.CreateGridNumTextBox(FIELD_ID.ATTRIBUTE_INT, data);
                    if (ValueSnapin != null)
                    {
                        ((GridNumTextBoxPropertyViewModel)ValueSnapin).IsInteger = true;
                        ((GridNumTextBoxPropertyViewModel)ValueSnapin).IsEmptyValueValid = true;
                        ((GridNumTextBoxPropertyViewModel)ValueSnapin).SetSeparatorItems(MerkmaleHelper.ConnAttrMerkmaleValueSeparators);
                    }

                    break;
                case ConnAttr.CONNATTR_DATATYPE_ENUM.FLOAT:
                    ValueSnapin = this.CreateGridNumTextBox(FIELD_ID.ATTRIBUTE_FLOAT, data);
                    if (ValueSnapin != null)
                    {
                        ((GridNumTextBoxPropertyViewModel)ValueSnapin).IsEmptyValueValid = true;
                        ((GridNumTextBoxPropertyViewModel)ValueSnapin).SetSeparatorItems(MerkmaleHelper.ConnAttrMerkmaleValueSeparators);
                    }

                    break;
                case ConnAttr.CONNATTR_DATATYPE_ENUM.VALUETRANSLATIONS:

                    // Loads all value translations stored for this attribute key.
                    ObservableCollection<IConnAttrValueTrans> acl_ = (ObservableCollection<IConnAttrValueTrans>) new ConnAttrValueTransCollection(this._sqlConnect).GetimosDataCollection(str_Attribute);

                    // Indexes are handed out from 1 in the order the translations were loaded,
                    // before sorting; for example, entries loaded as X and W get indexes 1 and 2
                    // and keep them after sorting puts W first.
                    int idx = 1;

                    // Each entry shows the translated text, keeps the stored value as its key, and
                    // shows its check box only when it has a non-zero message number.
                    IEnumerable<DataListCheckedElement> collectionAvoidConverting = acl_.Select(item =>
                        new DataListCheckedElement()
                        {
                            Name = this.Translate(item.Msgnum, item.Connvalue),
                            Key = item.Connvalue,
                            Index = idx++,
                            IsCheckedVisible = item.Msgnum == 0 ? false : true
                        }
                    );
                    // The lazy projection is enumerated once here, which is when idx is advanced.
                    _acl_SortedAttrib = new ObservableCollection<DataListCheckedElement>(collectionAvoidConverting.OrderBy(item => item.Name));

                    ValueSnapin = this.CreateGridComboBoxWithCheckBox(FIELD_ID.ATTRIBUTE_VALUETRANSLATIONS, data, _acl_SortedAttrib);
                    // Only ConnSelAttrItem records carry a separator, so only they set the
                    // separator that joins several checked keys.
                    if (ValueSnapin != null && data is ConnSelAttrItem)
                    {
                        ((GridComboBoxWithCheckBoxPropertyViewModel)ValueSnapin).KeySeparator = ((ConnSelAttrItem)data).Separator;
                    }

                    break;
                case ConnAttr.CONNATTR_DATATYPE_ENUM.FLOAT_MM2INCH2MM:
                    ValueSnapin = this.CreateGridNumTextBox(FIELD_ID.ATTRIBUTE_FLOAT_MM2INCH2MM, data, NumBasePropertyViewModel.CONV_TYPE.MM2INCH2MM);
                    if (ValueSnapin != null)
                    {
                        ((GridNumTextBoxPropertyViewModel)ValueSnapin).IsEmptyValueValid = true;
                        ((GridNumTextBoxPropertyViewModel)ValueSnapin).SetSeparatorItems(MerkmaleHelper.ConnAttrMerkmaleValueSeparators);
                    }

                    break;
                case ConnAttr.CONNATTR_DATATYPE_ENUM.DATETIME:
                    ValueSnapin = this.CreateGridDateTimePicker(FIELD_ID.ATTRIBUTE_DATETIME, data, DateTimePickerPropertyViewModel.InputModeFlags.Date | DateTimePickerPropertyViewModel.InputModeFlags.Time);
                    break;
                case ConnAttr.CONNATTR_DATATYPE_ENUM.VAR_FLOAT_MM2INCH2MM:
                    ValueSnapin = this.CreateGridNumVarTextBox(FIELD_ID.ATTRIBUTE_VAR_FLOAT_MM2INCH2MM, data, NumBasePropertyViewModel.CONV_TYPE.MM2INCH2MM);
                    if (ValueSnapin != null)
                    {
                        ((GridNumVarTextBoxPropertyViewModel)ValueSnapin).IsEmptyValueValid = true;
                        ((GridNumVarTextBoxPropertyViewModel)ValueSnapin).SetSeparatorItems(MerkmaleHelper.ConnAttrMerkmaleValueSeparators);
                    }

                    break;
                case ConnAttr.CONNATTR_DATATYPE_ENUM.VAR_INT:
                    ValueSnapin = this.CreateGridNumVarTextBox(FIELD_ID.ATTRIBUTE_VAR_INT, data);
                    if (ValueSnapin != null)
                    {
                        ((GridNumVarTextBoxPropertyViewModel)ValueSnapin).IsEmptyValueValid = true;
                        ((GridNumVarTextBoxPropertyViewModel)ValueSnapin).SetSeparatorItems(MerkmaleHelper.ConnAttrMerkmaleValueSeparators);
                    }

                    break;
                case ConnAttr.CONNATTR_DATATYPE_ENUM.VAR_FLOAT:
                    ValueSnapin = this.CreateGridNumVarTextBox(FIELD_ID.ATTRIBUTE_VAR_FLOAT, data);
                    if (ValueSnapin != null)
                    {
                        ((GridNumVarTextBoxPropertyViewModel)ValueSnapin).IsEmptyValueValid = true;
                        ((GridNumVarTextBoxPropertyViewModel)ValueSnapin).SetSeparatorItems(MerkmaleHelper.ConnAttrMerkmaleValueSeparators);
                    }

                    break;
                // Data types not listed here get no editor from this switch.
                default:
                    break;
            }

            // The unique id is set only when an editor exists.
            if (ValueSnapin != null)
            {
                // The string type and all numeric types share one id string, while every other
                // type gets an id built from the integer value of its data type.
                switch (eType)
                {
                    case ConnAttr.CONNATTR_DATATYPE_ENUM.STRING:
                    case ConnAttr.CONNATTR_DATATYPE_ENUM.INT:
                    case ConnAttr.CONNATTR_DATATYPE_ENUM.FLOAT:
                    case ConnAttr.CONNATTR_DATATYPE_ENUM.FLOAT_MM2INCH2MM:
                    case ConnAttr.CONNATTR_DATATYPE_ENUM.VAR_FLOAT_MM2INCH2MM:
                    case ConnAttr.CONNATTR_DATATYPE_ENUM.VAR_INT:
                    case ConnAttr.CONNATTR_DATATYPE_ENUM.VAR_FLOAT:
                        ValueSnapin.SetUniqueIdString("MerkmaleRowItemViewModel", "Control", "Type[0,2,3,5,7,8,9]");
                        break;

                    default:
                        ValueSnapin.SetUniqueIdString("MerkmaleRowItemViewModel", "Control", $"Type[{((int)eType)}]");
                        break;
                }
            }

            // A freshly built editor counts as unchanged; callers that change the record mark the
            // row as changed afterwards.
            DataChanged = false;
        }

        /// <summary>
        /// ChangeAttributeType.
        /// </summary>
        /// <param name="selectedItem">The selected item.</param>
        private void ChangeAttributeType(DataListElement selectedItem)
        {
            // Skipped while initialising and for type-attribute records, since AttributeData is
            // null unless the record is a ConnSelAttr.
            if (Initializing)
            {
                return;
            }

            if (AttributeData == null)
            {
                return;
            }

            AttributeData.Attribute = selectedItem.Key;
            // The old value is cleared because it belongs to the previous attribute and may not
            // fit the new attribute's data type.
            AttributeData.Connvalue = string.Empty;
            // The editor is rebuilt for the new attribute key; it resets DataChanged, so the row
            // is marked as changed only after this call.
            CreateAttributeControl(selectedItem.Key, AttributeData);

            DataChanged = true;
        }

        /// <summary>
        /// GetMainDataBaseItem.
        /// </summary>
        /// <returns>ImosDataBase.</returns>
        public override ImosDataBase GetMainDataBaseItem()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// UpdateAttributeControl.
        /// </summary>
        /// <param name="connTypeAttr">The conn type attribute.</param>
        private void UpdateAttributeControl(IConnTypeAttr connTypeAttr)
        {
            // Builds a new selection-attribute record from the edited type-attribute record,
            // starting from empty fields and copying attribute, value and order.
            ConnSelAttr csa = new ConnSelAttr(this._sqlConnect);
            csa.ReadEmptyFields();
            // The name comes from the constructor argument, which ties the new record to the
            // connector set being edited.
            csa.Name      = this._connSelName;
            csa.Attribute = connTypeAttr.Attribute;
            csa.Connvalue = connTypeAttr.Connvalue;
            csa.InOrder   = connTypeAttr.InOrder;
            // From now on AttributeData is non-null, so attribute changes, Save and SaveAs work on
            // this new record.
            this.AttributeData = csa;

            // The owner is handed the new record if a callback is set; the callback's return value
            // is not used.
            if (this.AddConnSelAttrFunc != null)
            {
                this.AddConnSelAttrFunc(csa);
            }

            // The editor is rebuilt on the new record so later edits write into it rather than
            // into the type-attribute record.
            this.CreateAttributeControl(csa.Attribute, this.AttributeData);
            // Must follow the rebuild, which resets DataChanged to false; this marks both the row
            // and its new editor as changed.
            SetChange(true);

            OnPropertyChanged(() => ValueSnapin);
        }

        /// <summary>
        /// GetImage.
        /// </summary>
        /// <typeparam name="T">The input type.</typeparam>
        /// <param name="fields">The fields.</param>
        /// <param name="type">The type.</param>
        /// <returns>ImageSource.</returns>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            return null;
        }

        /// <summary>
        /// GetFieldText.
        /// </summary>
        /// <typeparam name="T">The input type</typeparam>
        /// <param name="fields">The fields.</param>
        /// <param name="type">The type.</param>
        /// <returns>string.</returns>
        protected override string GetFieldText<T>(IimosData fields, T type)
        {
            // The field label is the same for every field: message 16205, with the fallback text
            // passed alongside.
            return this.Translate(16205, "Merkmale");
        }

        /// <summary>
        /// Gets the field type.
        /// </summary>
        /// <param name="fields">The fields.</param>
        /// <param name="type">The type.</param>
        /// <returns>System.String.</returns>
        private string GetFieldType(IConnTypeAttr fields, FIELD_ID type)
        {
            return null;
        }

        /// <summary>
        /// Gets the field type.
        /// </summary>
        /// <param name="fields">The fields.</param>
        /// <param name="type">The field id.</param>
        /// <returns>System.String.</returns>
        private string GetFieldType(IConnSelAttr fields, FIELD_ID type)
        {
            return null;
        }

        /// <summary>
        /// GetComboBoxValue.
        /// </summary>
        /// <typeparam name="T">The input type</typeparam>
        /// <param name="fields">The fields.</param>
        /// <param name="type">The field id.</param>
        /// <returns>object.</returns>
        /// <exception cref="NotSupportedException">Input Type unknown</exception>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            object result = null;
            // Checks concrete classes here: type-attribute records yield null, selection-attribute
            // records yield their value, and any other record or a non-FIELD_ID field throws.
            if (type is FIELD_ID? && fields is ConnTypeAttr)
            {
            }
            else if (type is FIELD_ID? && fields is ConnSelAttr)
            {
                ConnSelAttr csa = (ConnSelAttr)fields;
                if (csa != null)
                {
                    // For boolean fields the stored text is converted to a list index, and 0 is
                    // used when the conversion returns null; other fields return the raw Connvalue
                    // as the key.
                    result = (FIELD_ID)(object)type == FIELD_ID.ATTRIBUTE_BOOL ? (object)(MerkmaleRowItemViewModel.ConvertBoolAttributeValue(csa.Connvalue) ?? 0) : csa.Connvalue;
                }
            }
            else
            {
                throw new NotSupportedException();
            }

            return result;
        }

        /// <summary>
        /// GetStringValue.
        /// </summary>
        /// <typeparam name="T">The input type</typeparam>
        /// <param name="fields">The fields.</param>
        /// <param name="type">The field id.</param>
        /// <returns>string.</returns>
        /// <exception cref="NotSupportedException">input Type unknown</exception>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            string result = string.Empty;

            // Type-attribute records read as an empty string, selection-attribute records as their
            // Connvalue, and any other combination throws.
            if (type is FIELD_ID? && fields is ConnTypeAttr)
            {
            }
            else if (type is FIELD_ID? && fields is ConnSelAttr)
            {
                ConnSelAttr csa = (ConnSelAttr)fields;
                if (csa != null)
                {
                    result = csa.Connvalue;
                }
            }
            else
            {
                throw new NotSupportedException();
            }

            return result;
        }

        /// <summary>
        /// GetStringLength.
        /// </summary>
        /// <typeparam name="T">The input type</typeparam>
        /// <param name="fields">The fields.</param>
        /// <param name="type">The field id.</param>
        /// <returns>int.</returns>
        /// <exception cref="NotSupportedException">Input Type unknown</exception>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            int result = -1;

            // Both record kinds report the column size of their Connvalue database field, which
            // the editor can use as a maximum text length.
            if (type is FIELD_ID? && fields is ConnTypeAttr)
            {
                ConnTypeAttr cta = (ConnTypeAttr)fields;
                if (cta != null)
                {
                    result = cta.GetFieldInfo("Connvalue").ColumnSize;
                }
            }
            else if (type is FIELD_ID? && fields is ConnSelAttr)
            {
                ConnSelAttr csa = (ConnSelAttr)fields;
                if (csa != null)
                {
                    result = csa.GetFieldInfo("Connvalue").ColumnSize;
                }
            }
            else
            {
                throw new NotSupportedException();
            }

            return result;
        }

        /// <summary>
        /// Gets the date time value.
        /// </summary>
        /// <typeparam name="T">The input type</typeparam>
        /// <param name="fields">The fields.</param>
        /// <param name="type">The type.</param>
        /// <returns>System.Nullable&lt;DateTime&gt;.</returns>
        protected override DateTime? GetDateTimeValue<T>(IimosData fields, T type)
        {
            DateTime? result = default(DateTime?);
            // Unlike the other getters, this one checks the interfaces: type-attribute records
            // always read as null.
            if (type is FIELD_ID? && fields is IConnTypeAttr)
            {
                IConnTypeAttr cta = (IConnTypeAttr)fields;
            }
            else if ((type as FIELD_ID?).HasValue && fields is IConnSelAttr)
            {
                IConnSelAttr csa = (IConnSelAttr)fields;
                // A date is parsed only for the DATETIME field and a value that is not blank;
                // otherwise null is returned.
                if ((FIELD_ID)(object)type == FIELD_ID.ATTRIBUTE_DATETIME && !string.IsNullOrWhiteSpace(csa.Connvalue))
                {
                    // A value that cannot be parsed is logged as a parser error instead of
                    // throwing.
                    if (!MerkmaleRowItemViewModel.ConvertDateTimeAttributeValue(csa.Connvalue, out result))
                    {
                        imosLogging.Log(CoderE.PARSER, SeverityE.ERROR, $"VerbindersetsMerkmaleRowItemViewModel.GetDateTimeValue<T>(IimosData, T): Can't parse string \"{csa.Connvalue}\" for DateTime.");
                    }
                }
            }
            else
            {
                throw new NotSupportedException();
            }

            return result;
        }

        /// <summary>
        /// SetComboBoxValue.
        /// </summary>
        /// <typeparam name="T">The input type</typeparam>
        /// <param name="fields">The fields.</param>
        /// <param name="type">The input type.</param>
        /// <param name="newValue">The new value.</param>
        /// <exception cref="NotSupportedException">Input type unknown</exception>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            if (type is FIELD_ID? && fields is ConnTypeAttr)
            {
                ConnTypeAttr cta = (ConnTypeAttr)fields;

                if (cta != null)
                {
                    // Boolean fields store the text converted from the chosen entry's Index; all
                    // other fields store the entry's Key.
                    cta.Connvalue = (FIELD_ID)(object)type == FIELD_ID.ATTRIBUTE_BOOL ? MerkmaleRowItemViewModel.ConvertBoolAttributeValue(newValue.Index) : newValue.Key;

                    // The conversion into a selection record is queued on the UI dispatcher, so it
                    // runs after this setter and the editor's current update have finished.
                    UIDispatcher.Dispatcher.BeginInvoke(
                        new Action(() =>
                            {
                                this.UpdateAttributeControl(cta);
                            }
                        )
                    );
                }
            }
            else if (type is FIELD_ID? && fields is ConnSelAttr)
            {
                ConnSelAttr csa = (ConnSelAttr)fields;
                if (csa != null)
                {
                    csa.Connvalue = (FIELD_ID)(object)type == FIELD_ID.ATTRIBUTE_BOOL ? MerkmaleRowItemViewModel.ConvertBoolAttributeValue(newValue.Index) : newValue.Key;
                }
            }
            else
            {
                throw new NotSupportedException();
            }

            // Reached only when no exception was thrown, so both record kinds mark the row as
            // changed.
            DataChanged = true;
        }

        /// <summary>
        /// Sets the string value.
        /// </summary>
        /// <typeparam name="T">The input type</typeparam>
        /// <param name="fields">The fields.</param>
        /// <param name="type">The field id.</param>
        /// <param name="newValue">The new value.</param>
        /// <exception cref="NotSupportedException">Input type unknown</exception>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            if (type is FIELD_ID? && fields is ConnTypeAttr)
            {
                ConnTypeAttr cta = (ConnTypeAttr)fields;
                if (cta != null)
                {
                    // Variable numeric fields are run through the formula evaluation before they
                    // are stored, while an empty input is stored as an empty string; every other
                    // field stores the text as typed.
                    switch ((FIELD_ID)(object)type)
                    {
                        case FIELD_ID.ATTRIBUTE_VAR_FLOAT:
                        case FIELD_ID.ATTRIBUTE_VAR_FLOAT_MM2INCH2MM:
                        case FIELD_ID.ATTRIBUTE_VAR_INT:
                            cta.Connvalue = string.IsNullOrEmpty(newValue) ? string.Empty : CalculateFormulaString(newValue);
                            break;

                        default:
                            cta.Connvalue = newValue;
                            break;
                    }

                    // As with the combo box, a type-attribute record is converted into a selection
                    // record later, on the UI dispatcher.
                    UIDispatcher.Dispatcher.BeginInvoke(
                        new Action(() =>
                            {
                                this.UpdateAttributeControl(cta);
                            }
                        )
                    );
                }
            }
            else if (type is FIELD_ID? && fields is ConnSelAttr)
            {
                ConnSelAttr csa = (ConnSelAttr)fields;
                // Selection records store the same value but stay the edited record, so no
                // conversion is queued.
                switch ((FIELD_ID)(object)type)
                {
                    case FIELD_ID.ATTRIBUTE_VAR_FLOAT:
                    case FIELD_ID.ATTRIBUTE_VAR_FLOAT_MM2INCH2MM:
                    case FIELD_ID.ATTRIBUTE_VAR_INT:
                        csa.Connvalue = string.IsNullOrEmpty(newValue) ? string.Empty : CalculateFormulaString(newValue);
                        break;

                    default:
                        csa.Connvalue = newValue;
                        break;
                }
            }
            else
            {
                throw new NotSupportedException();
            }

            DataChanged = true;
        }

        /// <summary>
        /// Evaluates a formula string using the same value separators the numeric editors offer, so
        /// list-separated input is handled consistently.
        /// </summary>
        protected static string CalculateFormulaString(string value)
        {
            string[] seps = MerkmaleHelper.ConnAttrMerkmaleValueSeparators;
            return WPFFramework.HelperClassen.CalculateFormulaHelper.CalculateFormulaString(value, seps);
        }

        /// <summary>
        /// Stores a date only for the DATETIME field, and only a type-attribute record is queued
        /// for conversion into a selection record; other fields are ignored, and records of any
        /// other kind throw.
        /// </summary>
        protected override void SetDateTimeValue<T>(IimosData fields, T type, DateTime? newValue)
        {
            if (type is FIELD_ID? && fields is IConnTypeAttr)
            {
                IConnTypeAttr cta = (IConnTypeAttr)fields;

                if ((FIELD_ID)(object)type == FIELD_ID.ATTRIBUTE_DATETIME)
                {
                    cta.Connvalue = MerkmaleRowItemViewModel.ConvertDateTimeAttributeValue(newValue);

                    UIDispatcher.Dispatcher.BeginInvoke(
                        new Action(() =>
                            {
                                this.UpdateAttributeControl(cta);
                            }
                        )
                    );
                    return;
                }
            }
            else if (type is FIELD_ID? && fields is IConnSelAttr)
            {
                IConnSelAttr csa = (IConnSelAttr)fields;

                if ((FIELD_ID)(object)type == FIELD_ID.ATTRIBUTE_DATETIME)
                {
                    csa.Connvalue = MerkmaleRowItemViewModel.ConvertDateTimeAttributeValue(newValue);
                    // Returns straight after storing, unlike the other setters, which end by
                    // setting DataChanged.
                    return;
                }
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Save.
        /// </summary>
        public void Save()
        {
            // Type-attribute rows and rows without an attribute key are not saved.
            if (AttributeData == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(AttributeData.Attribute))
            {
                return;
            }

            // CalcFlag is cleared before the record is inserted through its own Insert method.
            this.AttributeData.CalcFlag = false;
            this.AttributeData.Insert();

            this.DataChanged = false;
        }

        /// <summary>
        /// SaveAs.
        /// </summary>
        /// <param name="newname">The newname.</param>
        public void SaveAs(string newname)
        {
            if (AttributeData == null)
            {
                return;
            }

            // SaveAs renames the record and inserts it under the new name without checking the
            // attribute key.
            this.AttributeData.Name     = newname;
            this.AttributeData.CalcFlag = false;
            this.AttributeData.Insert();

            this.DataChanged = false;
        }

        /// <summary>
        /// GetDataChanged.
        /// </summary>
        /// <returns>bool.</returns>
        protected override bool GetDataChanged()
        {
            // The row counts as changed when either its own flag or its editor's flag is set.
            bool result = base.GetDataChanged();

            if (ValueSnapin != null)
            {
                result = result || ValueSnapin.DataChanged;
            }
            return result;
        }

        /// <summary>
        /// SetChange.
        /// </summary>
        /// <param name="changed">if set to <c>true</c> [changed].</param>
        public override void SetChange(bool changed)
        {
            // Keeps the row flag and the editor's IsChanged flag in step.
            DataChanged = changed;
            if (ValueSnapin != null)
            {
                ValueSnapin.IsChanged = changed;
            }
        }

        public void SetEnabled(bool value)
        {
            if (ValueSnapin != null)
            {
                ValueSnapin.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is button visible.
        /// </summary>
        /// <value><c>true</c> if this instance is button visible; otherwise, <c>false</c>.</value>
        public bool IsButtonVisible
        {
            get
            {
                return this._isButtonVisible;
            }

            set
            {
                this._isButtonVisible = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is key combo enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is key combo enabled; otherwise, <c>false</c>.</value>
        public bool IsKeyComboEnabled
        {
            get
            {
                return this._isKeyComboEnabled;
            }

            set
            {
                this._isKeyComboEnabled = value;
            }
        }

        /// <summary>
        /// Gets the menu items.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <returns>IEnumerable&lt;System.Object&gt;.</returns>
        public IEnumerable<object> GetMenuItems(object sender)
        {
            // The menu is built once, from the add-row, copy/paste and remove-row handlers in that
            // order, using the sender from the first call.
            if (this._contextMenu == null)
            {
                this._contextMenu = new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender).Concat(
                    new GridViewCopyPasteRowContextMenuHandler(this).GetMenuItems(sender)
                    );
                this._contextMenu = this._contextMenu.Concat(
                    new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender)
                );
            }
            // Each call refreshes the enabled state of the paste item, found by its command, from
            // the current paste availability.
            MenuItem per = _contextMenu.Where(item => item is MenuItem).Cast<MenuItem>().FirstOrDefault(item => item.Command == PasteDataCommand);
            if (per != null)
            {
                per.IsEnabled = this.IsPasteDataCommandEnabled;
            }           
            
            // The remove-row item is enabled only while IsButtonVisible is true.
            MenuItem perrdd = _contextMenu.Where(item => item is MenuItem).Cast<MenuItem>().FirstOrDefault(item => item.Command == RemoveRowCommand);
            if (perrdd != null)
            {
                perrdd.IsEnabled = this.IsButtonVisible;
            }

            return this._contextMenu;
        }

        /// <summary>
        /// Gets the add new row command.
        /// </summary>
        /// <value>The add new row command.</value>
        public RelayCommand AddNewRowCommand
        {
            get
            {
                // The command is created on first access and reused afterwards; executing it
                // raises OnAddNewRow for the owner to handle.
                return this._addNewRowCommand ?? (this._addNewRowCommand = new RelayCommand(this.AddNewRowCommandMethod));
            }
        }

        /// <summary>
        /// Adds the new row command method.
        /// </summary>
        /// <param name="param">The parameter.</param>
        private void AddNewRowCommandMethod(object param)
        {
            if (OnAddNewRow != null)
            {
                OnAddNewRow(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the remove row command.
        /// </summary>
        /// <value>The remove row command.</value>
        public RelayCommand RemoveRowCommand
        {
            get
            {
                // The command is created on first access and reused afterwards; executing it
                // raises OnRemoveRow for the owner to handle.
                return this._removeRowCommand ?? (this._removeRowCommand = new RelayCommand(this.RemoveRowCommandMethod));
            }
        }

        /// <summary>
        /// Removals the grid row.
        /// </summary>
        /// <param name="param">The parameter.</param>
        private void RemoveRowCommandMethod(object param)
        {
            if (OnRemoveRow != null)
            {
                OnRemoveRow(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Key to store the extended data in the CopyPaste Dictionary
        /// </summary>
        public static string ExtDataKey { get { return "#ExtData#"; } }

        /// <summary>
        /// Returns an object for the CopyPaste functionality, which can` be transferred and saved into the 
        /// Application Settings by the Copy/Paste commands.
        /// <para>
        /// E.g. for a TextBox it returns the Text. In advanced situation it reads all relevant properties and
        /// returns some kind of dictionary.
        /// </para>
        /// </summary>
        /// <returns>object</returns>
        public override object GetCopyPasteValue()
        {
            object result = null;

            // Collects the editor's values into a dictionary and adds the selected attribute under
            // ExtDataKey, so a paste can also restore which attribute the row edits.
            Dictionary<string, object> dict = CopyPasteFunctionality.GetCopyPasteDictionary(ValueSnapin);

            if (this.SelectedAttribute != null)
            {
                dict[ExtDataKey] = new MerkmaleEventArgs()
                {
                    AttributeIndex = this.SelectedAttribute.Index,
                    AttributeName = this.SelectedAttribute.Name,
                    AttributeKey = this.SelectedAttribute.Key,
                };
            }

            result = dict;

            return result;
        }

        /// <summary>
        /// Sets the property to the transferred values from the Copy/Paste commands. 
        /// Value must not be <c>null</c> and the type must fit to the getter or the value will be ignored.
        /// </summary>
        /// <param name="value">Output from <see cref="GetCopyPasteValue"/> (Must be transferred by the Copy/Paste commands)</param>
        public override void SetCopyPasteValue(object value)
        {
            // Anything other than a dictionary is ignored.
            if (value is Dictionary<string, object>)
            {
                Dictionary<string, object> dict = (Dictionary<string, object>)value;
                // The copied attribute is applied only when this row has no attribute selected
                // yet; otherwise only the editor values are pasted.
                if (this.SelectedAttribute == null)
                {
                    if (dict.ContainsKey(ExtDataKey))
                    {
                        MerkmaleEventArgs ext;
                        if ((ext = dict[ExtDataKey] as MerkmaleEventArgs) != null)
                        {
                            // Rebuilds an element from the copied key and name; the copied index
                            // is not carried over.
                            DataListElement d = new DataListElement();
                            d.Key  = ext.AttributeKey;
                            d.Name = ext.AttributeName;
                            d.Data = this;

                            ObservableCollection<DataListElement> l = new ObservableCollection<DataListElement>();
                            l.Add(d);
                            // The pasted attribute becomes the only entry of the list before it is
                            // selected.
                            this.Hinzufugen = l;

                            // Selecting it rebuilds the editor for that attribute when not
                            // initialising and AttributeData exists, then the row key is set to
                            // the attribute key.
                            this.SelectedAttribute = d;
                            this.Key = d.Key;
                        }
                    }
                }

                // Runs after any attribute change so that the values go into the editor that
                // matches the pasted attribute.
                CopyPasteFunctionality.SetCopyPasteValues(dict, ValueSnapin);
            }
        }

        #region Enums

        /// <summary>
        /// Einblendung der Felder
        /// </summary>
        private enum FIELD_ID
        {
            /// <summary>
            /// Passed as the generic type argument when editors are created, so the Get and Set
            /// overrides know whether to convert boolean, date or formula values.
            /// </summary>
            ATTRIBUTE_STRING,
            ATTRIBUTE_BOOL,
            ATTRIBUTE_INT,
            ATTRIBUTE_FLOAT,
            ATTRIBUTE_VALUETRANSLATIONS,
            ATTRIBUTE_FLOAT_MM2INCH2MM,
            ATTRIBUTE_DATETIME,
            ATTRIBUTE_VAR_FLOAT_MM2INCH2MM,
            ATTRIBUTE_VAR_INT,
            ATTRIBUTE_VAR_FLOAT
        }

        #endregion
    }
}
