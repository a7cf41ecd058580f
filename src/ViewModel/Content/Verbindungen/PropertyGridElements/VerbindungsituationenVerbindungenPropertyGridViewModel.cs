/*
 * Shows the connection records of one connection situation as editable grid rows, loading them
 * from the database by name and wrapping each in a row view model. Every row is wired back to this
 * grid, so it can request a new row, remove itself, and ask the grid to set a compatibility flag
 * on all rows or refresh their second linear-division column. Removing a row makes the grid call
 * NewConNum on each remaining row with the removed number. The grid counts as modified when its
 * own DataChanged flag or any row's flag is set. Update deletes all stored records for the
 * situation's name and then has each row write itself again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Connections;
using imos.MVVMHelper;
using WPFFramework.Services;
using WPFFramework.ViewModel;


namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements
{
    public class VerbindungsituationenVerbindungenPropertyGridViewModel : BasePropertyGridViewModel,
                                                                          IGridExpandedStateRows
    {
        #region Fields

        private ObservableCollection<VerbindungssituationenRowItemViewModel> _rowCollection;
        private string _name;
        private ConnectionSitu _connectionsitu;
        protected IimosAPIInterface _imosInterface;
        private VerbindungssituationenRowItemViewModel _rowSelected;
        private string _header;
        /// <summary>
        /// Backing field for Enabled; assigning Enabled only changes this field, while SetEnabled
        /// also raises the change notification and forwards the value to every row.
        /// </summary>
        public bool _enable;


        #endregion Fields

        #region Constructors

        /// <summary>
        /// The situation is stored before FillPropertyGrid runs because every row created there
        /// receives it. The handler is attached afterwards, because FillPropertyGrid is what
        /// creates _rowCollection. DataChanged is reset last, so loading does not count as an edit.
        /// </summary>
        public VerbindungsituationenVerbindungenPropertyGridViewModel(string verbinderName, ConnectionSitu connectionsitu)
        {
            // TryResolve leaves the out field null when nothing is registered, which is why
            // AddNewConnection checks _imosInterface before using it.
            ServiceLocator.TryResolve<IMessageBroker>(out _messageBroker);
            ServiceLocator.TryResolve<IimosAPIInterface>(out _imosInterface);
            this._name = verbinderName;
            this._enable = true;
            this._connectionsitu = connectionsitu;

            FillPropertyGrid(verbinderName);
            _rowCollection.CollectionChanged += _rowCollection_CollectionChanged;
            DataChanged = false;
        }

       #endregion Constructors

        #region Properties

        public ObservableCollection<VerbindungssituationenRowItemViewModel> RowCollection
        {
            get { return _rowCollection; }
            set { _rowCollection = value; }
        }



        public VerbindungssituationenRowItemViewModel RowSelected
        {
            get { return _rowSelected; }
            set { _rowSelected = value; }
        }
        

        public string Header
        {
            get { return _header; }
            set { _header = value; }
        }

        #endregion Properties

        #region Methods



        
        #region Other-Methods

        /// <summary>
        /// Only Remove is handled. Adds, replacements and resets neither renumber nor set
        /// DataChanged, so AddNewConnection sets the flag itself. Only the first removed item is
        /// read; for example, removing the row with ConNum 2 passes 2 to NewConNum on every row
        /// still in the collection.
        /// </summary>
        private void _rowCollection_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove: //Löschen
                    var delID = (e.OldItems[0] as VerbindungssituationenRowItemViewModel);
                    foreach (var item in _rowCollection)
                    {
                        item.NewConNum(delID.ConNum);
                    }
                    DataChanged = true;
                    break;
            }
        }

        /// <summary>
        /// Each row is disposed and its slot set to null before the collection is cleared and
        /// dropped. The Replace and Reset notifications this raises are ignored by the collection
        /// handler, so tearing down triggers no renumbering.
        /// </summary>
        private void DestroyRowCiollection()
        {
            if (RowCollection != null)
            {
                for (int i = 0; i < RowCollection.Count; i++)
                    if (RowCollection[i] != null)
                    {
                        RowCollection[i].Dispose();
                        RowCollection[i] = null;
                    }

                if (RowCollection.Count > 0)
                    RowCollection.Clear();

                RowCollection = null;
            }
        }


        /// <summary>
        /// Any existing rows are disposed and replaced by a new collection. Each loaded record is
        /// cast to Connections and gets the same event and callback wiring that AddNewConnection
        /// applies to new rows.
        /// </summary>
        public override void FillPropertyGrid(string verbinderName)
        {
            Header = Translate(4960, "Verbindungen");
            var connectionsCollection = new ConnectionsCollection(_sqlConnect).GetimosDataCollection(verbinderName);
            DestroyRowCiollection();
            RowCollection = new ObservableCollection<VerbindungssituationenRowItemViewModel>();
            foreach (var conn in connectionsCollection)
            {
                var rowItem = new VerbindungssituationenRowItemViewModel((Connections) conn, this._connectionsitu);
                rowItem.OnAddNewRow += OnAddNewRowMethod;
                rowItem.OnRemoveRow += OnRemoveRowMethod;
                rowItem.SetCompatFlagForAllConnectionsAction = SetCompatFlagForAllConnections;
                rowItem.RefreshLineareTeilung2ForAllConnectionsAction = RefreshLineareTeilung2ForAllConnections;
                RowCollection.Add(rowItem);
            }
        }

        /// <summary>
        /// The removal raises a Remove notification, which renumbers the remaining rows and sets
        /// DataChanged. If the sender is not a row, the cast yields null and nothing is removed.
        /// </summary>
        private void OnRemoveRowMethod(object sender, EventArgs e)
        {
            RowCollection.Remove(sender as VerbindungssituationenRowItemViewModel);
        }

        /// <summary>
        /// A row's add request always appends at the end; it does not insert next to the requesting
        /// row.
        /// </summary>
        private void OnAddNewRowMethod(object sender, EventArgs e)
        {
            AddNewConnection();
        }

        /// <summary>
        /// The rows are disposed before the base class deinitializes.
        /// </summary>
        protected override void Deinitialize()
        {
            DestroyRowCiollection();
            base.Deinitialize();
        }

        /// <summary>
        /// Setzt ein Flag für alle Connections-Datensätze in der Tabelle
        /// </summary>
        /// <param name="flag">Flag, was gesetzt werden soll</param>
        /// <param name="value">Flag-Wert true/false</param>
        public void SetCompatFlagForAllConnections(VerbindungssituationenRowItemViewModel.ConnectionsCompatibilityFlags flag, bool value)
        {
            // Each row sets the flag on its own record; a foreach over a null RowCollection
            // throws, so this needs a loaded grid.
            foreach (var item in RowCollection)
            {
                item.SetCompatFlag(flag, value);
            }
        }

        /// <summary>
        /// Methode zum Aktualisieren der Gui für die Lineareteilung2-Spalte einer VerbindungssituationVerbindung.
        /// </summary>
        public void RefreshLineareTeilung2ForAllConnections()
        {
            foreach (var item in RowCollection)
            {
                item.RefreshLineareTeilung2();
            }
        }



        public override ImosDataBase GetMainDataBaseItem()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Methode zum Feststellen, ob die Daten geändert wurden
        /// </summary>
        /// <returns></returns>
        public bool IsModified()
        {
            // Without a collection there is nothing to save, so the grid reports no changes.
            if (this._rowCollection == null)
                return false;

            bool changed = DataChanged;

            if (!changed)
            {
                // Stops at the first changed row; the grid's own flag already covers removals and
                // additions.
                foreach (var grc in this._rowCollection)
                {
                    if (grc.DataChanged)
                    {
                        changed = true;
                        break;
                    }
                }
            }
            return changed;
        }

        /// <summary>
        /// Anhängen einer neuen Connection
        /// </summary>
        public void AddNewConnection()
        {
            // The new record takes the situation's name and the next number, e.g. three rows give
            // Connum 4. If no API interface was resolved, Compatbits keeps whatever
            // ReadEmptyFields set.
            if(_rowCollection != null)
            {
                Connections conn = new Connections(_sqlConnect);
                conn.ReadEmptyFields();
                conn.Name = _connectionsitu.Name;
                conn.Connum = ConnectionCount + 1;

                if (_imosInterface != null)
                {
                    int? compatFlags = _imosInterface.GetCompatibilityFlagsForNewConnection();
                    // If the interface returns no value, the check logs a warning and 7 is used
                    // instead.
                    conn.Compatbits = imosLogging.CheckBool(compatFlags.HasValue, CoderE.coder042, SeverityE.Warning,"VerbindungsituationenVerbindungenPropertyGridViewModel.AddNewConnection(): Can't get COMPATBITS for new Connections-Object, using 7") ? compatFlags.Value : 7;
                }

                // Model-Objekt in ViewModel vächeln
                var rowItem = new VerbindungssituationenRowItemViewModel(conn, this._connectionsitu);
                rowItem.OnAddNewRow += OnAddNewRowMethod;
                rowItem.OnRemoveRow += OnRemoveRowMethod;
                rowItem.SetCompatFlagForAllConnectionsAction = SetCompatFlagForAllConnections;
                rowItem.RefreshLineareTeilung2ForAllConnectionsAction = RefreshLineareTeilung2ForAllConnections;

                // Newly added dataset always visible
                rowItem.IsExpanded = true;

                RowCollection.Add(rowItem);
                DataChanged = true;
            }
        }

        /// <summary>
        /// Löscht aus der given Liste mit Index, zugleich wird die Consum in den restlichen Konnektoren anmepasst
        /// </summary>
        /// <param name="index"></param>
        public void RemoveConnection(int index)
        {
            // RemoveAt raises a Remove notification, which renumbers the remaining rows; an index
            // outside the collection throws ArgumentOutOfRangeException.
            if(imosLogging.CheckBool(_rowCollection != null, CoderE.coder042, SeverityE.Warning, "VerbindungsituationenVerbindungenPropertyGridViewModel.RemoveConnection(int): _rowCollection == <null>"))
            {
                _rowCollection.RemoveAt(index);
            }
        }

        /// <summary>
        /// Gibt an, wie viele Connections es in der Liste gibt
        /// </summary>
        public int ConnectionCount
        {
            get
            {
                int count = 0;
                // A missing collection logs a warning and counts as zero rows.
                if(imosLogging.CheckBool(_rowCollection != null, CoderE.coder042, SeverityE.Warning, "VerbindungsituationenVerbindungenPropertyGridViewModel.ConnectionCount.get: _rowCollection == <null>"))
                {
                    count = _rowCollection.Count;
                }
                return count;
            }
        }

        /// <summary>
        /// Aktualisiert die Tabelle in der DB
        /// </summary>
        public void Update()
        {
            // All stored connection and attribute records for the situation's name are deleted
            // first, so rows removed from the grid vanish from the database. Each remaining row
            // then writes itself; doing it the other way round would erase the rows just written.
            ConnectionsCollection.Delete(_sqlConnect, _connectionsitu.Name);
            ConnectionsAttrCollection.Delete(_sqlConnect, _connectionsitu.Name);
            if (_rowCollection != null)
            {
                _rowCollection.ToList().ForEach(x => x.Update());
                DataChanged = false;
            }
        }

        /// <summary>
        /// Alles in neuen Namen speichern, damit interne Referenzen bestehen
        /// </summary>
        /// <param name="newname">neuer Name</param>
        public void SaveAs(string newname)
        {
            // Rows are given the new name so their records stay linked to the renamed situation;
            // unlike Update, nothing is deleted here.
            foreach (VerbindungssituationenRowItemViewModel item in RowCollection)
            {
                item.SaveAs(newname);
            }
            DataChanged = false;
        }

        /// <summary>
        /// Only the rows' flags are changed; the grid's own DataChanged is left as it is.
        /// </summary>
        public override void SetChange(bool changed)
        {
            foreach (VerbindungssituationenRowItemViewModel item in RowCollection)
            {
                item.SetChange(changed);
            }

        }

        /// <summary>
        /// List Items
        /// </summary>
        /// <returns>Lists with Properties</returns>
        public IList<GridRowItemViewModel> ListProperties()
        {
            // Returns a copy, so changes to the returned list do not alter the grid.
            return new List<GridRowItemViewModel>(RowCollection);
        }

        #endregion Methods

        #region Binding-Properties

        public bool Enabled
        {
            get { return _enable; }
            set
            {
                _enable = value;
            }
        }

        public void SetEnabled(bool value)
        {
            _enable = value;
            OnPropertyChanged(() => this.Enabled);
            if (RowCollection != null)
            {
                foreach (var item in RowCollection)
                {
                    item.SetEnable(value);
                }
            }
        }

        #endregion Binding-Properties


        /// <summary>
        /// ToList throws ArgumentNullException if RowCollection is null, e.g. after Deinitialize.
        /// </summary>
        public override List<GridRowItemViewModel> GetTableRowItems()
        {
            
            return this.RowCollection.ToList<GridRowItemViewModel>();
        }

        /// <summary>
        /// Reports rows as existing even when the collection is empty.
        /// </summary>
        public override bool ExistsRowItems()
        {
            return true;
        }

        #endregion Methods
    }
}
