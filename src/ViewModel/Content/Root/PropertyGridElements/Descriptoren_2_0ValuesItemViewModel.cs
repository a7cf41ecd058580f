/*
 * Wraps one IDescriptorValues record as a property grid row with a value text box and a comment
 * text box, together with the comparisons and operations of its condition. The base grid row reads
 * and writes the two cells through the generic accessors, keyed by FIELD_ID. Those accessors route
 * to the Lindiv property or to the record's Comment and mark DataChanged. SaveAll, SavaAs and
 * DeleteData write to the database, matching condition rows by CONDITIONID and the descriptor row
 * by NAME and NODENUM. Moving, adding, duplicating and removing rows only raise events with this
 * row as sender, and the owner acts on them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElementManagerControl.ViewModel.InteractiveControls;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Conditions;
using imos.Data.Model.Descriptor;
using imos.Data.Services.Data.Mem.Constraints;
using imos.MVVMHelper;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    /// <summary>
    /// One conditional value of a descriptor (a DESCRIPTORVALUES row): its number, its value
    /// (Lindiv) and comment, and the condition (comparisons and operations stored under its
    /// CONDITIONID) under which it applies. Arrows move the row, the context menu adds, duplicates
    /// or removes rows.
    /// </summary>
    public class Descriptoren_2_0ValuesItemViewModel : GridRowItemViewModel,
                                                       IContextMenuHandler,
                                                       IGridViewAddNewRowViewModel,
                                                       IGridViewDuplicateRowViewModel,
                                                       IGridViewRemoveRowViewModel
    {
        /// <summary>
        /// These are the two text cells. A value of this enum is passed as the generic field id,
        /// and an id of any other type makes the accessors throw NotSupportedException.
        /// </summary>
        private enum FIELD_ID { LINDIV, COMMENT }

        /// <summary>
        /// This is the record behind the row: every property and accessor reads and writes it
        /// directly, and the save and delete methods act on it.
        /// </summary>
        private readonly IDescriptorValues _descriptorValues;
        private readonly int _descType;
        private IEnumerable<object> _contextMenu;
        private RelayCommand _addNewRowCommand;
        private RelayCommand _duplicateRowCommand;
        private RelayCommand _removeRowCommand;
        private RelayCommand _arrowUpButtonClick;
        private RelayCommand _arrowDownButtonClick;

        public event EventHandler OnArrowUpButtonClick;
        public event EventHandler OnArrowDownButtonClick;
        public event EventHandler OnAddNewRow;
        public event EventHandler OnDuplicateRow;
        public event EventHandler OnRemoveRow;

        /// <summary>Raised when the value changed, so the preview shows it.</summary>
        public event ChangeInteractiveControlEvent OnChangeInteractiveControl;

        public Descriptoren_2_0ValuesItemViewModel(IDescriptorValues descriptorValues, int descType, IConditionPrincipleDataMem conditionPrincipleData,
                                                   ObservableCollection<IConditionsComparisons> comparisons, ObservableCollection<IConditionsOperations> operations)
        {
            _descriptorValues = descriptorValues;
            _descType = descType;
            ConditionPrincipleData = conditionPrincipleData;
            // Null collections become empty ones, so the save methods can test Count without null
            // checks.
            Comparisons = comparisons ?? new ObservableCollection<IConditionsComparisons>();
            Operations = operations ?? new ObservableCollection<IConditionsOperations>();
            Properties = new ObservableCollection<BasePropertyViewModel>
            {
                CreateTextBox(30119, "Wert", FIELD_ID.LINDIV, (IimosData)_descriptorValues),
                CreateCommentTextBox(1225, "Kommentar", FIELD_ID.COMMENT, (IimosData)_descriptorValues),
            };
        }

        public IConditionPrincipleDataMem ConditionPrincipleData { get; private set; }

        /// <summary>The comparisons of the row's condition.</summary>
        public ObservableCollection<IConditionsComparisons> Comparisons { get; private set; }

        /// <summary>The operations of the row's condition.</summary>
        public ObservableCollection<IConditionsOperations> Operations { get; private set; }

        public int NodeNum
        {
            get { return _descriptorValues.NodeNum; }
            set
            {
                // NodeNum is part of the key that SaveAll and DeleteData delete by, so after a
                // change they act on the row with the new number. Unlike Lindiv, setting it does
                // not set DataChanged.
                _descriptorValues.NodeNum = value;
                OnPropertyChanged(() => NodeNum);
            }
        }

        /// <summary>The value of the row.</summary>
        public string Lindiv
        {
            get { return _descriptorValues.Lindiv; }
            set
            {
                _descriptorValues.Lindiv = value;
                DataChanged = true;
                OnPropertyChanged(() => Lindiv);
                // Raised after the record and DataChanged are updated, so a listener reads the new
                // value.
                OnChangeInteractiveControl?.Invoke();
            }
        }

        protected override string GetStringValue<T>(IimosData fields, T fieldId)
        {
            // The generic id is boxed and tested as FIELD_ID. An id of another type, or fields
            // that is not an IDescriptorValues, throws NotSupportedException. The value is read
            // from _descriptorValues, not from fields.
            FIELD_ID? field = fieldId as FIELD_ID?;
            if (!field.HasValue || !(fields is IDescriptorValues))
                throw new NotSupportedException();
            return field.Value == FIELD_ID.LINDIV ? Lindiv : _descriptorValues.Comment;
        }

        protected override void SetStringValue<T>(IimosData fields, T fieldId, string newValue)
        {
            FIELD_ID? field = fieldId as FIELD_ID?;
            if (!field.HasValue || !(fields is IDescriptorValues))
                throw new NotSupportedException();
            if (field.Value == FIELD_ID.LINDIV)
            {
                // Goes through the property so a value change also raises PropertyChanged and
                // OnChangeInteractiveControl; the comment branch below raises neither.
                Lindiv = newValue;
            }
            else
            {
                _descriptorValues.Comment = newValue;
                DataChanged = true;
            }
        }

        protected override int GetStringLength<T>(IimosData fields, T fieldId)
        {
            FIELD_ID? field = fieldId as FIELD_ID?;
            // Any id other than LINDIV reads the COMMENT column size; an id of another type makes
            // field null, so it also gets the COMMENT size.
            return fields.GetFieldInfo(field == FIELD_ID.LINDIV ? "LINDIV" : "COMMENT").ColumnSize;
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            return _descriptorValues as ImosDataBase;
        }

        /// <summary>Writes the row and its condition; a condition without an id gets the next free one.</summary>
        public void SaveAll()
        {
            // With neither comparisons nor operations, no condition rows are written and
            // ConditionId stays as it is.
            if (Comparisons.Count > 0 || Operations.Count > 0)
            {
                if (_descriptorValues.ConditionId <= 0)
                    _descriptorValues.ConditionId = new Conditions(_sqlConnect).GetMaxConditionId() + 1;
                SaveCondition(_descriptorValues.ConditionId);
            }
            // The stored row is deleted by NAME and NODENUM and the record is inserted again, so
            // it is written whether or not a row existed before.
            _descriptorValues.Delete(new WhereTemplate { ID = "NAME", Value = _descriptorValues.Name }, new WhereTemplate { ID = "NODENUM", Value = _descriptorValues.NodeNum });
            _descriptorValues.Insert();
            DataChanged = false;
        }

        /// <summary>Writes the row under another descriptor, with a copy of its condition under a new id.</summary>
        public void SavaAs(string descriptorName)
        {
            _descriptorValues.Name = descriptorName;
            if (Comparisons.Count > 0 || Operations.Count > 0)
            {
                // The row always gets a new id here, even when it had one, so the copy does not
                // reuse the source's condition rows. No descriptor row is deleted first.
                _descriptorValues.ConditionId = new Conditions(_sqlConnect).GetMaxConditionId() + 1;
                SaveCondition(_descriptorValues.ConditionId);
            }
            // Name was changed above, so the insert writes under descriptorName and the record now
            // belongs to that descriptor.
            _descriptorValues.Insert();
            DataChanged = false;
        }

        /// <summary>Removes the stored row and its condition.</summary>
        public void DeleteData()
        {
            // With an id of zero or less, no condition rows are deleted, only the descriptor row.
            if (_descriptorValues.ConditionId > 0)
                DeleteCondition(_descriptorValues.ConditionId);
            _descriptorValues.Delete(new WhereTemplate { ID = "NAME", Value = _descriptorValues.Name }, new WhereTemplate { ID = "NODENUM", Value = _descriptorValues.NodeNum });
        }

        /// <summary>Replaces the stored comparisons and operations of the condition by the row's.</summary>
        private void SaveCondition(int conditionId)
        {
            // Deleting first makes the stored condition match the collections exactly; otherwise
            // rows removed in the grid would stay in the tables. Each comparison and operation
            // gets the id before its insert.
            DeleteCondition(conditionId);
            foreach (IConditionsComparisons comparison in Comparisons)
            {
                comparison.ConditionId = conditionId;
                comparison.Insert();
            }
            foreach (IConditionsOperations operation in Operations)
            {
                operation.ConditionId = conditionId;
                operation.Insert();
            }
        }

        private void DeleteCondition(int conditionId)
        {
            // Both parts of the condition are removed by CONDITIONID; the new table objects serve
            // only as delete targets on the row's connection.
            new ConditionsComparisons(_sqlConnect).Delete(new WhereTemplate { ID = "CONDITIONID", Value = conditionId });
            new ConditionsOperations(_sqlConnect).Delete(new WhereTemplate { ID = "CONDITIONID", Value = conditionId });
        }

        public RelayCommand ArrowUpButtonClick
        {
            // Created once on first read. The command only raises the event with this row as
            // sender and moves nothing itself.
            get { return _arrowUpButtonClick ?? (_arrowUpButtonClick = new RelayCommand(param => OnArrowUpButtonClick?.Invoke(this, EventArgs.Empty))); }
        }

        public RelayCommand ArrowDownButtonClick
        {
            get { return _arrowDownButtonClick ?? (_arrowDownButtonClick = new RelayCommand(param => OnArrowDownButtonClick?.Invoke(this, EventArgs.Empty))); }
        }

        public IEnumerable<object> GetMenuItems(object sender)
        {
            // Built on the first call with that call's sender and then cached, so later senders
            // get the same items: add, then duplicate, then remove.
            if (_contextMenu == null)
            {
                _contextMenu = new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender)
                    .Concat(new GridViewDuplicateRowContextMenuHandler(this).GetMenuItems(sender))
                    .Concat(new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender))
                    .ToList();
            }
            return _contextMenu;
        }

        public RelayCommand AddNewRowCommand
        {
            // Like the arrow commands, each row command is created lazily and only raises its
            // event; the owner adds, duplicates or removes the row.
            get { return _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(param => OnAddNewRow?.Invoke(this, EventArgs.Empty))); }
        }

        public RelayCommand DuplicateRowCommand
        {
            get { return _duplicateRowCommand ?? (_duplicateRowCommand = new RelayCommand(param => OnDuplicateRow?.Invoke(this, EventArgs.Empty))); }
        }

        public RelayCommand RemoveRowCommand
        {
            get { return _removeRowCommand ?? (_removeRowCommand = new RelayCommand(param => OnRemoveRow?.Invoke(this, EventArgs.Empty))); }
        }
    }
}
