/*
 * Acts as the view model for one row of a grid of connection-type attributes, and edits a single
 * IConnTypeAttr record. The constructor gets a data-list service and builds fixed editors for sort
 * direction and sort priority. Choosing an attribute through SelectedAttribute writes its key into
 * the record and calls ChangeValue. ChangeValue reads the element's Index as the attribute's data
 * type and builds a matching value editor in ValueSnapin. The editors read and write the record
 * through the Get/Set overrides, which are keyed by FIELD_ID. Change state combines DataChanged,
 * the editors' own flags and SelectedAttributeChanged, and only the last one sets the background
 * colour.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Connections;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.ViewModel;
using System.Windows.Media;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements
{
    /// <summary>
    /// Definiert ein ViewModel für Merkmale eines Verbindungstyps
    /// </summary>
    public class MerkmaleTypRowItemViewModel : BasePropertyGridViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewRemoveRowViewModel
    {
        /// <summary>
        /// Each Create* call in this class passes one of these values as the field id. Every
        /// Get/Set override gets it back with `type as FIELD_ID?` and throws NotSupportedException
        /// when T is not this enum.
        /// </summary>
        enum FIELD_ID
        {
            ATTRIBUTE_STRING = 0,
            ATTRIBUTE_BOOL,
            ATTRIBUTE_INT,
            ATTRIBUTE_FLOAT,
            ATTRIBUTE_VALUETRANSLATIONS,
            ATTRIBUTE_FLOAT_MM2INCH2MM,
            ATTRIBUTE_DATETIME,
            ATTRIBUTE_VAR_FLOAT_MM2INCH2MM,
            ATTRIBUTE_VAR_INT,
            ATTRIBUTE_VAR_FLOAT,
            SORT_DIRECTION,
            SORT_PRIO
        }
        //###########################Poperties#####################################

        IimosDataList _dataList;
        /// <summary>
        /// The one record this row edits. Every value editor, both sort controls, Insert and SaveAs
        /// all work on this same instance, so a write from any editor lands here.
        /// </summary>
        IConnTypeAttr _connTypAttr;

        /// <summary>
        /// The attribute choices passed to the constructor. They also become Hinzufugen, the list
        /// that FindElement searches.
        /// </summary>
        ObservableCollection<DataListElement> _collection;
        /// <summary>
        /// Flag für das Starten / Beenden des Ladevorgangs (verhindert die Änderung des Attributnamens beim Laden bei gesetzter Änderung durch
        /// ein anderes ViewModel)
        /// </summary>
        bool _loading = false;
        /// <summary>
        /// Set this to true before calling SelectItem during loading. While it is true, a selection
        /// made through SelectedAttribute does not set SelectedAttributeChanged, so an initial
        /// selection does not colour the row as edited.
        /// </summary>
        public bool Loading
        {
            get { return _loading; }
            set { _loading = value; }
        }

        /// <summary>
        /// Das Bool-Flag definiert, ob das Item geändert wurde(t) oder nicht(f)
        /// </summary>
        bool _selectedAttributeChanged = false;

        /// <summary>
        /// Hinzufügen
        /// </summary>
        ObservableCollection<DataListElement> _hinzufugen;
        /// <summary>
        /// value
        /// </summary>
        BasePropertyViewModel _value;

        /// <summary>
        /// Built once in the constructor and kept for the row's lifetime. ValueSnapin, by contrast,
        /// is rebuilt on every attribute change. It reads and writes through the SORT_DIRECTION
        /// branches of GetComboBoxValue and SetComboBoxValue.
        /// </summary>
        GridComboBoxPropertyViewModel _sortDirectionControl;
        /// <summary>
        /// Control für die Priorität
        /// </summary>
        GridNumTextBoxPropertyViewModel _sortPrioControl;


        /// <summary>
        /// Ausgewähltes Merkmal
        /// </summary>
        DataListElement _selectedAttribute;

        /// <summary>
        /// Menu items built on the first GetMenuItems call and reused afterwards.
        /// </summary>
        IEnumerable<object> _contextMenu;
        /// <summary>
        /// Both commands are created lazily on first access to their properties.
        /// </summary>
        RelayCommand _addNewRowCommand;
        RelayCommand _removeRowCommand;

        /// <summary>
        /// Eventhandler bei Veränderungen (neue Zeile / leere Zeile)
        /// </summary>
        public event EventHandler OnAddNewRow;
        /// <summary>
        /// OnRemoveRow is raised by RemoveRowCommand. OnSelectedAttribute is raised after a
        /// selection change, and its MerkmaleEventArgs describe the attribute that was selected
        /// before.
        /// </summary>
        public event EventHandler OnRemoveRow;
        public event EventHandler OnSelectedAttribute;

        /// <summary>
        /// Hintergrundfarbe, falls das Item nicht geändert wurde 
        /// </summary>
        private Brush _backgroundColorTransparent = new SolidColorBrush(Colors.Transparent);
        /// <summary>
        /// Hintergrundfarbe, falls das Item geändert wurde
        /// </summary>
        private Brush _backgroundColorChanged = new SolidColorBrush(Colors.LightYellow);

        /// <summary>
        /// Konstruktor des MerkmaleTypRowItemViewModel
        /// </summary>
        /// <param name="collection">Collection mit Merkumalen</param>
        /// <param name="connTypAttr">Merkumal (ConnTypeAttr)</param>
        public MerkmaleTypRowItemViewModel(ObservableCollection<DataListElement> collection, IConnTypeAttr connTypAttr)
        {
            // The resolved list is used right below for the sort-direction choices, and again by
            // ChangeValue for BOOL attributes.
            IimosDataList dataList;
            ServiceLocator.TryResolve(out dataList);
            _dataList = dataList;

            _connTypAttr = connTypAttr;
            _collection = collection;
            // Going through the property setter also raises PropertyChanged for Hinzufugen.
            Hinzufugen = _collection;

            // The sort controls do not depend on which attribute is selected, so they are built
            // here and never replaced.
            _sortDirectionControl = CreateGridComboBox(FIELD_ID.SORT_DIRECTION, _connTypAttr, 
                _dataList.GetList(IMOSDATALIST_TYPE.CONNTYPEATTR_SORTDIRECTION));
            _sortPrioControl = CreateGridNumTextBox(FIELD_ID.SORT_PRIO, _connTypAttr,
                NumBasePropertyViewModel.CONV_TYPE.INT);
        }

        /// <summary>
        /// Merkmal auswählen
        /// </summary>
        public void SelectItem()
        {
            // Looks up the record's stored Attribute key in Hinzufugen. If no element matches,
            // FindElement returns null and the setter ignores it, so the selection and ValueSnapin
            // stay as they were. A match leads the setter to write the same key back and build the
            // value editor.
            SelectedAttribute = FindElement(_connTypAttr.Attribute);
        }
        

        /// <summary>
        /// Wird nicht unterstützt.
        /// </summary>
        public override void FillPropertyGrid(String name)
        {
            // This row is filled through its constructor and SelectItem, not by name; both base
            // entry points refuse to run.
            throw new NotSupportedException();
        }
        
        public override ImosDataBase GetMainDataBaseItem()
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Gibt an, ob das Element bearbeitet wurde oder nicht
        /// </summary>
        public bool SelectedAttributeChanged
        {
            get { return this._selectedAttributeChanged; }
            set
            {
                this._selectedAttributeChanged = value;
                // BackgroundColor is computed from this flag, so raising its notification makes
                // the grid repaint the row.
                OnPropertyChanged(() => BackgroundColor);
            }
        }

        /// <summary>
        /// Hintergrundfarbe
        /// </summary>
        public override Brush BackgroundColor
        {
            get
            {
                // Only SelectedAttributeChanged decides the colour: light yellow when it is true,
                // transparent otherwise.
                return SelectedAttributeChanged ? _backgroundColorChanged : _backgroundColorTransparent;
            }
        }

        /// <summary>
        /// Property ComboBoxList (Änderung)
        /// </summary>
        public ObservableCollection<DataListElement> Hinzufugen
        {
            get { return _hinzufugen; }

            set
            {
                _hinzufugen = value;
                OnPropertyChanged(() => Hinzufugen);
            }
        }
          

        /// <summary>
        /// Findet den Datensatz der Collection Hinzufugen anhand des Schlüssels
        /// </summary>
        /// <param name="attribute"></param>
        /// <returns></returns>
        private DataListElement FindElement(string attribute)
        {
            // Linear scan that returns the first element whose Key equals the argument under
            // ordinary string equality. It returns null when nothing matches or the list is empty.
            DataListElement element = null;
            foreach (DataListElement item in this.Hinzufugen)
            {
                if (item.Key == attribute)
                {
                    element = item;
                    break;
                }
            }
            return element;
        }  

        /// <summary>
        /// Snapin Value PropertyViewModel
        /// </summary>
        public BasePropertyViewModel ValueSnapin
        {
            // Holds the editor for the current attribute's data type. ChangeValue replaces it, and
            // the setter notifies bindings so the grid cell swaps to the new editor.
            get { return _value; }
            set { _value = value; OnPropertyChanged(() => ValueSnapin); }
        }

        /// <summary>
        /// Control für die Richtung (Suchfeld)
        /// </summary>
        public GridComboBoxPropertyViewModel SortDirectionControl
        {
            get { return _sortDirectionControl; }
            private set { _sortDirectionControl = value; }
        }
        /// <summary>
        /// Control für die Priorität (Suchfeld)
        /// </summary>
        public GridNumTextBoxPropertyViewModel SortPrioControl
        {
            get { return _sortPrioControl; }
            private set { _sortPrioControl = value; }
        }

        /// <summary>
        /// Ausgewähltes Merkmal - Property
        /// </summary>
        public DataListElement SelectedAttribute
        {
            get { return _selectedAttribute; }
            set
            {
                // The args capture the previous selection before it is overwritten. When nothing
                // was selected yet, they keep their default values.
                MerkmaleEventArgs args = new MerkmaleEventArgs();
                if (_selectedAttribute != null)
                {
                    args.AttributeName = _selectedAttribute.Name;
                    args.AttributeKey = _selectedAttribute.Key;
                    args.AttributeIndex = _selectedAttribute.Index;
                }
                // A null value, or the very same element instance, is ignored: no flag is set, no
                // event is raised and no editor is rebuilt.
                if (value != null && _selectedAttribute != value)
                {
                    _selectedAttribute = value;
                    if (!this._loading)
                    {
                        this.SelectedAttributeChanged = true;
                    }
                    // Only the attribute key changes here. Connvalue is left untouched, so the new
                    // editor starts out showing whatever value the record already held.
                    _connTypAttr.Attribute = _selectedAttribute.Key;
                    // The element's Index is read as the data type. For example, an element whose
                    // Index equals CONNATTR_DATATYPE_ENUM.BOOL gets a yes/no combo box.
                    ChangeValue(_selectedAttribute.Index);
                    // Listeners receive the old attribute, and they are called before
                    // PropertyChanged for SelectedAttribute is raised.
                    if (OnSelectedAttribute != null)
                    {
                        OnSelectedAttribute(this, args);
                    }
                    OnPropertyChanged(() => SelectedAttribute);
                }
            }
        }

        /// <summary>
        /// Konvertiert die im Parameter list angegebene Collection aus Records vom Typ IConnAttrValueTrans in eine
        /// ObservableCollection mit DataListElement-Records
        /// </summary>
        /// <param name="list">Collection mit den zu konvertierenden Records vom Typ IConnAttrValueTrans</param>
        /// <returns>Ergebnis der Konvertierung einer ObservableCollection mit DataListElement-Records</returns>
        private ObservableCollection<DataListElement> convertList(IEnumerable<IConnAttrValueTrans> list)
        {
            // Produces one element per record, in the same order. Key is the raw Connvalue. Name
            // is an empty string when Msgnum is 0, and otherwise the text from Translate for that
            // message number and attribute. Index keeps its default value.
            ObservableCollection<DataListElement> erg = new ObservableCollection<DataListElement>();
            foreach (IConnAttrValueTrans item in list)
            {
                DataListElement element = new DataListElement()
                {
                    Key = item.Connvalue,
                    Name = (item.Msgnum == 0 ? String.Empty : Translate(item.Msgnum, item.Attribute))
                };
                erg.Add(element);
            }
            return erg;
        }

        /// <summary>
        /// Builds the value editor for data type p. A value that matches no case leaves ValueSnapin
        /// holding the previous editor.
        /// </summary>
        private void ChangeValue(int p)
        {
            // The cast does not check the number, so an Index outside the enum simply matches no
            // case below.
            ConnAttr.CONNATTR_DATATYPE_ENUM e = (ConnAttr.CONNATTR_DATATYPE_ENUM) p;
            switch (e)
            {
                case ConnAttr.CONNATTR_DATATYPE_ENUM.STRING:
                    {
                        // Plain text editor. Its maximum length comes from the Connvalue column
                        // size through the default branch of GetStringLength.
                        ValueSnapin = CreateGridTextBox<FIELD_ID>(FIELD_ID.ATTRIBUTE_STRING, _connTypAttr);
                    }
                    break;
                case ConnAttr.CONNATTR_DATATYPE_ENUM.BOOL:
                    {
                        // Uses the shared BOOL data list. GetComboBoxValue finds the selected
                        // entry by turning Connvalue into an index number.
                        ObservableCollection<DataListElement> list = this._dataList.GetList(IMOSDATALIST_TYPE.BOOL);
                        ValueSnapin = CreateGridComboBox(FIELD_ID.ATTRIBUTE_BOOL, _connTypAttr, list);
                    }
                    break;
                case ConnAttr.CONNATTR_DATATYPE_ENUM.INT:
                    {
                        // Set up to accept whole numbers only and to allow an empty value, using
                        // the separator characters from MerkmaleHelper. These settings are applied
                        // after ValueSnapin has already been published.
                        ValueSnapin = CreateGridNumTextBox(FIELD_ID.ATTRIBUTE_INT, _connTypAttr, 
                            NumBasePropertyViewModel.CONV_TYPE.INT);
                        if (null != ValueSnapin)
                        {
                            (ValueSnapin as GridNumTextBoxPropertyViewModel).IsInteger = true;
                            (ValueSnapin as GridNumTextBoxPropertyViewModel).IsEmptyValueValid = true;
                            (ValueSnapin as GridNumTextBoxPropertyViewModel).SetSeparatorItems(MerkmaleHelper.ConnAttrMerkmaleValueSeparators);
                        }
                    }
                    break;

                case ConnAttr.CONNATTR_DATATYPE_ENUM.FLOAT:
                    {
                        // The same configuration as INT, except that IsInteger is not set.
                        ValueSnapin = CreateGridNumTextBox(FIELD_ID.ATTRIBUTE_FLOAT, _connTypAttr, NumBasePropertyViewModel.CONV_TYPE.INT);
                        if (null != ValueSnapin)
                        {
                            (ValueSnapin as GridNumTextBoxPropertyViewModel).IsEmptyValueValid = true;
                            (ValueSnapin as GridNumTextBoxPropertyViewModel).SetSeparatorItems(MerkmaleHelper.ConnAttrMerkmaleValueSeparators);
                        }
                    }
                    break;

                case ConnAttr.CONNATTR_DATATYPE_ENUM.VALUETRANSLATIONS:
                    // Loads the value-translation records for the selected attribute key through
                    // _sqlConnect. convertList keeps the raw value as Key and the translated text
                    // as Name, so the combo box shows text while SetComboBoxValue stores the raw
                    // value.
                    ConnAttrValueTransCollection columnValuesList = new ConnAttrValueTransCollection(_sqlConnect);
                    ObservableCollection<DataListElement> collection = convertList(columnValuesList.GetimosDataCollection(_selectedAttribute.Key));
                    ValueSnapin = CreateGridComboBox(FIELD_ID.ATTRIBUTE_VALUETRANSLATIONS, _connTypAttr, collection);
                    break;

                case ConnAttr.CONNATTR_DATATYPE_ENUM.FLOAT_MM2INCH2MM:
                    {
                        // Length editor that uses the mm/inch conversion type. It is otherwise set
                        // up like FLOAT.
                        ValueSnapin = CreateGridNumTextBox(FIELD_ID.ATTRIBUTE_FLOAT_MM2INCH2MM, _connTypAttr, NumBasePropertyViewModel.CONV_TYPE.LENGTH_MM2INCH2MM);
                        if (null != ValueSnapin)
                        {
                            (ValueSnapin as GridNumTextBoxPropertyViewModel).IsEmptyValueValid = true;
                            (ValueSnapin as GridNumTextBoxPropertyViewModel).SetSeparatorItems(MerkmaleHelper.ConnAttrMerkmaleValueSeparators);
                        }
                    }
                    break;

                case ConnAttr.CONNATTR_DATATYPE_ENUM.DATETIME:
                    // Picker for both date and time. GetDateTimeValue parses the stored text, and
                    // SetDateTimeValue formats it back.
                    ValueSnapin = CreateGridDateTimePicker(
                        FIELD_ID.ATTRIBUTE_DATETIME, _connTypAttr,
                        DateTimePickerPropertyViewModel.InputModeFlags.Date | DateTimePickerPropertyViewModel.InputModeFlags.Time
                        );
                    break;

                case ConnAttr.CONNATTR_DATATYPE_ENUM.VAR_FLOAT_MM2INCH2MM:
                    {
                        // The VAR types use the typed local vm, so the editor is fully configured
                        // before the ValueSnapin assignment notifies bindings.
                        GridNumVarTextBoxPropertyViewModel vm = CreateGridNumVarTextBox(FIELD_ID.ATTRIBUTE_VAR_FLOAT_MM2INCH2MM, _connTypAttr, NumBasePropertyViewModel.CONV_TYPE.LENGTH_MM2INCH2MM);
                        if (null != vm)
                        {
                            vm.IsEmptyValueValid = true;
                            vm.SetSeparatorItems(MerkmaleHelper.ConnAttrMerkmaleValueSeparators);
                        }
                        ValueSnapin = vm;
                    }
                    break;

                case ConnAttr.CONNATTR_DATATYPE_ENUM.VAR_INT:
                    {
                        // Same setup as the case above, but with integer conversion.
                        GridNumVarTextBoxPropertyViewModel vm = CreateGridNumVarTextBox(FIELD_ID.ATTRIBUTE_VAR_INT, _connTypAttr, NumBasePropertyViewModel.CONV_TYPE.INT);
                        if (null != vm)
                        {
                            vm.IsEmptyValueValid = true;
                            vm.SetSeparatorItems(MerkmaleHelper.ConnAttrMerkmaleValueSeparators);
                        }
                        ValueSnapin = vm;
                    }
                    break;
                case ConnAttr.CONNATTR_DATATYPE_ENUM.VAR_FLOAT:
                    {
                        // Same setup as the VAR cases above. Its conversion type is INT.
                        GridNumVarTextBoxPropertyViewModel vm = CreateGridNumVarTextBox(FIELD_ID.ATTRIBUTE_VAR_FLOAT, _connTypAttr, NumBasePropertyViewModel.CONV_TYPE.INT);
                        if (null != vm)
                        {
                            vm.IsEmptyValueValid = true;
                            vm.SetSeparatorItems(MerkmaleHelper.ConnAttrMerkmaleValueSeparators);
                        }
                        ValueSnapin = vm;
                    }
                    break;
            }
            
        }

        /// <summary>
        /// Gibt die Werte einer ComboBox zurück
        /// </summary>
        /// <typeparam name="T">Type</typeparam>
        /// <param name="fields">Fields</param>
        /// <param name="type">type</param>
        /// <returns>Value</returns>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            // A T that is not FIELD_ID, or a record that does not implement IConnTypeAttr, throws
            // NotSupportedException. The other overrides apply the same check.
            FIELD_ID? key = type as FIELD_ID?;
            if (!key.HasValue || !(fields is IConnTypeAttr)) throw new NotSupportedException();
            // Field ids that are not listed below return an empty string.
            object value = string.Empty;
            IConnTypeAttr connTypeAttr = fields as IConnTypeAttr;
            switch (key.Value)
            {
                case FIELD_ID.SORT_DIRECTION:
                    value = connTypeAttr.SortDirection;
                    break;
                case FIELD_ID.ATTRIBUTE_VALUETRANSLATIONS:
                    value = connTypeAttr.Connvalue;
                    break;
                case FIELD_ID.ATTRIBUTE_BOOL:
                    {
                        // The conversion turns the stored text into the combo box index. A null
                        // result means the text did not convert.
                        int? val = MerkmaleRowItemViewModel.ConvertBoolAttributeValue(connTypeAttr.Connvalue); 
                        value = (val.HasValue ? val.Value : 0);     // Default ist 0 ("Nein")
                    }
                    break;
            }
            return value;
        }
        /// <summary>
        /// Gibt die Werte einer String-TextBox zurück
        /// </summary>
        /// <typeparam name="T">Type</typeparam>
        /// <param name="fields">Fields</param>
        /// <param name="type">type</param>
        /// <returns>Value</returns>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            FIELD_ID? key = type as FIELD_ID?;
            if (!key.HasValue || !(fields is IConnTypeAttr)) throw new NotSupportedException();
            string value = string.Empty;
            IConnTypeAttr connTypeAttr = fields as IConnTypeAttr;
            switch (key.Value)
            {
                // Every attribute-value field returns the raw Connvalue text unchanged. Only
                // SORT_PRIO is converted, from the numeric SortPrio through DataFieldConverter.
                case FIELD_ID.ATTRIBUTE_INT:
                    value = connTypeAttr.Connvalue;
                    break;
                case FIELD_ID.ATTRIBUTE_FLOAT:
                    value = connTypeAttr.Connvalue;
                    break;
                case FIELD_ID.ATTRIBUTE_VAR_FLOAT:
                    value = connTypeAttr.Connvalue;
                    break;
                case FIELD_ID.ATTRIBUTE_VAR_INT:
                    value = connTypeAttr.Connvalue;
                    break;
                case FIELD_ID.ATTRIBUTE_VAR_FLOAT_MM2INCH2MM:
                    value = connTypeAttr.Connvalue;
                    break;
                case FIELD_ID.ATTRIBUTE_FLOAT_MM2INCH2MM:
                    value = connTypeAttr.Connvalue;
                    break;
                case FIELD_ID.ATTRIBUTE_STRING:
                    value = connTypeAttr.Connvalue;
                    break;                    
                case FIELD_ID.SORT_PRIO:
                    value = DataFieldConverter.ConvertToString(connTypeAttr.SortPrio);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Gibt die maximale Stringlänge der von fields zurück, welches durch type festgelegt wird.
        /// <para>Wird durch type kein Feld angegeben was unterstützt werden kann, wird eine Exception geworfen.</para>
        /// </summary>
        /// <typeparam name="T">Type</typeparam>
        /// <param name="fields">Fields</param>
        /// <param name="type">type</param>
        /// <returns>Maximale Stringlänge</returns>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            // The -1 is always overwritten, because the default branch covers every id other than
            // SORT_DIRECTION, including SORT_PRIO.
            int length = -1;
            FIELD_ID? key = type as FIELD_ID?;
            if (!key.HasValue || !(fields is IConnTypeAttr)) throw new NotSupportedException();
            IConnTypeAttr connTypeAttr = fields as IConnTypeAttr;

            switch (key.Value)
            {
                case FIELD_ID.SORT_DIRECTION:
                    // Sort direction is limited by its own column. Every other field is limited by
                    // the Connvalue column size.
                    length = (int)connTypeAttr.GetFieldInfo("SORTDIRECTION").ColumnSize;
                    break;
                default:
                    length = (int)connTypeAttr.GetFieldInfo("Connvalue").ColumnSize;
                    break;
            }
            return length;
        }

        /// <summary>
        /// Returns the same connection-type attribute image for every field id. The type check here
        /// is against the concrete ConnTypeAttr class.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? key = type as FIELD_ID?;
            if (!key.HasValue || !(fields is ConnTypeAttr)) throw new NotSupportedException();
            return ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNTYPE_ATTRIBUTES);
        }

        /// <summary>
        /// An empty or whitespace Connvalue gives null without logging. Text that fails to parse
        /// logs a warning and returns whatever the conversion left in date. Field ids other than
        /// ATTRIBUTE_DATETIME also give null.
        /// </summary>
        protected override DateTime? GetDateTimeValue<T>(IimosData fields, T type)
        {
            DateTime? date = null;
            FIELD_ID? key = type as FIELD_ID?;
            if (key.HasValue && fields is IConnTypeAttr)
            {
                IConnTypeAttr connTypeAttr = fields as IConnTypeAttr;
                switch (key.Value)
                {
                    case FIELD_ID.ATTRIBUTE_DATETIME:
                        if(!String.IsNullOrWhiteSpace(connTypeAttr.Connvalue))
                            if (!MerkmaleRowItemViewModel.ConvertDateTimeAttributeValue(connTypeAttr.Connvalue, out date))
                                imosLogging.Log(CoderE.Error, SeverityE.Warning,
                                    String.Format("MerkmaleTypRowItemViewModel.GetDateTimeValue<T>(IimosData, T): Can't parse string \"{0}\" for DateTime.", connTypeAttr.Connvalue));
                        break;
                }
            }
            else throw new NotSupportedException();
            return date;
        }

        /// <summary>
        /// Setzt eine im Parameter newValue angegebene ComboBox-Wert in der angegebenen Collection fields
        /// </summary>
        /// <typeparam name="T">Feld, welches der Änderung unterliegt</typeparam>
        /// <param name="fields">Collection, welche den zu setzenden Wert enthält</param>
        /// <param name="type">Enumeration, welches die Änderung bestimmt</param>
        /// <param name="newValue">Neuer Wert, der gesetzt wird</param>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            // Each handled field writes the record, sets DataChanged and raises BackgroundColor.
            // Field ids that are not listed are ignored silently.
            FIELD_ID? key = type as FIELD_ID?;
            if (!key.HasValue || !(fields is IConnTypeAttr)) throw new NotSupportedException();
            IConnTypeAttr connTypeAttr = fields as IConnTypeAttr;
            switch (key.Value)
            {
                case FIELD_ID.ATTRIBUTE_VALUETRANSLATIONS:
                    // Stores the raw value held in Key, not the translated Name shown to the user.
                    connTypeAttr.Connvalue = newValue.Key;
                    DataChanged = true;
                    OnPropertyChanged(() => BackgroundColor);
                    break;

                case FIELD_ID.ATTRIBUTE_BOOL:
                    // Turns the chosen element's Index back into the stored text, which is the
                    // reverse of the read in GetComboBoxValue.
                    connTypeAttr.Connvalue = MerkmaleRowItemViewModel.ConvertBoolAttributeValue(newValue.Index);
                    DataChanged = true;
                    OnPropertyChanged(() => BackgroundColor);
                    break;

                case FIELD_ID.SORT_DIRECTION:
                    // The Key of the chosen sort-direction entry becomes the stored value.
                    connTypeAttr.SortDirection = newValue.Key;
                    DataChanged = true;
                    OnPropertyChanged(() => BackgroundColor);
                    break;

            }
        }
        /// <summary>
        /// Setzt eine im Parameter newValue angegebene TextBox-Wert in der angegebenen Collection fields
        /// </summary>
        /// <typeparam name="T">Feld, welches der Änderung unterliegt</typeparam>
        /// <param name="fields">Collection, welche den zu setzenden Wert enthält</param>
        /// <param name="type">Enumeration, welches die Änderung bestimmt</param>
        /// <param name="newValue">Neuer Wert, der gesetzt wird</param>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            // All attribute-value fields store the text exactly as entered. Checking numbers or
            // separators is left to the editor configured in ChangeValue.
            FIELD_ID? key = type as FIELD_ID?;
            if (!key.HasValue || !(fields is IConnTypeAttr)) throw new NotSupportedException();
            IConnTypeAttr connTypeAttr = fields as IConnTypeAttr;
            switch (key.Value)
            {
                case FIELD_ID.ATTRIBUTE_INT:
                    connTypeAttr.Connvalue = newValue;
                    DataChanged = true;
                    OnPropertyChanged(() => BackgroundColor);
                    break;
                case FIELD_ID.ATTRIBUTE_FLOAT:
                    connTypeAttr.Connvalue = newValue;
                    DataChanged = true;
                    OnPropertyChanged(() => BackgroundColor);
                    break;
                case FIELD_ID.ATTRIBUTE_VAR_FLOAT:
                    connTypeAttr.Connvalue = newValue;
                    DataChanged = true;
                    OnPropertyChanged(() => BackgroundColor);
                    break;
                case FIELD_ID.ATTRIBUTE_VAR_INT:
                    connTypeAttr.Connvalue = newValue;
                    DataChanged = true;
                    OnPropertyChanged(() => BackgroundColor);
                    break;
                case FIELD_ID.ATTRIBUTE_VAR_FLOAT_MM2INCH2MM:
                    connTypeAttr.Connvalue = newValue;
                    DataChanged = true;
                    OnPropertyChanged(() => BackgroundColor);
                    break;
                case FIELD_ID.ATTRIBUTE_FLOAT_MM2INCH2MM:
                    connTypeAttr.Connvalue = newValue;
                    DataChanged = true;
                    OnPropertyChanged(() => BackgroundColor);
                    break;
                case FIELD_ID.ATTRIBUTE_STRING:
                    connTypeAttr.Connvalue = newValue;
                    DataChanged = true;
                    OnPropertyChanged(() => BackgroundColor);
                    break;
                case FIELD_ID.SORT_PRIO:
                    // DataFieldConverter parses the text and hands the number to the callback,
                    // which stores it in SortPrio.
                    DataFieldConverter.ConvertFloatFromString(newValue, f => connTypeAttr.SortPrio = f);
                    DataChanged = true;
                    OnPropertyChanged(() => BackgroundColor);
                    break;
            }
        }

        /// <summary>
        /// Formats the nullable date through MerkmaleRowItemViewModel and stores the result in
        /// Connvalue. Field ids other than ATTRIBUTE_DATETIME are ignored, and the wrong T or
        /// record type throws.
        /// </summary>
        protected override void SetDateTimeValue<T>(IimosData fields, T type, DateTime? newValue)
        {
            FIELD_ID? key = type as FIELD_ID?;
            if (key.HasValue && fields is IConnTypeAttr)
            {
                IConnTypeAttr connTypeAttr = fields as IConnTypeAttr;
                switch (key.Value)
                {
                    case FIELD_ID.ATTRIBUTE_DATETIME:
                        connTypeAttr.Connvalue = MerkmaleRowItemViewModel.ConvertDateTimeAttributeValue(newValue);
                        break;
                }
            }
            else throw new NotSupportedException();
        }

        /// <summary>
        /// Eintrag in die Datenbank.
        /// </summary>
        public void Insert()
        {
            // Does nothing when no record is present. Otherwise it persists the record and then
            // clears every change flag, so the row goes back to a transparent background.
            if(_connTypAttr != null)
            {
                _connTypAttr.Insert();
                SetChange(false);
                OnPropertyChanged(() => BackgroundColor);
            }
        }
        /// <summary>
        /// Einfügen des selben Typs unter neuem Namen
        /// </summary>
        /// <param name="newName"></param>
        public void SaveAs(string newName)
        {
            if (_connTypAttr != null)
            {
                // The name is changed on the shared record itself before inserting, so this row
                // keeps showing the new name afterwards.
                _connTypAttr.Name = newName;
                _connTypAttr.Insert();
                SetChange(false);
                OnPropertyChanged(() => BackgroundColor);
            }
        }

        /// <summary>
        /// Setzt den Wert, ob sich was geändert hat oder nicht
        /// </summary>
        /// <param name="changed">Wert auf den gesetzt wird</param>
        public override void SetChange(bool changed)
        {
            // Pushes the state to ValueSnapin and both sort controls through IsChangedForAll.
            // SelectedAttributeChanged is only ever cleared here, never set, so SetChange(true)
            // leaves the colour unchanged.
            DataChanged = changed;
            IsChangedForAll(changed, ValueSnapin, _sortDirectionControl, _sortPrioControl);
            if (!changed) this.SelectedAttributeChanged = changed;
        }

        protected override bool GetDataChanged()
        {
            // The non-short-circuit `|` evaluates all three sources. The row counts as changed if
            // the base flag, any of the three editors, or the attribute selection reports a
            // change.
            return base.GetDataChanged() | IsAnyItemChanged(ValueSnapin, _sortDirectionControl, _sortPrioControl)
                | SelectedAttributeChanged;
        }


        /// <summary>
        /// Eigene ContextMenüs
        /// </summary>
        public IEnumerable<object> GetMenuItems(object sender)
        {
            // Built once: the add-row items followed by the remove-row items. Later calls return
            // this cached sequence whatever the sender is. Concat is deferred, so each read
            // enumerates both handlers' item sequences again.
            return (_contextMenu ??
                (_contextMenu = new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender).Concat(
                    new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender)
                    )));
        }

        /// <summary>
        /// Gibt die neue Zeile anhand eines RelayCommand zurück
        /// </summary>
        public RelayCommand AddNewRowCommand
        {
            get
            {
                return (_addNewRowCommand ?? (
                    _addNewRowCommand = new RelayCommand(AddNewRowCommandMethod)));
            }
        }
        /// <summary>
        /// The command parameter is ignored. Creating the new row is left to the subscribers of
        /// OnAddNewRow.
        /// </summary>
        void AddNewRowCommandMethod(object param)
        {
            if (OnAddNewRow != null)
            {
                OnAddNewRow(this, EventArgs.Empty);
            }
        }

        // RelayCommand für gewählte Zeile
        public RelayCommand RemoveRowCommand
        {
            get
            {
                return (_removeRowCommand ?? (
                    _removeRowCommand = new RelayCommand(RemoveRowCommandMethod)));
            }
        }
        // Commandmethode für gewählte Zeile
        void RemoveRowCommandMethod(object param)
        {
            // Only notifies subscribers of OnRemoveRow. Nothing is removed by this view model
            // itself.
            if (OnRemoveRow != null)
            {
                OnRemoveRow(this, EventArgs.Empty);
            }
        }

    }
}
