/*
 * Wraps one Connections record and its ConnectionsAttr rows as a grid row. The constructor builds
 * combos for the connection type, the two divider modes and the thickness, plus a favourite
 * editable combo for the connection itself. It also adds a formula box for the second linear
 * division and one check box per compatibility bit. The generic accessors route cell values to the
 * record by FIELD_ID. Compatibility and second-division changes go to the owner through
 * SetCompatFlagForAllConnectionsAction and RefreshLineareTeilung2ForAllConnectionsAction, while
 * SetCompatFlag and RefreshLineareTeilung2 update a single row. Writing inserts the record and its
 * attributes under one name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Connections;
using imos.MVVMHelper;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.ViewModel;
using HelperClass = ElementManagerControl.ViewModel.PropertyGridViewModel.PropertyGridHelperClass;

namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements
{
    /// <summary>
    /// One connection of a connection situation (a CONNECTIONS row with its CONNECTIONSATTR rows):
    /// how the connection is found (type), what it uses (connector, connection type or groove
    /// inheritance), how the related parts are divided and where, the part thickness, the second
    /// linear division and the compatibility bits, which hold for the whole situation.
    /// </summary>
    public class VerbindungssituationenRowItemViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewRemoveRowViewModel
    {
        /// <summary>The bits of CONNECTIONS.COMPATBITS; a new connection gets the host's default (7: all).</summary>
        [Flags]
        public enum ConnectionsCompatibilityFlags
        {
            NONE = 0,
            /// <summary>
            /// Each flag is one bit, so stored bits of 5 mean COMPAT_1 and COMPAT_3 are set and
            /// COMPAT_2 is clear.
            /// </summary>
            COMPAT_1 = 1,
            COMPAT_2 = 2,
            COMPAT_3 = 4
        }

        /// <summary>
        /// Passed as the generic field id and cast back through object. The connection text is read
        /// by GetComboBoxValue and written by SetStringValue. The second linear division uses only
        /// the string accessors, and the other fields use the combo accessors.
        /// </summary>
        public enum FIELD_ID
        {
            CONNECTION_TYPE,
            CONNECTION,
            RELPART_DIVIDER_MODE_1,
            RELPART_DIVIDER_MODE_2,
            RELPART_THICKNESS,
            LINEARE_TEILUNG_2
        }

        private readonly Connections _connection;
        /// <summary>
        /// Loaded once for the name and number the connection has at construction; Write later
        /// gives each attribute the row's current name and number.
        /// </summary>
        private readonly List<ConnectionsAttr> _attributes;
        private readonly FavoriteEditableComboBoxPropertyViewModel _connectionCombo;
        private readonly FormulaTextBoxPropertyViewModel _lineareTeilung2;
        /// <summary>
        /// Keyed by flag so SetCompatFlag refreshes the right box.
        /// </summary>
        private readonly Dictionary<ConnectionsCompatibilityFlags, CheckBoxPropertyViewModel> _compatBoxes = new Dictionary<ConnectionsCompatibilityFlags, CheckBoxPropertyViewModel>();
        private IEnumerable<object> _contextMenu;
        private RelayCommand _addNewRowCommand;
        private RelayCommand _removeRowCommand;

        public event EventHandler OnAddNewRow;
        public event EventHandler OnRemoveRow;

        /// <summary>
        /// A compat box calls this with its flag and new value instead of changing Compatbits; if
        /// it is unset, ticking a box changes nothing.
        /// </summary>
        public Action<ConnectionsCompatibilityFlags, bool> SetCompatFlagForAllConnectionsAction { get; set; }

        /// <summary>
        /// Called after the second divider mode changes, in place of refreshing only this row's
        /// formula box.
        /// </summary>
        public Action RefreshLineareTeilung2ForAllConnectionsAction { get; set; }

        public VerbindungssituationenRowItemViewModel(Connections connection, ConnectionSitu connectionSitu)
        {
            _connection = connection;
            _attributes = new ConnectionsAttrCollection(_sqlConnect).GetimosDataCollection(connection.Name, connection.Connum).OfType<ConnectionsAttr>().ToList();

            ServiceLocator.TryResolve(out IimosDataList dataList);
            Properties = new ObservableCollection<BasePropertyViewModel>();
            Properties.Add(CreateGridComboBox(FIELD_ID.CONNECTION_TYPE, connection, dataList.GetList(IMOSDATALIST_TYPE.CONNSITU_CONNECTION_TYPE)));
            // The favourite kind follows the stored Conntype; SetComboBoxValue switches it when
            // the type changes.
            _connectionCombo = CreateGridFavoriteEditableComboBox(FIELD_ID.CONNECTION, connection, FavoriteTypeOf(connection.Conntype));
            Properties.Add(_connectionCombo);
            Properties.Add(CreateGridComboBox(FIELD_ID.RELPART_DIVIDER_MODE_1, connection, dataList.GetList(IMOSDATALIST_TYPE.CONNSITU_RELPART_DIVIDER_MODE_1)));
            Properties.Add(CreateGridComboBox(FIELD_ID.RELPART_DIVIDER_MODE_2, connection, dataList.GetList(IMOSDATALIST_TYPE.CONNSITU_RELPART_DIVIDER_MODE_2)));
            Properties.Add(CreateGridComboBox(FIELD_ID.RELPART_THICKNESS, connection, dataList.GetList(IMOSDATALIST_TYPE.CONNSITU_RELPART_THICKNESS)));
            _lineareTeilung2 = CreateFormulaTextBox(0, string.Empty, FIELD_ID.LINEARE_TEILUNG_2, connection);
            Properties.Add(_lineareTeilung2);
            foreach (ConnectionsCompatibilityFlags flag in new[] { ConnectionsCompatibilityFlags.COMPAT_1, ConnectionsCompatibilityFlags.COMPAT_2, ConnectionsCompatibilityFlags.COMPAT_3 })
            {
                // The getter tests the row's own bits: with Compatbits 5, COMPAT_2 gives 5 & 2 = 0
                // (clear) and COMPAT_3 gives 5 & 4 = 4 (set). Each lambda captures its own loop
                // flag.
                var box = HelperClass.GetGridCheckBoxProperty(connection, data => (((Connections)data).Compatbits & (int)flag) != 0,
                    (data, value) => SetCompatFlagForAllConnectionsAction?.Invoke(flag, value));
                _compatBoxes.Add(flag, box);
                Properties.Add(box);
            }
            // Runs last so the formula box's enabled state matches the stored Reldiv2 from the
            // start.
            RefreshLineareTeilung2();
        }

        /// <summary>The number of the connection within the situation (from 1).</summary>
        public int ConNum
        {
            get { return _connection.Connum; }
        }

        /// <summary>
        /// The connection with number <paramref name="deletedConNum"/> was removed: the connections
        /// after it move up by one.
        /// </summary>
        public void NewConNum(int deletedConNum)
        {
            // Only later numbers shift; e.g. with connections 1 to 3 and number 2 deleted, 3
            // becomes 2 and 1 is untouched.
            if (_connection.Connum > deletedConNum)
            {
                _connection.Connum--;
                DataChanged = true;
                OnPropertyChanged(() => ConNum);
            }
        }

        public void SetCompatFlag(ConnectionsCompatibilityFlags flag, bool value)
        {
            // Sets or clears one bit; e.g. 7 with COMPAT_2 cleared gives 7 & ~2 = 5. Setting a bit
            // that is already set leaves the bits equal, so DataChanged is not touched, but the
            // box is refreshed in either case.
            int bits = value ? _connection.Compatbits | (int)flag : _connection.Compatbits & ~(int)flag;
            if (bits != _connection.Compatbits)
            {
                _connection.Compatbits = bits;
                DataChanged = true;
            }
            _compatBoxes[flag].RefreshValue();
        }

        /// <summary>
        /// The second linear division places the connection on the related part; it is only asked
        /// for when the connection sits at an insertion point, not in the middle.
        /// </summary>
        public void RefreshLineareTeilung2()
        {
            // Both conditions must hold, so a disabled row or a Reldiv2 of 0 disables the box.
            _lineareTeilung2.Enabled = Enabled && _connection.Reldiv2 != 0;
        }

        public bool Enabled { get; private set; } = true;

        public void SetEnable(bool value)
        {
            Enabled = value;
            foreach (var property in Properties)
                property.Enabled = value;
            // Every cell first follows the row; this call then disables the formula box again
            // where Reldiv2 is 0.
            RefreshLineareTeilung2();
        }

        /// <summary>Writes the connection and its attributes (the grid has deleted the situation's rows before).</summary>
        public void Update()
        {
            // Rewrites the row under its current name.
            Write(_connection.Name);
        }

        public void SaveAs(string newname)
        {
            Write(newname);
        }

        private void Write(string name)
        {
            _connection.Name = name;
            // The connection is inserted before its attributes. Each attribute takes the row's
            // name and current Connum, so a renumbering by NewConNum carries over to them. Nothing
            // is deleted here.
            _connection.Insert();
            foreach (var attribute in _attributes)
            {
                attribute.Name = name;
                attribute.Connum = _connection.Connum;
                attribute.Insert();
            }
            SetChange(false);
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            return _connection;
        }

        private static FavoriteListType FavoriteTypeOf(int conntype)
        {
            // 4 picks the connector favourites, 8 the groove inheritance ones, and any other type
            // the connection types.
            switch (conntype)
            {
                case 4:
                    return FavoriteListType.CONNECTOR;
                case 8:
                    return FavoriteListType.KONNUTVERERBUNG;
                default:
                    return FavoriteListType.CONNECTIONTYPES;
            }
        }

        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            var connection = (Connections)fields;
            // RELPART_THICKNESS and any id not named above fall to the default and return
            // Relthick.
            switch ((FIELD_ID)(object)type)
            {
                case FIELD_ID.CONNECTION_TYPE:
                    return connection.Conntype;
                case FIELD_ID.CONNECTION:
                    return connection.Connection;
                case FIELD_ID.RELPART_DIVIDER_MODE_1:
                    return connection.Reldiv1;
                case FIELD_ID.RELPART_DIVIDER_MODE_2:
                    return connection.Reldiv2;
                default:
                    return connection.Relthick;
            }
        }

        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            // A null choice leaves the record and DataChanged as they are.
            if (newValue == null)
                return;
            var connection = (Connections)fields;
            switch ((FIELD_ID)(object)type)
            {
                case FIELD_ID.CONNECTION_TYPE:
                    // Another way of finding the connection takes another kind of favourite.
                    connection.Conntype = newValue.Index;
                    _connectionCombo.FavoriteType = FavoriteTypeOf(newValue.Index);
                    break;
                case FIELD_ID.RELPART_DIVIDER_MODE_1:
                    connection.Reldiv1 = newValue.Index;
                    break;
                case FIELD_ID.RELPART_DIVIDER_MODE_2:
                    connection.Reldiv2 = newValue.Index;
                    // Reldiv2 is stored before the action runs, so a refresh sees the new mode.
                    RefreshLineareTeilung2ForAllConnectionsAction?.Invoke();
                    break;
                case FIELD_ID.RELPART_THICKNESS:
                    connection.Relthick = newValue.Index;
                    break;
            }
            // Set for any non-null choice, even one equal to the stored value.
            DataChanged = true;
        }

        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            // Every id yields Lindiv2.
            return ((Connections)fields).Lindiv2;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            var connection = (Connections)fields;
            if ((FIELD_ID)(object)type == FIELD_ID.CONNECTION)
            {
                // The old value is handed over before it is overwritten.
                UpdateDataChanged(connection.Connection, newValue);
                connection.Connection = newValue;
            }
            else
            {
                UpdateDataChanged(connection.Lindiv2, newValue);
                connection.Lindiv2 = newValue;
            }
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            // CONNECTION gets that column's size; any other id gets the LINDIV2 size.
            return _connection.GetFieldInfo((FIELD_ID)(object)type == FIELD_ID.CONNECTION ? "CONNECTION" : "LINDIV2").ColumnSize;
        }

        public IEnumerable<object> GetMenuItems(object sender)
        {
            // Built once with the first caller's sender and then cached: add, then remove.
            if (_contextMenu == null)
            {
                var contextMenu = new List<object>();
                contextMenu.AddRange(new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender));
                contextMenu.AddRange(new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender));
                _contextMenu = contextMenu;
            }
            return _contextMenu;
        }

        public RelayCommand AddNewRowCommand
        {
            // Each command is created lazily and only raises its event with this row as sender.
            get { return _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(param => OnAddNewRow?.Invoke(this, EventArgs.Empty))); }
        }

        public RelayCommand RemoveRowCommand
        {
            get { return _removeRowCommand ?? (_removeRowCommand = new RelayCommand(param => OnRemoveRow?.Invoke(this, EventArgs.Empty))); }
        }
    }
}
