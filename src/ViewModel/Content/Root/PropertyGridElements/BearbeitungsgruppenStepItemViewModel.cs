/*
 * Presents one workgroup record as a grid row of ten editable cells and writes cell edits back
 * into that record. CreateProperties builds the cells through the base's field factories, which
 * read and write via GetStringValue, SetStringValue and GetStringLength keyed by FIELD_ID. Numbers
 * go through the invariant culture. SetStringValue marks the row changed, and SaveAll or SavaAs
 * insert the record and clear the flag. The row commands do no work themselves: they raise
 * OnAddNewRow, OnDuplicateRow or OnRemoveRow for subscribers to handle.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    /// <summary>
    /// One machining of a machining group (a WORKGROUP row): its machining, contour, profile,
    /// dimensions and infos, with context menu commands to add, duplicate or remove rows.
    /// </summary>
    public class BearbeitungsgruppenStepItemViewModel : GridRowItemViewModel,
                                                        IContextMenuHandler,
                                                        IGridViewAddNewRowViewModel,
                                                        IGridViewDuplicateRowViewModel,
                                                        IGridViewRemoveRowViewModel
    {
        /// <summary>
        /// Keys the ten cells; GetStringValue, SetStringValue and GetStringLength all switch on it,
        /// and the first two send the last member, INFO2, to their default branch.
        /// </summary>
        private enum FIELD_ID { MACHINING, CONTOUR, PRF, DIA, DE, WIDTH, X_DIM, Y_DIM, INFO1, INFO2 }

        private IWorkgroup _workGroup;
        private IEnumerable<object> _contextMenu;
        private RelayCommand _addNewRowCommand;
        private RelayCommand _duplicateRowCommand;
        private RelayCommand _removeRowCommand;

        public event EventHandler OnAddNewRow;
        public event EventHandler OnDuplicateRow;
        public event EventHandler OnRemoveRow;

        public BearbeitungsgruppenStepItemViewModel(IWorkgroup workGroup)
        {
            _workGroup = workGroup;
            // A null record gives an empty name here and, in CreateProperties, a row without
            // cells.
            Name = workGroup != null ? workGroup.Name : string.Empty;
            CreateProperties();
        }

        /// <summary>The machining the row shows.</summary>
        public IWorkgroup WorkGroup
        {
            get { return _workGroup; }
        }

        private void CreateProperties()
        {
            var properties = new ObservableCollection<BasePropertyViewModel>();
            // Without a record the row keeps an empty property list instead of cells bound to
            // null.
            if (_workGroup != null)
            {
                // Each cell gets a numeric first argument, a label and its FIELD_ID. MACHINING and
                // the dimensions use numeric text boxes; the contour, profile and infos use plain
                // ones.
                properties.Add(CreateNumTextBox(1378, "Bearbeitung", FIELD_ID.MACHINING, _workGroup));
                properties.Add(CreateTextBox(1367, "Kontur", FIELD_ID.CONTOUR, _workGroup));
                properties.Add(CreateTextBox(5044, "Profil", FIELD_ID.PRF, _workGroup));
                properties.Add(CreateNumTextBox(8245, "Durchmesser", FIELD_ID.DIA, _workGroup));
                properties.Add(CreateNumTextBox(7107, "Tiefe", FIELD_ID.DE, _workGroup));
                properties.Add(CreateNumTextBox(4967, "Breite", FIELD_ID.WIDTH, _workGroup));
                properties.Add(CreateNumTextBox(19288, "X", FIELD_ID.X_DIM, _workGroup));
                properties.Add(CreateNumTextBox(19289, "Y", FIELD_ID.Y_DIM, _workGroup));
                properties.Add(CreateTextBox(7705, "Info 1", FIELD_ID.INFO1, _workGroup));
                properties.Add(CreateTextBox(7706, "Info 2", FIELD_ID.INFO2, _workGroup));
            }
            Properties = properties;
        }

        public override imos.Data.ImosDataBase GetMainDataBaseItem()
        {
            return _workGroup as imos.Data.ImosDataBase;
        }

        /// <summary>Inserts the row; the group's rows were deleted before (BearbeitungsgruppenStepCollectionGridViewModel.SaveAll).</summary>
        public void SaveAll()
        {
            // With a null record nothing is written, yet the change flag is still cleared.
            _workGroup?.Insert();
            SetChange(false);
        }

        /// <summary>Inserts the row as a machining of the group <paramref name="workgroupName"/>.</summary>
        public void SavaAs(string workgroupName)
        {
            if (_workGroup != null)
            {
                // Renaming the record moves it to the new group before the insert; the row's own
                // Name property keeps the value set in the constructor.
                _workGroup.Name = workgroupName;
                _workGroup.Insert();
            }
            SetChange(false);
        }

        protected override string GetStringValue<T>(IimosData fields, T fieldId)
        {
            var workGroup = fields as IWorkgroup;
            // Casting the generic key to a nullable FIELD_ID yields no value for any other key
            // type. Like a record that is not a workgroup, this raises NotSupportedException.
            FIELD_ID? field = fieldId as FIELD_ID?;
            if (workGroup == null || !field.HasValue)
                throw new NotSupportedException();
            switch (field.Value)
            {
                // Numbers are written with the invariant culture, so a diameter of 8.5 shows as
                // "8.5" on any system locale.
                case FIELD_ID.MACHINING: return workGroup.Machining.ToString(CultureInfo.InvariantCulture);
                case FIELD_ID.CONTOUR: return workGroup.Contour;
                case FIELD_ID.PRF: return workGroup.Prf;
                case FIELD_ID.DIA: return workGroup.Dia.ToString(CultureInfo.InvariantCulture);
                case FIELD_ID.DE: return workGroup.De.ToString(CultureInfo.InvariantCulture);
                case FIELD_ID.WIDTH: return workGroup.Width.ToString(CultureInfo.InvariantCulture);
                case FIELD_ID.X_DIM: return workGroup.X_Dim.ToString(CultureInfo.InvariantCulture);
                case FIELD_ID.Y_DIM: return workGroup.Y_Dim.ToString(CultureInfo.InvariantCulture);
                case FIELD_ID.INFO1: return workGroup.Info1;
                default: return workGroup.Info2;
            }
        }

        protected override void SetStringValue<T>(IimosData fields, T fieldId, string newValue)
        {
            var workGroup = fields as IWorkgroup;
            FIELD_ID? field = fieldId as FIELD_ID?;
            if (workGroup == null || !field.HasValue)
                throw new NotSupportedException();
            // The text is parsed once as a float for the five dimension fields. The text fields
            // ignore it, and MACHINING parses the text again as an integer.
            TryParseInvariantCulture(newValue, out float number);
            switch (field.Value)
            {
                case FIELD_ID.MACHINING: TryParseInvariantCulture(newValue, out int machining); workGroup.Machining = machining; break;
                case FIELD_ID.CONTOUR: workGroup.Contour = newValue; break;
                case FIELD_ID.PRF: workGroup.Prf = newValue; break;
                case FIELD_ID.DIA: workGroup.Dia = number; break;
                case FIELD_ID.DE: workGroup.De = number; break;
                case FIELD_ID.WIDTH: workGroup.Width = number; break;
                case FIELD_ID.X_DIM: workGroup.X_Dim = number; break;
                case FIELD_ID.Y_DIM: workGroup.Y_Dim = number; break;
                case FIELD_ID.INFO1: workGroup.Info1 = newValue; break;
                default: workGroup.Info2 = newValue; break;
            }
            // Any edit, even one that leaves the value as it was, marks the row changed until a
            // save clears it.
            DataChanged = true;
        }

        protected override int GetStringLength<T>(IimosData fields, T fieldId)
        {
            FIELD_ID? field = fieldId as FIELD_ID?;
            switch (field)
            {
                // Text fields take their maximum length from the record's field info for the
                // matching column.
                case FIELD_ID.CONTOUR: return fields.GetFieldInfo("CONTOUR").ColumnSize;
                case FIELD_ID.PRF: return fields.GetFieldInfo("PRF").ColumnSize;
                case FIELD_ID.INFO1: return fields.GetFieldInfo("INFO1").ColumnSize;
                case FIELD_ID.INFO2: return fields.GetFieldInfo("INFO2").ColumnSize;
                // Numeric fields, and any key that is not a FIELD_ID, return -1 instead of a
                // column size.
                default: return -1;
            }
        }

        public IEnumerable<object> GetMenuItems(object sender)
        {
            if (_contextMenu == null)
            {
                // The menu is built on the first call from the add, duplicate and remove handlers,
                // in that order, and then cached. Later calls return it unchanged, whatever their
                // sender.
                _contextMenu = new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender)
                    .Concat(new GridViewDuplicateRowContextMenuHandler(this).GetMenuItems(sender))
                    .Concat(new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender))
                    .ToList();
            }
            return _contextMenu;
        }

        public RelayCommand AddNewRowCommand
        {
            // Each command is created on first access and raises its event with this row as
            // sender, so a subscriber knows which row to act on. With no subscriber nothing
            // happens.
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
