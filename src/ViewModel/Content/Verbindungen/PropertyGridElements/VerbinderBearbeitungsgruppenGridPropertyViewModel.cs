/*
 * Keeps the editable list of group rows stored for one name, loaded through ConnGroupsCollection
 * into an ObservableCollection of BearbeitRowItemViewModel. Each row reports add, remove,
 * duplicate and favorite clicks back to handlers here. Those handlers insert numbered rows, remove
 * rows, copy one row's values into a new neighbour, or send a NavigateItemMessage through the
 * message broker. Removing a row triggers the collection's Remove handler, which passes the
 * removed group number to every remaining row and marks the grid changed. Update replaces all
 * stored groups for the name with the current rows, numbered in display order, and SaveAs stores
 * each row under another name.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Base;
using imos.Data;
using imos.Data.Model.Connections;
using imos.MVVMHelper;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements
{
    /// <summary>
    /// The row list is this grid's main state. DestroyRowCollection sets it to null, which is why
    /// BearbeitGruppenCount, AddNewBearbeitGruppen and Update check it before use.
    /// </summary>
    public class VerbinderBearbeitungsgruppenGridPropertyViewModel : BasePropertyGridViewModel, IGridExpandedStateRows
    {

        #region local

        /// <summary>
        /// The favorite combo that last raised a favorite click. SetPropertyGrid selects a name in
        /// it, and it stays null until the first click.
        /// </summary>
        private FavoriteComboBoxPropertyViewModel _favCombo;
        private ObservableCollection< BearbeitRowItemViewModel > _rowCollection;
        /// <summary>
        /// The name whose groups are loaded. It is stamped on new rows and used by Update to delete
        /// the stored groups before saving.
        /// </summary>
        private string _name;
        private BearbeitRowItemViewModel _rowSelected;
        /// <summary>
        /// Backs Enabled. It starts true and is changed through SetEnabled, which also raises the
        /// change notification.
        /// </summary>
        private bool _enable;

        #endregion

        #region constructor / destructor

        public VerbinderBearbeitungsgruppenGridPropertyViewModel( string verbinderName ) : base(  )
        {
            _name = verbinderName;
            _enable = true;
           
            // FillPropertyGrid creates the collection and subscribes to its CollectionChanged.
            FillPropertyGrid( verbinderName );
        }

        /// <summary>
        /// The collection handler is removed first, so the notifications raised while slots are
        /// nulled and the list is cleared no longer reach this object. Every row is then disposed
        /// and the collection dropped, leaving _rowCollection null until FillPropertyGrid builds a
        /// new one.
        /// </summary>
        private void DestroyRowCollection()
        {
            if( _rowCollection != null )
            {
                _rowCollection.CollectionChanged -= _rowCollection_CollectionChanged;
                for( int i = 0; i < _rowCollection.Count; i++ )
                {
                    if( _rowCollection[ i ] != null )
                    {
                        _rowCollection[ i ].OnFavoritClick -= rowItem_OnFavoritClick;
                        // Slots that are already null are skipped, so a list holding nulls is torn
                        // down without error.
                        _rowCollection[ i ].Dispose();
                        _rowCollection[ i ] = null;
                    }
                }

                // ObservableCollection.Clear raises a Reset notification even on an empty list,
                // and this guard skips that case.
                if( _rowCollection.Count > 0 )
                {
                    _rowCollection.Clear();
                }
                _rowCollection = null;
            }
        }

        protected override void Deinitialize()
        {
            DestroyRowCollection();
            base.Deinitialize();
        }

        #endregion

        #region Event Function

        /// <summary>
        /// Only removals are handled. Adds from loading, inserting and duplicating fall to the
        /// default branch and do not set DataChanged here; new rows carry their own DataChanged
        /// flag instead.
        /// </summary>
        private void _rowCollection_CollectionChanged( object sender, NotifyCollectionChangedEventArgs e )
        {
            var action = e.Action;

            switch( action )
            {
                case NotifyCollectionChangedAction.Remove:
                    {
                        // Only the first old item is read, because ObservableCollection's Remove
                        // and RemoveAt report a single removed item per event.
                        BearbeitRowItemViewModel removedItem = e.OldItems[ 0 ] as BearbeitRowItemViewModel;

                        // The removed row is already out of the list when this runs, so only the
                        // remaining rows receive its group number.
                        foreach( BearbeitRowItemViewModel rowItem in _rowCollection )
                            rowItem.NewGruppenummer( removedItem.GruppeNummerInt );

                        // Marks the grid itself as changed, so GetDataChanged reports true even
                        // when no remaining row is flagged.
                        DataChanged = true;
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region overwrite functions

        /// <summary>
        /// Rebuilds the rows from storage for the given name. It runs from the constructor and can
        /// be called again to reload.
        /// </summary>
        public override void FillPropertyGrid( string verbinderName )
        {
            // DestroyRowCollection also removes the CollectionChanged handler, so it is attached
            // again to the new collection below.
            DestroyRowCollection();

            // Loads the stored groups for verbinderName through ConnGroupsCollection, using the
            // base class's _sqlConnect.
            var _collection = ( new ConnGroupsCollection( _sqlConnect ) ).GetimosDataCollection( verbinderName );
            RowCollection = new ObservableCollection< BearbeitRowItemViewModel >();
            // The handler is attached before the rows are added, but it ignores Add actions, so
            // loaded rows start out unchanged.
            _rowCollection.CollectionChanged += _rowCollection_CollectionChanged;
            foreach( ConnGroups grp in _collection )
            {
                // Each loaded row gets the same four handlers as rows created later in
                // AddNewBearbeitGruppen.
                var bri = new BearbeitRowItemViewModel( grp );
                bri.OnAddNewRow += OnAddNewRowMethod;
                bri.OnRemoveRow += OnRemoveRowMethod;
                bri.OnDuplicateRow += OnDuplicateRowMethod;
                bri.OnFavoritClick += rowItem_OnFavoritClick;

                RowCollection.Add( bri );
            }
        }

        #endregion

        #region ComboBox Extra Data

        /// <summary>
        /// Removing the sender runs the collection's Remove handler, which renumbers through the
        /// remaining rows and marks the grid changed. A sender that is not a row finds nothing to
        /// remove.
        /// </summary>
        private void OnRemoveRowMethod( object sender, EventArgs e )
        {
            this.RowCollection.Remove( sender as BearbeitRowItemViewModel );
        }

        private void OnAddNewRowMethod( object sender, EventArgs e )
        {
            AddNewBearbeitGruppen();
        }

        /// <summary>
        /// Inserts a new row directly after the source row, then copies the source's copy/paste
        /// value into it. The duplicate takes the source's field values, while its position and
        /// number come from the insert.
        /// </summary>
        private void OnDuplicateRowMethod( object sender, EventArgs e )
        {
            var sourceRow = sender as BearbeitRowItemViewModel;
            if( sourceRow != null )
            {
                BearbeitRowItemViewModel newRow = AddNewBearbeitGruppen(sourceRow);
                if (newRow != null)
                {
                    object value = sourceRow.GetCopyPasteValue();
                    newRow.SetCopyPasteValue(value);
                }
            }
        }


        private SelectedObjItemType? getRight( FavoriteListType type )
        {
            SelectedObjItemType? right = null;
            if( type == FavoriteListType.WORKINGSTEPLIST )
            {
                right = SelectedObjItemType.DIAGNOSTICS;
            }
            return right;
        }

        /// <summary>
        /// Remembers the sending combo and asks the broker to navigate for that combo's type. It
        /// passes the selected item's name (empty when nothing is selected) and the combo itself as
        /// the callback handler. Nothing is sent when the type has no right or there is no broker.
        /// </summary>
        private void rowItem_OnFavoritClick( object sender, EventArgs e )
        {
            var propItem = sender as FavoriteComboBoxPropertyViewModel;
            SelectedObjItemType? right = HistoryTranslation.GetRight( propItem.FavoriteType );
            if( propItem != null && right.HasValue && this._messageBroker != null )
            {
                string workingpStep = string.Empty;

                if( propItem.SelectedItem != null )
                {
                    workingpStep = propItem.SelectedItem.Name;
                }

                // Kept so that a later SetPropertyGrid call can select a name in this combo.
                _favCombo = propItem;

                var navigateMsg = new NavigateItemMessage {
                    HistoryTreeCallbackHandler = propItem,
                    CurrentType = right.Value,
                    FieldId = propItem.FieldId,
                    FolderItem = workingpStep,
                    NewOne = true
                };
                _messageBroker.TryReceive< INavigateItemMessage >( navigateMsg );
            }
        }

        #endregion

        /// <summary>
        /// Selects the given name in the combo that last raised a favorite click. It does nothing
        /// before the first click.
        /// </summary>
        public void SetPropertyGrid( string name )
        {
            if( _favCombo != null )
            {
                _favCombo.SelectItemByName( name );
            }
        }

        public void AddNewBearbeitGruppen()
        {
            AddNewBearbeitGruppen(null);
        }

        /// <summary>
        /// Creates a row for a new, empty group under _name and either appends it or inserts it
        /// right after insertAfter. It returns null, creating nothing, while the row list is null.
        /// </summary>
        private BearbeitRowItemViewModel AddNewBearbeitGruppen(BearbeitRowItemViewModel insertAfter) {
            BearbeitRowItemViewModel newBearbeitRowItemViewModel = null;
            if (_rowCollection != null)
            {
                // pos is -1 both when insertAfter is null and when it is not in the list, and both
                // cases append.
                var pos = (insertAfter != null) ? RowCollection.IndexOf(insertAfter) : -1;
                var connGrp = new ConnGroups(_sqlConnect);
                connGrp.ReadEmptyFields();
                // Lfdnr is one-based. Inserting after the row at index 1 gives 1 + 2 = 3, the
                // third place; appending to 4 rows gives 4 + 1 = 5.
                connGrp.Lfdnr = (pos >= 0) ? pos+2 : BearbeitGruppenCount + 1;
                connGrp.Name = _name;
                connGrp.Conngroup = "CON_NULL";
                newBearbeitRowItemViewModel = new BearbeitRowItemViewModel( connGrp );
                // Flagging the new row as changed is what makes GetDataChanged report it.
                newBearbeitRowItemViewModel.DataChanged = true;
                newBearbeitRowItemViewModel.OnFavoritClick += rowItem_OnFavoritClick;
                newBearbeitRowItemViewModel.OnAddNewRow += OnAddNewRowMethod;
                newBearbeitRowItemViewModel.OnRemoveRow += OnRemoveRowMethod;
                newBearbeitRowItemViewModel.OnDuplicateRow += OnDuplicateRowMethod;
                newBearbeitRowItemViewModel.IsExpanded = true;

                if (pos >= 0) {
                    // pos is first advanced to the insert index, and every row from there on moves
                    // down one place, so its GruppeNummerInt is raised by one. With 5 rows and the
                    // source at index 1, the rows at indexes 2 to 4 are raised and the new row
                    // goes to index 2.
                    for (int index = ++pos; index < RowCollection.Count; index++) {
                        BearbeitRowItemViewModel bearbeitRowItem = RowCollection[index];
                        if (bearbeitRowItem != null) {
                            bearbeitRowItem.GruppeNummerInt++; 
                        }
                    }
                    // Inserting raises an Add notification, which the collection handler ignores.
                    RowCollection.Insert(pos, newBearbeitRowItemViewModel);
                } else
                {
                    RowCollection.Add( newBearbeitRowItemViewModel );
                }
            }
            return newBearbeitRowItemViewModel;
        }

        /// <summary>
        /// The removal runs only behind CheckBool's null check on the list. An index outside the
        /// list makes RemoveAt throw, and a successful removal goes through the Remove handler.
        /// </summary>
        public void RemoveBearbeitGruppe( int index )
        {
            if( imosLogging.CheckBool( _rowCollection != null,
                                        CoderE.UPDATE_VIEWMODEL,
                                        SeverityE.CONDITION,
                                        "VerbinderBearbeitungsgruppenGridPropertyViewModel.RemoveBearbeitGruppe(int): _rowCollection == <null>" ) )
            {
                RowCollection.RemoveAt( index );
            }
        }

        /// <summary>
        /// Gives 0 while the list is null. AddNewBearbeitGruppen uses this count to number appended
        /// rows.
        /// </summary>
        public int BearbeitGruppenCount
        {
            get
            {
                int ret = 0;
                if( imosLogging.CheckBool( _rowCollection != null,
                                             CoderE.UPDATE_VIEWMODEL,
                                             SeverityE.CONDITION,
                                             "VerbinderBearbeitungsgruppenGridPropertyViewModel.BearbeitGruppenCount.get: _rowCollection == <null>" ) )
                {
                    ret = _rowCollection.Count;
                }
                return ret;
            }
        }

        /// <summary>
        /// All stored groups for _name are deleted first, then every row is saved with Lfdnr
        /// renumbered 1, 2, 3 and so on in display order. Groups removed in the grid therefore
        /// vanish from storage, and gaps left by removals close. Nothing happens while the list is
        /// null.
        /// </summary>
        public void Update()
        {
            int i = 1;
            if( _rowCollection != null )
            {
                ConnGroupsCollection.Delete( _sqlConnect, _name );

                foreach( BearbeitRowItemViewModel rowItem in RowCollection )
                {
                    rowItem.ConnGroups.Lfdnr = i++;
                    rowItem.Save();
                }
                DataChanged = false;
            }
        }

        public object WorkflowStepCollectionChanged { get; set; }

        public void SaveAs( string newname )
        {
            
            // Each row saves itself under newname. The stored groups of _name stay as they are,
            // and no renumbering takes place.
            foreach ( BearbeitRowItemViewModel rowItem in RowCollection ) {
                
                rowItem.SaveAs(newname);
            }

            DataChanged = false;
        }

        /// <summary>
        /// Unlike the Enabled setter, this raises PropertyChanged for Enabled, so bindings only see
        /// changes made through this method.
        /// </summary>
        public void SetEnabled( bool value )
        {
            _enable = value;
            OnPropertyChanged( () => Enabled );
        }

        public bool Enabled
        {
            get { return _enable; }
            set { _enable = value; }
        }

        public ObservableCollection< BearbeitRowItemViewModel > RowCollection
        {
            get { return _rowCollection; }
            set
            {
                _rowCollection = value;
            }
        }

        public BearbeitRowItemViewModel RowSelected
        {
            get { return _rowSelected; }
            set { _rowSelected = value; }
        }

        #region DataChanged-überladung

        /// <summary>
        /// Reports a change when the base flag is set or any row is flagged. The loop stops at the
        /// first flagged row.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool tmp = base.GetDataChanged();
            foreach( BearbeitRowItemViewModel rootItem in _rowCollection )
            {
                if( rootItem.DataChanged )
                {
                    tmp = tmp || rootItem.DataChanged;
                    break;
                }
            }
            return tmp;
        }

        /// <summary>
        /// Passes the flag to every row. The grid's own base flag, set by the Remove handler, is
        /// cleared by Update and SaveAs instead.
        /// </summary>
        public override void SetChange( bool p )
        {
            foreach( BearbeitRowItemViewModel rootItem in _rowCollection )
            {
                rootItem.SetChange( p );
            }
        }

        #endregion


        #region ItemsHelper Methode's
        /// <summary>
        /// Returns a new list, so later changes to the row collection do not alter a list already
        /// handed out. The cast relies on each row being a GridRowItemViewModel.
        /// </summary>
        public IList<GridRowItemViewModel> ListProperties()
        {
            return new List<GridRowItemViewModel>((IEnumerable<GridRowItemViewModel>)_rowCollection);
        }

        /// <summary>
        /// Forwards funcElemen and reset to every row's SetListBauteilNummer. Nothing happens while
        /// the list is null.
        /// </summary>
        public void ChangeBauteilNummerCombo(int funcElemen, bool reset)
        {
            if( _rowCollection != null )
            {
                foreach( var row in _rowCollection )
                {
                    row.SetListBauteilNummer(funcElemen, reset);
                }
            }

        }

        /// <summary>
        /// Snapshot of the rows as a new list, read through RowCollection.
        /// </summary>
        public override List<GridRowItemViewModel> GetTableRowItems()
        {
            return this.RowCollection.ToList<GridRowItemViewModel>();
        }

        /// <summary>
        /// Reports that row items exist whether or not the list holds any rows.
        /// </summary>
        public override bool ExistsRowItems() {
          return true;
        }
        #endregion
    }

    /// <summary>
    /// Supplies the caption for text id 10311, with the given text as the fallback.
    /// </summary>
    public class VerbinderBearbeitungsgruppenGridPropertyTranslationViewModel : WPFFramework.HelperClassen.ViewModelBaseTranslate
    {
        public string Gruppenummer
        {
            get { return Translate( 10311, "Bearbeitungsgruppen zum Verbinder" ); }
        }
    }
}
