/*
 * Binds one labelling record to nine grid controls, one per FIELD_ID. CreateControls builds them
 * once in the constructor; text and numeric controls go through the string overrides and combo
 * boxes through the combo overrides. Every override first runs CheckFields to pin down the key and
 * the record type. Each accepted write sets DataChanged, which Insert clears after writing the
 * row. The row commands and the cached context menu only raise events carrying this row, and
 * whoever handles them does the actual adding, duplicating and removing.
 */
using System;
using System.Collections.Generic;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Labelling;
using imos.MVVMHelper;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// One row of a labelling definition: what is labelled (object type, function, condition),
    /// where (position and reference point with offsets) and with which DWG block; with add,
    /// duplicate, copy, paste and remove row support.
    /// </summary>
    public class LabellingItemPropertyGridViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel,
        IGridViewDuplicateRowViewModel, IGridViewCopyPasteRowViewModel, IGridViewRemoveRowViewModel
    {
        #region Field Types
        public enum FIELD_ID
        {
            DESCRIPTION,
            OBJECTTYPE,
            FUNCTION,
            CONDITION,
            POSITION,
            REFPOINT,
            OFFSETX,
            OFFSETY,
            DWG_BLOCK
        }
        #endregion

        #region protected/private Attributes
        /// <summary>
        /// The record all controls edit; Insert and SetLabellingNr skip their work while it is
        /// null.
        /// </summary>
        private ILabelling _labelling;
        /// <summary>
        /// Source of the combo-box entries; it is null when the service locator can't resolve one,
        /// and then every list is empty.
        /// </summary>
        private IimosDataList _dataList;
        /// <summary>
        /// Built on the first GetMenuItems call and reused afterwards.
        /// </summary>
        private IEnumerable<object> _contextMenu;
        private RelayCommand _addNewRowCommand;
        private RelayCommand _duplicateRowCommand;
        private RelayCommand _removeRowCommand;
        #endregion

        #region Events
        public event EventHandler OnAddNewRow;
        public event EventHandler OnDuplicateRow;
        public event EventHandler OnRemoveRow;
        /// <summary>
        /// Raised by the favourite button of the condition; the sender is the field.
        /// </summary>
        public event EventHandler OnFavoritClick;
        #endregion

        #region Controls
        public GridTextBoxPropertyViewModel DescriptionControl { get; private set; }
        public GridComboBoxPropertyViewModel ObjectTypeControl { get; private set; }
        public GridComboBoxPropertyViewModel FunctionControl { get; private set; }
        public GridFavoriteEditableComboBoxPropertyViewModel ConditionControl { get; private set; }
        public GridComboBoxPropertyViewModel PositionControl { get; private set; }
        public GridComboBoxPropertyViewModel RefPointControl { get; private set; }
        public GridNumTextBoxPropertyViewModel OffsetXControl { get; private set; }
        public GridNumTextBoxPropertyViewModel OffsetYControl { get; private set; }
        public GridTextBoxWithOpenFiledialogPropertyViewModel DwgBlockControl { get; private set; }
        #endregion

        public ILabelling Labelling
        {
            get { return _labelling; }
        }

        public LabellingItemPropertyGridViewModel(ILabelling labelling)
        {
            _labelling = labelling;
            // Resolved before CreateControls, because the combo boxes take their entries from it.
            ServiceLocator.TryResolve(out _dataList);
            CreateControls();
        }

        private void CreateControls()
        {
            DescriptionControl = CreateGridTextBox(FIELD_ID.DESCRIPTION, _labelling);
            ObjectTypeControl = CreateGridComboBox(FIELD_ID.OBJECTTYPE, _labelling, GetList(IMOSDATALIST_TYPE.LABELLING_OBJECTTYPE));
            FunctionControl = CreateGridComboBox(FIELD_ID.FUNCTION, _labelling, GetList(IMOSDATALIST_TYPE.LABELLING_FUNCTION));
            // Unlike the other fields, the condition is an editable favourite box fed by the
            // filter-condition favourites, so it alone gets a field id and a favourite button.
            ConditionControl = CreateGridFavoriteEditableComboBox(FIELD_ID.CONDITION, _labelling, FavoriteListType.FILTERCONDITION);
            ConditionControl.FieldId = FIELD_ID.CONDITION.ToString();
            ConditionControl.OnButtonClick += ConditionControl_OnButtonClick;
            // Position and reference point draw on the same list, so both offer identical entries.
            PositionControl = CreateGridComboBox(FIELD_ID.POSITION, _labelling, GetList(IMOSDATALIST_TYPE.LABELLING_POSITION_REFPOINT));
            RefPointControl = CreateGridComboBox(FIELD_ID.REFPOINT, _labelling, GetList(IMOSDATALIST_TYPE.LABELLING_POSITION_REFPOINT));
            // Both offsets use the DISTANCE conversion type of the numeric control.
            OffsetXControl = CreateGridNumTextBox(FIELD_ID.OFFSETX, _labelling, NumBasePropertyViewModel.CONV_TYPE.DISTANCE);
            OffsetYControl = CreateGridNumTextBox(FIELD_ID.OFFSETY, _labelling, NumBasePropertyViewModel.CONV_TYPE.DISTANCE);
            DwgBlockControl = CreateGridTextBoxWithOpenFiledialog(FIELD_ID.DWG_BLOCK, _labelling);
        }

        private IEnumerable<DataListElement> GetList(IMOSDATALIST_TYPE type)
        {
            // Returns an empty list instead of null, so without the service the combo boxes stay
            // empty but usable.
            return _dataList != null ? _dataList.GetList(type) : new List<DataListElement>();
        }

        private void ConditionControl_OnButtonClick(object sender, EventArgs e)
        {
            OnFavoritClick?.Invoke(sender, e);
        }

        #region Save
        /// <summary>
        /// The number that orders the row within its definition.
        /// </summary>
        public void SetLabellingNr(int nr)
        {
            // Without a record the number is dropped silently.
            if (_labelling != null)
            {
                _labelling.Nr = nr;
            }
        }

        public void Insert()
        {
            if (_labelling != null)
            {
                _labelling.Insert();
                // The change flag is cleared only after the record's Insert returns; if Insert
                // throws, the row stays marked as changed.
                DataChanged = false;
            }
        }

        /// <summary>
        /// Writes the row under another definition name.
        /// </summary>
        public void Insert(string newName)
        {
            if (_labelling != null)
            {
                // The new name goes into the record before the insert, so the row is written under
                // it and keeps it afterwards.
                _labelling.Name = newName;
                Insert();
            }
        }

        public override void SetChange(bool value)
        {
            DataChanged = value;
        }
        #endregion

        #region Values
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            ILabelling labelling = CheckFields(fields, type, out FIELD_ID fieldId);
            switch (fieldId)
            {
                case FIELD_ID.DESCRIPTION:
                    return labelling.Description;
                case FIELD_ID.CONDITION:
                    return labelling.Condition;
                case FIELD_ID.OFFSETX:
                    // Offsets are stored as numbers and shown as text through DataFieldConverter.
                    return DataFieldConverter.ConvertToString(labelling.OffsetX);
                case FIELD_ID.OFFSETY:
                    return DataFieldConverter.ConvertToString(labelling.OffsetY);
                case FIELD_ID.DWG_BLOCK:
                    return labelling.DwgBlock;
            }
            // Combo-only fields have no text form here and read as empty.
            return string.Empty;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            ILabelling labelling = CheckFields(fields, type, out FIELD_ID fieldId);
            switch (fieldId)
            {
                case FIELD_ID.DESCRIPTION:
                    labelling.Description = newValue;
                    break;
                case FIELD_ID.CONDITION:
                    labelling.Condition = newValue;
                    break;
                case FIELD_ID.OFFSETX:
                    // Parsing is left to DataFieldConverter, which hands the float to the
                    // callback; DataChanged is set below either way.
                    DataFieldConverter.ConvertFloatFromString(newValue, f => labelling.OffsetX = f);
                    break;
                case FIELD_ID.OFFSETY:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => labelling.OffsetY = f);
                    break;
                case FIELD_ID.DWG_BLOCK:
                    labelling.DwgBlock = newValue;
                    break;
                // Keys handled by the combo overrides return here without marking the row changed.
                default:
                    return;
            }
            DataChanged = true;
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            CheckFields(fields, type, out FIELD_ID fieldId);
            switch (fieldId)
            {
                case FIELD_ID.DESCRIPTION:
                    // Each text field is limited by its column width; the DWG block maps to column
                    // DWGBLOCK.
                    return fields.GetFieldInfo("DESCRIPTION").ColumnSize;
                case FIELD_ID.CONDITION:
                    return fields.GetFieldInfo("CONDITION").ColumnSize;
                case FIELD_ID.DWG_BLOCK:
                    return fields.GetFieldInfo("DWGBLOCK").ColumnSize;
            }
            // Combo and numeric fields report 0.
            return 0;
        }

        /// <summary>
        /// Object type and function are chosen by index, position and reference point by their
        /// "x,y" key.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            ILabelling labelling = CheckFields(fields, type, out FIELD_ID fieldId);
            switch (fieldId)
            {
                case FIELD_ID.OBJECTTYPE:
                    return labelling.ObjectType;
                case FIELD_ID.FUNCTION:
                    return labelling.Function;
                case FIELD_ID.CONDITION:
                    // The condition is served here too, as its stored name.
                    return labelling.Condition;
                case FIELD_ID.POSITION:
                    return labelling.Position;
                case FIELD_ID.REFPOINT:
                    return labelling.RefPoint;
            }
            // Description, offsets and DWG block have no combo value and give null.
            return null;
        }

        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            ILabelling labelling = CheckFields(fields, type, out FIELD_ID fieldId);
            // A cleared selection (null) changes nothing and leaves the change flag as it was.
            if (newValue == null)
            {
                return;
            }
            switch (fieldId)
            {
                case FIELD_ID.OBJECTTYPE:
                    // Example: picking the list element with Index 2 stores 2 as the object type,
                    // while position and reference point store the element's Key and the condition
                    // stores its Name.
                    labelling.ObjectType = newValue.Index;
                    break;
                case FIELD_ID.FUNCTION:
                    labelling.Function = newValue.Index;
                    break;
                case FIELD_ID.CONDITION:
                    labelling.Condition = newValue.Name;
                    break;
                case FIELD_ID.POSITION:
                    labelling.Position = newValue.Key;
                    break;
                case FIELD_ID.REFPOINT:
                    labelling.RefPoint = newValue.Key;
                    break;
                default:
                    return;
            }
            DataChanged = true;
        }

        private static ILabelling CheckFields<T>(IimosData fields, T type, out FIELD_ID fieldId)
        {
            // The as-cast gives null for any key type other than FIELD_ID; that, or a record that
            // isn't an ILabelling, throws NotSupportedException.
            FIELD_ID? id = type as FIELD_ID?;
            if (!id.HasValue || !(fields is ILabelling))
            {
                throw new NotSupportedException();
            }
            fieldId = id.Value;
            return (ILabelling)fields;
        }
        #endregion

        #region Copy/Paste
        public override object GetCopyPasteValue()
        {
            // All nine controls in FIELD_ID order; SetCopyPasteValue passes the same nine controls
            // in the same order.
            return CopyPasteFunctionality.GetCopyPasteDictionary(DescriptionControl, ObjectTypeControl, FunctionControl, ConditionControl,
                PositionControl, RefPointControl, OffsetXControl, OffsetYControl, DwgBlockControl);
        }

        public override void SetCopyPasteValue(object value)
        {
            var valueDict = value as Dictionary<string, object>;
            // A null or non-dictionary value is logged as a warning and nothing is pasted.
            if (imosLogging.CheckBool(valueDict != null, CoderE.ImosData, SeverityE.Warning, $"{nameof(LabellingItemPropertyGridViewModel)}.{nameof(SetCopyPasteValue)}(object): {nameof(value)} is <null> or no Dictionary<string, object>"))
            {
                CopyPasteFunctionality.SetCopyPasteValues(valueDict, DescriptionControl, ObjectTypeControl, FunctionControl, ConditionControl,
                    PositionControl, RefPointControl, OffsetXControl, OffsetYControl, DwgBlockControl);
            }
        }
        #endregion

        #region IContextMenuHandler
        public IEnumerable<object> GetMenuItems(object sender)
        {
            // Built once from the first sender; later calls return the cached list whatever sender
            // they pass.
            if (_contextMenu == null)
            {
                var menu = new List<object>();
                // Menu order is add, duplicate, copy/paste, remove, each part supplied by its own
                // handler for this row.
                menu.AddRange(new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender));
                menu.AddRange(new GridViewDuplicateRowContextMenuHandler(this).GetMenuItems(sender));
                menu.AddRange(new GridViewCopyPasteRowContextMenuHandler(this).GetMenuItems(sender));
                menu.AddRange(new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender));
                _contextMenu = menu;
            }
            return _contextMenu;
        }

        /// <summary>
        /// Created on first access and cached; the command parameter is ignored, and the event
        /// carries this row as sender so handlers know which row to act on.
        /// </summary>
        public RelayCommand AddNewRowCommand => _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(param => OnAddNewRow?.Invoke(this, EventArgs.Empty)));

        public RelayCommand DuplicateRowCommand => _duplicateRowCommand ?? (_duplicateRowCommand = new RelayCommand(param => OnDuplicateRow?.Invoke(this, EventArgs.Empty)));

        public RelayCommand RemoveRowCommand => _removeRowCommand ?? (_removeRowCommand = new RelayCommand(param => OnRemoveRow?.Invoke(this, EventArgs.Empty)));
        #endregion
    }
}
