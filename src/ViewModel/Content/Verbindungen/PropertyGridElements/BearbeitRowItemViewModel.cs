/*
 * Wraps one ConnGroups record as a grid row with two cells: a favourite editable combo for the
 * machining group and a combo for the part number. The part list starts empty and is filled by
 * SetListBauteilNummer. The base row reads and writes the cells through the generic accessors
 * keyed by FIELD_ID, and the setters mark DataChanged only when the stored value actually differs.
 * After a row is removed, NewGruppenummer on the other rows closes the gap in the numbering. Save
 * and SaveAs only insert, and the context menu and commands only raise events for the owner.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Connections;
using imos.MVVMHelper;
using WPFFramework.ContextMenus.DynContextMenus;

namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements
{
    /// <summary>
    /// One machining group of a connector (a CONNGROUPS row): its number, the machining group
    /// (a favourite) and the part of the connection it machines (part 0 or part 1).
    /// </summary>
    public class BearbeitRowItemViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewDuplicateRowViewModel, IGridViewCopyPasteRowViewModel, IGridViewRemoveRowViewModel
    {
        /// <summary>
        /// Passed as the generic field id and cast back through object, so callers must use this
        /// enum.
        /// </summary>
        public enum FIELD_ID
        {
            BEARBEITUNGSGRUPPE,
            BAUTEILNUMMER
        }

        private readonly GridFavoriteEditableComboBoxPropertyViewModel _groupCombo;
        private readonly GridComboBoxPropertyViewModel _partCombo;
        private IEnumerable<object> _contextMenu;
        private RelayCommand _addNewRowCommand;
        private RelayCommand _duplicateRowCommand;
        private RelayCommand _removeRowCommand;

        public event EventHandler OnAddNewRow;
        public event EventHandler OnDuplicateRow;
        public event EventHandler OnRemoveRow;
        public event EventHandler OnFavoritClick;

        public BearbeitRowItemViewModel(ConnGroups connGroups)
        {
            ConnGroups = connGroups;
            Properties = new ObservableCollection<WPFFramework.ViewModel.BasePropertyViewModel>();

            _groupCombo = CreateGridFavoriteEditableComboBox(FIELD_ID.BEARBEITUNGSGRUPPE, connGroups, FavoriteListType.BEARBEITUNGSGRUPPE);
            // The combo's button click is passed on unchanged, with the combo as sender; the row
            // itself does nothing with the favourite.
            _groupCombo.OnButtonClick += (sender, e) => OnFavoritClick?.Invoke(sender, e);
            Properties.Add(_groupCombo);

            // Starts with no items, so no part can be chosen until SetListBauteilNummer sets a
            // list.
            _partCombo = CreateGridComboBox(FIELD_ID.BAUTEILNUMMER, connGroups, new ObservableCollection<DataListElement>());
            Properties.Add(_partCombo);
        }

        public ConnGroups ConnGroups { get; }

        /// <summary>
        /// The number of the group within the connector (CONNGROUPS.LFDNR, from 1).
        /// </summary>
        public int GruppeNummerInt
        {
            get { return ConnGroups.Lfdnr; }
            set
            {
                ConnGroups.Lfdnr = value;
                // Notifies Gruppenummer, the string the grid shows. This setter does not set
                // DataChanged; NewGruppenummer does.
                OnPropertyChanged(() => Gruppenummer);
            }
        }

        public string Gruppenummer
        {
            get { return GruppeNummerInt.ToString(); }
        }

        /// <summary>
        /// The group with number <paramref name="removedNumber"/> was removed: the groups after it
        /// move up by one.
        /// </summary>
        public void NewGruppenummer(int removedNumber)
        {
            // Only numbers above the removed one shift; e.g. with groups 1 to 4 and group 2
            // removed, 3 becomes 2 and 4 becomes 3, while 1 is untouched.
            if (GruppeNummerInt > removedNumber)
            {
                GruppeNummerInt--;
                DataChanged = true;
            }
        }

        /// <summary>
        /// The parts that a connector of fitting type <paramref name="funcElem"/> joins; without a
        /// fitting type there is none to choose. With <paramref name="reset"/> (the fitting type
        /// was changed) the group machines part 0 again.
        /// </summary>
        public void SetListBauteilNummer(int funcElem, bool reset)
        {
            var parts = new ObservableCollection<DataListElement>();
            // Each item's Index is the Partno value it stands for, which the combo matches against
            // GetComboBoxValue.
            if (funcElem != (int)FUNCELEMS.KEINE_AUSWAHL)
            {
                parts.Add(new DataListElement { Index = 0, Name = Translate(5809, "Bauteil 0") });
                parts.Add(new DataListElement { Index = 1, Name = Translate(5810, "Bauteil 1") });
            }
            _partCombo.Items = parts;
            // With KEINE_AUSWAHL the list stays empty and the combo is disabled, but the stored
            // Partno is kept unless reset is set.
            _partCombo.Enabled = parts.Count > 0;
            // Partno is written and DataChanged set only if Partno was not already 0, so a reset
            // on an unchanged row leaves it unmarked.
            if (reset && ConnGroups.Partno != 0)
            {
                ConnGroups.Partno = 0;
                DataChanged = true;
            }
            // Refreshed in every case so the combo shows the stored Partno against the new list.
            _partCombo.RefreshValue();
        }

        /// <summary>
        /// Writes the row (the grid has deleted the connector's rows before).
        /// </summary>
        public void Save()
        {
            ConnGroups.Insert();
            SetChange(false);
        }

        public void SaveAs(string newname)
        {
            // The wrapped record itself is renamed, so after SaveAs the row belongs to newname.
            ConnGroups.Name = newname;
            ConnGroups.Insert();
            SetChange(false);
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            return ConnGroups;
        }

        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            var groups = (IConnGroups)fields;
            // BEARBEITUNGSGRUPPE gives the group text; any other id gives Partno, the integer
            // matched to an item's Index.
            switch ((FIELD_ID)(object)type)
            {
                case FIELD_ID.BEARBEITUNGSGRUPPE:
                    return groups.Conngroup;
                default:
                    return groups.Partno;
            }
        }

        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            var groups = (IConnGroups)fields;
            // Only the part combo is written here; the editable group combo delivers its text
            // through SetStringValue. A null choice or the same index changes nothing.
            if ((FIELD_ID)(object)type == FIELD_ID.BAUTEILNUMMER && newValue != null && groups.Partno != newValue.Index)
            {
                groups.Partno = newValue.Index;
                DataChanged = true;
            }
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            var groups = (IConnGroups)fields;
            if ((FIELD_ID)(object)type == FIELD_ID.BEARBEITUNGSGRUPPE && groups.Conngroup != newValue)
            {
                groups.Conngroup = newValue;
                DataChanged = true;
            }
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            // The group is the only text cell, so every id gets the CONNGROUP column size.
            return ConnGroups.GetFieldInfo("CONNGROUP").ColumnSize;
        }

        public IEnumerable<object> GetMenuItems(object sender)
        {
            // Built once with the first caller's sender and then cached; the items come in the
            // order add, duplicate, copy/paste, remove.
            if (_contextMenu == null)
            {
                var contextMenu = new List<object>();
                contextMenu.AddRange(new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender));
                contextMenu.AddRange(new GridViewDuplicateRowContextMenuHandler(this).GetMenuItems(sender));
                contextMenu.AddRange(new GridViewCopyPasteRowContextMenuHandler(this).GetMenuItems(sender));
                contextMenu.AddRange(new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender));
                _contextMenu = contextMenu;
            }
            return _contextMenu;
        }

        public RelayCommand AddNewRowCommand
        {
            // Created lazily; each command only raises its event with this row as sender, and the
            // owner makes the change.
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
