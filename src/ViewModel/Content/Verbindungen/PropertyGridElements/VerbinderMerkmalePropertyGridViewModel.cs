/*
 * Manages a grid of attribute rows stored for one name through ConnExtraCollection, where each row
 * picks one attribute. Combo2 holds the attributes still free, and each row gets its own copy of
 * that list as Hinzufugen. Picking, removing or adding rows moves entries between these lists,
 * which are re-sorted by name, keeping an attribute picked in one row out of the other rows'
 * lists. Rows are loaded not by the constructor but by the first NewComboData call, which needs
 * Combo2 set beforehand; later calls only refresh the rows' lists. Update and SaveAs write the
 * rows back, and copy/paste stores the AttributeType value and the rows under keys built from
 * UniqueId.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Connections;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using WPFFramework.ViewModel;


namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements
{
    public class VerbinderMerkmalePropertyGridViewModel : GroupWithUserControlPropertyViewModel
    {
        #region local variable
        private ObservableCollection<MerkmaleRowItemViewModel> _rowCollection;
        /// <summary>
        /// Name under which rows are loaded, created and deleted.
        /// </summary>
        private string _name;
        private MerkmaleRowItemViewModel _rowSelected;
        private BasePropertyViewModel _value;
        /// <summary>
        /// Attributes not taken by any row. Each re-sort replaces it with a new collection, so a
        /// reference taken earlier no longer follows later changes.
        /// </summary>
        private ObservableCollection<DataListElement> _combo2;
        /// <summary>
        /// Connection used to load, create and delete the rows.
        /// </summary>
        private ISQLConnect _sqlConnect;
        #endregion
        #region Constructor and Destructor
        public VerbinderMerkmalePropertyGridViewModel( int funcElem, string name ) : base()
        {
            
        }

        /// <summary>
        /// Stores only the connection and name. Rows come later from NewComboData, and until then
        /// the New button does nothing, because NewButtonClickMethod needs a row list.
        /// </summary>
        public VerbinderMerkmalePropertyGridViewModel( ISQLConnect _sqlConnect, string name ) : base()
        {
            this._sqlConnect = _sqlConnect;
            _isEnabled = true;

            // Daten merken für das Anlegen neuer Zeilen
            _name = name;

            this.ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;
            
            // Event Handler Subscrition
            this.OnNewButtonClick += NewButtonClickMethod;
            
            this.IsExpanded = false;
        }

        /// <summary>
        /// Disposes each non-null row, then clears and drops the list. Because NewComboData loads
        /// whenever the list is null, a later call to it would load the rows again.
        /// </summary>
        private void DestroyRowCollection()
        {
            if (_rowCollection != null)
            {
                for (int i = 0; i < _rowCollection.Count; i++)
                {
                    if (_rowCollection[i] != null)
                    {
                        _rowCollection[i].Dispose();
                        _rowCollection[i] = null;
                    }
                }

                if (_rowCollection.Count > 0)
                {
                    _rowCollection.Clear();
                }
                _rowCollection = null;
            }
        }

        protected override void Deinitialize()
        {
            DestroyRowCollection();
            // The New-button handler is removed so that a click after teardown no longer reaches
            // this object.
            this.OnNewButtonClick -= NewButtonClickMethod;
            base.Deinitialize();
        }

        #endregion

        #region ComboBox Extra Vereinfachung

        /// <summary>
        /// Runs when a row picks an attribute. The row's new SelectedAttribute leaves the free list
        /// and every other row's list. When the event arguments carry a name, that attribute is
        /// added to both and the lists are re-sorted by name.
        /// </summary>
        private void OnSelectedAttributeAction( object sender, EventArgs e )
        {
            var parent = sender as MerkmaleRowItemViewModel;
            var args = e as MerkmaleEventArgs;

            // FindElement returns null when no key matches, and removing null then changes
            // nothing.
            _combo2.Remove(FindElement(parent.SelectedAttribute.Key));

            foreach( MerkmaleRowItemViewModel item in this.RowCollection )
            {
                if( item != parent )
                {
                    item.Hinzufugen.Remove( parent.SelectedAttribute );

                    if( !string.IsNullOrEmpty( args.AttributeName ) )
                    {
                        var eleme = new DataListElement { Index = args.AttributeIndex, Key = args.AttributeKey, Name = args.AttributeName };
                        item.Hinzufugen.Add( eleme );   
                        // Sorting builds and assigns a new collection rather than reordering the
                        // existing one in place.
                        item.Hinzufugen = new ObservableCollection<DataListElement>(item.Hinzufugen.OrderBy(p => p.Name));
                    }
                }
            }
            if( !string.IsNullOrEmpty( args.AttributeName ) )
            {
                _combo2.Add( new DataListElement { Index = args.AttributeIndex, Key = args.AttributeKey, Name = args.AttributeName } );
                _combo2 = new ObservableCollection<DataListElement>( _combo2.OrderBy( p => p.Name ) );
            }
        }

        /// <summary>
        /// Adds only mark the grid changed. A removal hands the removed row's attribute back to
        /// every remaining row and to the free list, each re-sorted by name, and unhooks that row's
        /// selection handler; a row without an attribute gives nothing back. Clear raises Reset,
        /// which is ignored.
        /// </summary>
        public void RowCollection_CollectionChanged( object sender, NotifyCollectionChangedEventArgs e )
        {
            
            switch( e.Action )
            {
                case NotifyCollectionChangedAction.Add:
                    this.DataChanged = true;
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // ObservableCollection's Remove and RemoveAt report one old item, so the first
                    // entry is the removed row.
                    MerkmaleRowItemViewModel rowElement = e.OldItems[ 0 ] as MerkmaleRowItemViewModel;
                    foreach( MerkmaleRowItemViewModel item in this.RowCollection )
                    {
                        if (rowElement.SelectedAttribute != null)
                        {
                            // A fresh DataListElement with the same index, key and name is added,
                            // not the removed row's own instance.
                            item.Hinzufugen.Add(new DataListElement { Index = rowElement.SelectedAttribute.Index, Key = rowElement.SelectedAttribute.Key, Name = rowElement.SelectedAttribute.Name });
                            // sortieren...
                            item.Hinzufugen = new ObservableCollection<DataListElement>(item.Hinzufugen.OrderBy(p => p.Name));
                        }
                    }
                    if( rowElement.SelectedAttribute != null )
                    {
                        this._combo2.Add( new DataListElement { Index=rowElement.SelectedAttribute.Index, Key=rowElement.SelectedAttribute.Key, Name=rowElement.SelectedAttribute.Name } );
                        this._combo2 = new ObservableCollection<DataListElement>( this._combo2.OrderBy( p => p.Name ) );
                        rowElement.OnSelectedAttribute -= OnSelectedAttributeAction;
                    }
                    this.DataChanged = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Linear search of Combo2 by Key that returns the first match or null. Combo2 must be set
        /// before this is called.
        /// </summary>
        private DataListElement FindElement( string attribute )
        {
            DataListElement ele = null;
            foreach( var x in Combo2 )
            {
                if( x.Key == attribute )
                {
                    ele = x;
                    break;
                }
            }
            return ele;
        }

        /// <summary>
        /// On the first call, while the list is null, this loads the stored rows for _name and
        /// gives each row its own copy of the free list plus the matching SelectedAttribute. Later
        /// calls rebuild each row's list from the current free list and put the row's own attribute
        /// at the front when it is no longer free, so each row still lists its selection.
        /// </summary>
        public void NewComboData()
        {
            if( this.RowCollection == null )
            {
                this.RowCollection = new ObservableCollection<MerkmaleRowItemViewModel>();
                // Combo2 must already be filled, because every loaded attribute is looked up in
                // it.
                var collection = new ConnExtraCollection( _sqlConnect ).GetimosDataCollection( _name );
                foreach( var merkmal in collection )
                {
                    ConnExtra connExtra = (ConnExtra)merkmal;
 
                    MerkmaleRowItemViewModel mrvm = new MerkmaleRowItemViewModel( connExtra );
                    mrvm.OnAddNewRow += OnAddNewRowMethod;
                    mrvm.OnRemoveRow += OnRemoveRowMethod;
                    mrvm.OnSelectedAttribute += OnSelectedAttributeAction;
                    // Loading stays true while Hinzufugen and SelectedAttribute are assigned, and
                    // is reset once the row is in the list.
                    mrvm.Loading = true;
                    mrvm.Hinzufugen = new ObservableCollection<DataListElement>( this._combo2 );
                    // An attribute key missing from Combo2 leaves the row with no selection.
                    mrvm.SelectedAttribute = FindElement( connExtra.Attribute );
                    _rowCollection.Add( mrvm );
                    mrvm.Loading = false;
                }
                this.RowCollection.CollectionChanged += RowCollection_CollectionChanged; // Event erst nach dem Laden der Zeilen hinzufügen
                // Loading the stored rows counts as an unchanged state.
                this.DataChanged = false;
                
            }
            else
            {
                foreach( MerkmaleRowItemViewModel rowItem in this.RowCollection )
                {
                    // A row without a selection, or whose selection is still free, gets a plain
                    // copy; otherwise its selection is put at index 0 of the copy. For example, a
                    // free list of A and C and a row holding B gives B, A, C.
                    if( rowItem.SelectedAttribute == null || this._combo2.Contains( rowItem.SelectedAttribute ) )
                    {
                        rowItem.Hinzufugen = new ObservableCollection<DataListElement>(this._combo2);
                    }
                    else
                    {
                        ObservableCollection<DataListElement> temp = new ObservableCollection<DataListElement> (this._combo2);
                        temp.Insert(0, rowItem.SelectedAttribute);
                        rowItem.Hinzufugen = temp;
                    }
                }
            }
        }

        /// <summary>
        /// Removing the row runs the Remove branch of RowCollection_CollectionChanged, which frees
        /// its attribute.
        /// </summary>
        private void OnRemoveRowMethod( object sender, EventArgs e )
        {
            this.RowCollection.Remove( sender as MerkmaleRowItemViewModel );
        }

        /// <summary>
        /// A row's own add request takes the same path as the group's New button.
        /// </summary>
        private void OnAddNewRowMethod( object sender, EventArgs e )
        {
            NewButtonClickMethod( null, EventArgs.Empty );
        }

        /// <summary>
        /// Appends an empty row for _name only when the rows are loaded and at least one attribute
        /// is free. The new row starts with no selection and a copy of the free list, and its Add
        /// notification marks the grid changed.
        /// </summary>
        private void NewButtonClickMethod( object sender, EventArgs e )
        {
            if (_rowCollection != null && _combo2 != null && _combo2.Count > 0 )
            {
                this.IsExpanded = true;
                ConnExtra connExtra = new ConnExtra( _sqlConnect );
                connExtra.ReadEmptyFields();
                connExtra.Name = _name;
                MerkmaleRowItemViewModel mrvmNew = new MerkmaleRowItemViewModel( connExtra );
                mrvmNew.OnAddNewRow += OnAddNewRowMethod;
                mrvmNew.OnRemoveRow += OnRemoveRowMethod;
                mrvmNew.OnSelectedAttribute += OnSelectedAttributeAction;
                mrvmNew.Hinzufugen = new ObservableCollection<DataListElement>( this._combo2 );
                _rowCollection.Add( mrvmNew );
            }
        }
        #endregion

        /// <summary>
        /// The flag is passed on to AttributeType, so AttributeType must be set before this is
        /// called.
        /// </summary>
        protected override void SetEnabled( bool value )
        {
            _isEnabled = value;
            AttributeType.Enabled = value;
            OnPropertyChanged( () => Enabled );
        }

        #region Property
        public ObservableCollection<MerkmaleRowItemViewModel> RowCollection
        {
            get { return _rowCollection; }
            set
            {
                _rowCollection = value;
            }
        }

        public MerkmaleRowItemViewModel RowSelected
        {
            get { return _rowSelected; }
            set { _rowSelected = value; }
        }

        public BasePropertyViewModel AttributeType
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                OnPropertyChanged( () => AttributeType );
            }
        }

        public ObservableCollection<DataListElement> Combo2
        {
            get
            {
                return _combo2; ;
            }
            set
            {
                _combo2 = value;
            }
        }


        #endregion

        #region DataChanged handling
        /// <summary>
        /// Sets this grid's flag and every row's flag to the same value.
        /// </summary>
        protected override void SetChange( bool change )
        {
            this.DataChanged = change;
            foreach( MerkmaleRowItemViewModel row in RowCollection )
            {
                row.SetChange(change);
            }
        }

        /// <summary>
        /// Reports a change when the base flag is set or any row is flagged. A null row list counts
        /// as no row change.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool tmp = base.GetDataChanged();
            if( RowCollection != null )
            {
                tmp = tmp || RowCollection.Any( item => item.DataChanged );
            }
            return tmp;
        }
        #endregion

        /// <summary>
        /// All stored rows for _name are deleted first, then each row writes itself, so rows
        /// removed in the grid disappear from storage. Afterwards every flag is cleared. Nothing
        /// happens before the rows are loaded.
        /// </summary>
        public void Update()
        {
            if( _rowCollection != null )
            {
                ConnExtraCollection.Delete( _sqlConnect, _name );
                foreach( var item in RowCollection )
                {
                    item.Update();
                }
                SetChange( false );
            }
        }

        /// <summary>
        /// Each row stores itself under newName, while the rows of _name stay as they are.
        /// </summary>
        public void SaveAs( string newName )
        {
            if( _rowCollection != null )
            {
                foreach( var row in RowCollection )
                {
                    row.SaveAs( newName );
                }
                SetChange( false );
            }
        }

        /// <summary>
        /// Key UniqueId plus [0] holds the AttributeType value, written only when AttributeType
        /// supports copy/paste. Key UniqueId plus [1] holds the rows' dictionary.
        /// </summary>
        public override object GetCopyPasteValue()
        {
            var value = new Dictionary<string, object>();

            var property = this.AttributeType as ICopyPasteFunctionality;
            if (property != null)
                value.Add(this.UniqueId + "[0]", property.GetCopyPasteValue());

            value.Add(this.UniqueId + "[1]", RowCollection.GetCopyPasteDictionaryWithRowIds());

            return value;
        }

        /// <summary>
        /// Reads the same two keys that GetCopyPasteValue writes. The [0] key is read only when
        /// AttributeType supports copy/paste, and a missing key makes the dictionary indexer throw.
        /// </summary>
        public override void SetCopyPasteValue(object value)
        {
            var dict = value as Dictionary<string, object>;
            if (imosLogging.CheckBool(dict != null,
                                      CoderE.UPDATE_VIEWMODEL,
                                      SeverityE.WARNING,
                                      "VerbinderMerkmalePropertyGridViewModel.SetCopyPasteValue(object): value is <null> or no Dictionary<string, object>"))
            {
                var property = this.AttributeType as ICopyPasteFunctionality;
                if (property != null)
                    property.SetCopyPasteValue(dict[this.UniqueId + "[0]"]);

                var itemDict = dict[this.UniqueId + "[1]"] as Dictionary<string, object>;
                if (itemDict != null)
                {
                    // The rows are cleared and then re-added through the New-button path. That
                    // path adds nothing when no free attributes remain, and the loop then stops
                    // early.
                    while (RowCollection.Count > 0) RowCollection.RemoveAt(RowCollection.Count - 1);
                    // Each RemoveAt above raised its own Remove notification, so the removed rows'
                    // attributes are free again before rows are re-added, and count is 0 here.
                    var count = RowCollection.Count; 
                    var neededCount = dict[this.UniqueId + "[1]"] as Dictionary<string, object>;
                    int needed = neededCount.Count();
                    if(needed != 0) {
                        // count is refreshed from RowCollection after each click. New rows take no
                        // attribute from the free list, so rows keep being added up to needed
                        // while any attribute is free; with no free attribute, the first click
                        // adds nothing and the loop stops at 0 rows.
                        for (; count < needed ; count = RowCollection.Count)
                        {
                            NewButtonClickMethod(null, EventArgs.Empty);
                            if (RowCollection.Count == count) break;
                        }
                    }
                    // The rows are passed as a delegate, so the values land on the rebuilt rows,
                    // matched by row id.
                    itemDict.SetCopyPasteValuesWithRowIds(() => RowCollection);
                }
            }
        }
    }
}
