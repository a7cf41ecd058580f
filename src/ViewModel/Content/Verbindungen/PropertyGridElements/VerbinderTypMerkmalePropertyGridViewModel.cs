/*
 * Builds an expandable property-grid group with one row view model for each attribute stored for a
 * connection type; the rows are loaded from the database by type name and sorted by attribute. A
 * shared pool, _merkmaleType, holds the attributes that no row has taken, and each new row
 * receives a copy of the pool as its choice list. When a row picks an attribute, is removed or
 * asks for a new row, the event handlers move entries between the pool and the other rows'
 * Hinzufugen lists. Update deletes the stored attributes for the type name and reinserts every
 * row, while SaveAs hands a new name to each row.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Connections;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Controls;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements
{
    /// <summary>
    /// Property grid group that contains a collection of connection type attributes.
    /// </summary>
    public class VerbinderTypMerkmalePropertyGridViewModel : GroupWithUserControlPropertyViewModel
    {
        /// <summary>
        /// Pool of attributes not yet taken by any row: it starts as every connection attribute and
        /// shrinks as rows claim entries. The handlers replace it with a new, name-sorted instance,
        /// so rows created afterwards copy the newer list.
        /// </summary>
        private ObservableCollection<DataListElement> _merkmaleType;
        private ObservableCollection<MerkmaleTypRowItemViewModel> _rowCollection;
        /// <summary>
        /// Connection type name used to load, delete and create the type attributes.
        /// </summary>
        private string _name;
        private MerkmaleRowItemViewModel _rowSelected;
        private BasePropertyViewModel _value;

        /// <summary>
        /// Database connection used for loading, for new ConnTypeAttr rows and for the delete in
        /// Update.
        /// </summary>
        private ISQLConnect _sqlConnect;
        /// <summary>
        /// All TypeAttributes 
        /// </summary>
        public ObservableCollection<MerkmaleTypRowItemViewModel> RowCollection
        {
            get
            {
                return _rowCollection;
            }
            set
            {
                _rowCollection = value;
            }
        }

        /// <summary>
        /// SelectedAttribute for adding attribute
        /// </summary>
        public MerkmaleRowItemViewModel RowSelected
        {
            get
            {
                return _rowSelected;
            }

            set
            {
                _rowSelected = value;
            }
        }

        /// <summary>
        /// Can be used as property for TypeAttributes
        /// </summary>
        public BasePropertyViewModel AttributeType
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                OnPropertyChanged(() => AttributeType);
            }
        }

        /// <summary>
        /// Changes Enabled of the group and of the attribute type
        /// </summary>
        protected override void SetEnabled(bool value)
        {
            _isEnabled = value;
            if (AttributeType != null)
            {
                AttributeType.Enabled = value;
            }
            OnPropertyChanged(() => Enabled);
        }

        /// <summary>
        /// DataChanged if any subcollections are changed
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool result = base.GetDataChanged();
            if(RowCollection != null)
            {
                // True if the base reports a change or any row does; when RowCollection is null,
                // only the base value counts.
                result = result || RowCollection.Any(item => item.DataChanged);
            }
            return result;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="funcElem">Codenr from translation</param>
        /// <param name="name">TypeName of connection</param>
        public VerbinderTypMerkmalePropertyGridViewModel(int funcElem, string name)
        {
        }

        /// <summary>
        /// Loads every connection attribute into the pool, then loads the type attributes stored
        /// under name and builds one row per attribute in attribute order; the group ends
        /// collapsed, unchanged and showing only the New button.
        /// </summary>
        public VerbinderTypMerkmalePropertyGridViewModel(ISQLConnect _sqlConnect, string name)
        {

            this._sqlConnect = _sqlConnect;
            _isEnabled = true;
            _merkmaleType = convertList(ConnAttrCollection.GetStaticImosDataCollection(_sqlConnect));
            _name = name;

            //Erstelle TypeAttributes
            IEnumerable<IConnTypeAttr> attrCollection = new ConnTypeAttrCollection(_sqlConnect)
                                                            .GetimosDataCollection(name);
            RowCollection = new ObservableCollection<MerkmaleTypRowItemViewModel>();
            var item = from s in attrCollection
                       orderby s.Attribute
                       select s;


            // Subscribed before the rows are added, so each Add sets DataChanged, which the reset
            // at the end of the constructor clears again.
            RowCollection.CollectionChanged += RowCollection_CollectionChanged;
            foreach (IConnTypeAttr line in item)
            {
                // Each row gets its own copy of the pool as it stands at that moment. Example:
                // with pool A, B, C and stored rows A and B, row A copies A, B, C and then A
                // leaves the pool; row B copies B, C and the pool keeps only C.
                MerkmaleTypRowItemViewModel merkmale =
                    new MerkmaleTypRowItemViewModel(new ObservableCollection<DataListElement>(_merkmaleType), line);
                // InFkt receives actions that set merkmale.Loading to true and back to false
                // around this block, in which the row is wired up, selects its item and joins the
                // collection.
                using (new InFkt(() => merkmale.Loading = true, () => merkmale.Loading = false))
                {
                    merkmale.OnSelectedAttribute += OnSelectedAttributeAction;
                    merkmale.OnAddNewRow += OnAddNewRowMethod;
                    merkmale.OnRemoveRow += OnRemoveRowMethod;
                    merkmale.SelectItem();
                    RowCollection.Add(merkmale);
                    // Takes this row's attribute out of the pool, so rows created later and the
                    // New button no longer offer it.
                    removeFromTypeAttr(line);
                }
            }

            DataChanged = false;
            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;
            OnNewButtonClick += NewButtonClickMethod;
            IsExpanded = false;
        }
        /// <summary>
        /// OnMethod for OnRemoveRow
        /// </summary>
        /// <param name="sender">Object which has raised the event</param>
        private void OnRemoveRowMethod(object sender, EventArgs e)
        {
            // Removal fires RowCollection_CollectionChanged, which returns the row's attribute to
            // the pool and to the other rows.
            RowCollection.Remove(sender as MerkmaleTypRowItemViewModel);
        }
        /// <summary>
        /// OnMethod for OnAddRow
        /// </summary>
        /// <param name="sender">Object which has raised the event</param>
        private void OnAddNewRowMethod(object sender, EventArgs e)
        {
            // A row's request for a new row follows the same path as the group's New button.
            NewButtonClickMethod(null, EventArgs.Empty);
        }

        protected override void Deinitialize()
        {
            // Rows are disposed before the base teardown runs.
            DestroyRowCollection();
            base.Deinitialize();
        }
        /// <summary>
        /// Deinitialize RowCollection viewmodel
        /// </summary>
        private void DestroyRowCollection()
        {
            if (RowCollection != null)
            {
                for (int i = 0; i < RowCollection.Count; i++)
                {
                    if (RowCollection[i] != null)
                    {
                        RowCollection[i].Dispose();
                        // Setting an entry to null raises a Replace change and Clear raises Reset;
                        // RowCollection_CollectionChanged handles neither, so the pool is not
                        // refilled during teardown.
                        RowCollection[i] = null;
                    }
                }
                if (RowCollection.Count > 0)
                {
                    RowCollection.Clear();
                }


                RowCollection = null;
            }
        }
        /// <summary>
        /// Converts list into DataListElement observable collection
        /// </summary>
        /// <param name="list">the list wich has to be converted</param>
        /// <returns></returns>
        private ObservableCollection<DataListElement> convertList(IEnumerable<IConnAttr> list)
        {
            ObservableCollection<DataListElement> newCollection = new ObservableCollection<DataListElement>();

            foreach (IConnAttr item in list)
            {
                // Key is the attribute, Index is its data type, and Name is what Translate returns
                // for Msgnum with the attribute as its second argument.
                newCollection
                    .Add(new DataListElement
                    {
                        Key = item.Attribute,
                        Index = item.DataType,
                        Name = Translate(item.Msgnum, item.Attribute)
                    });
            }
            return newCollection;
        }
        /// <summary>
        /// Removes item from TypeAttributes selection
        /// </summary>
        /// <param name="item">the given item</param>
        private void removeFromTypeAttr(IConnTypeAttr item)
        {
            // The break right after Remove is required, because continuing to enumerate the
            // modified collection would throw; only the first element with a matching key is
            // removed.
            foreach (DataListElement element in _merkmaleType)
                if (element.Key == item.Attribute)
                {
                    _merkmaleType.Remove(element);
                    break;
                }
        }
        /// <summary>
        /// Removes item from TypeAttributes selection
        /// </summary>
        /// <param name="attribute">the given attribute with the same key</param>
        private void removeFromTypeAttr(string attribute)
        {
            // Same removal by key as the overload above, for a key taken from a row's selection.
            foreach (DataListElement element in _merkmaleType)
                if (element.Key == attribute)
                {
                    _merkmaleType.Remove(element);
                    break;
                }
        }
        /// <summary>
        /// Method to remove or add the new selected attributes in other TypeAttribute collections
        /// </summary>
        /// <param name="sender">Object which has raised the event</param>
        public void RowCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Add only marks a change, while Remove also gives the row's attribute back; other
            // actions, such as Replace and Reset, leave everything unchanged.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    DataChanged = true;
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // Only the first removed item is handled, which matches the single-item Remove
                    // used by OnRemoveRowMethod.
                    MerkmaleTypRowItemViewModel item = e.OldItems[0] as MerkmaleTypRowItemViewModel;
                    if(item.SelectedAttribute != null)
                    {
                        // A new element copied from the selection is offered again to every
                        // remaining row and to the pool.
                        DataListElement dataElement = new DataListElement()
                        {
                            Index = item.SelectedAttribute.Index,
                            Key = item.SelectedAttribute.Key,
                            Name = item.SelectedAttribute.Name
                        };
                        foreach (MerkmaleTypRowItemViewModel typAttr in RowCollection)
                        {
                            typAttr.Hinzufugen.Add(dataElement);
                            // The list is replaced by a new name-sorted collection instead of
                            // being sorted in place, and SelectItem is then called on the row with
                            // its new list.
                            typAttr.Hinzufugen = new ObservableCollection<DataListElement>(from p in typAttr.Hinzufugen
                                                                                           orderby p.Name
                                                                                           select p);
                            typAttr.SelectItem();
                        }

                        _merkmaleType.Add(dataElement);
                        // The pool is re-sorted by name into a new instance, which rows created
                        // later copy.
                        _merkmaleType = new ObservableCollection<DataListElement>(from p in _merkmaleType
                                                                                  orderby p.Name
                                                                                  select p);
                    }

                    // Detaches the selection handler from the removed row.
                    item.OnSelectedAttribute -= OnSelectedAttributeAction;
                    DataChanged = true;
                    break;
            }
        }

        /// <summary>
        /// Method to remove or add the new selected attributes in other TypeAttribute collections
        /// </summary>
        /// <param name="sender">Object which has raised the event</param>
        private void OnSelectedAttributeAction(object sender, EventArgs e)
        {
            // Expects the sender to be a row of this group and the args to be MerkmaleEventArgs;
            // the args describe the element handed back, and item.SelectedAttribute is the
            // attribute just taken.
            MerkmaleTypRowItemViewModel item = sender as MerkmaleTypRowItemViewModel;
            MerkmaleEventArgs mea = e as MerkmaleEventArgs;

            DataListElement dataElement = new DataListElement()
            {
                Index = mea.AttributeIndex,
                Key = mea.AttributeKey,
                Name = mea.AttributeName
            };
            DataListElement newElement = dataElement;
            newElement = dataElement;

            // Example: a row switches from A to B while the pool holds B and C; the other rows
            // drop B and gain A, and the pool becomes A, C after sorting.
            foreach (MerkmaleTypRowItemViewModel typAttr in RowCollection)
            {
                if (typAttr != item)
                {
                    typAttr.Hinzufugen.Remove(item.SelectedAttribute);
                    // An empty AttributeName means nothing is handed back, so the other rows only
                    // lose the taken attribute.
                    if (!string.IsNullOrEmpty(mea.AttributeName))
                    {
                        typAttr.Hinzufugen.Add(newElement);
                        typAttr.Hinzufugen = new ObservableCollection<DataListElement>(from p in typAttr.Hinzufugen
                                                                                       orderby p.Name
                                                                                       select p);
                    }
                }
            }
            // The taken attribute leaves the pool by key; item.SelectedAttribute must be set at
            // this point.
            removeFromTypeAttr(item.SelectedAttribute.Key);

            if (!string.IsNullOrEmpty(mea.AttributeName))
            {
                _merkmaleType.Add(newElement);
            }

            _merkmaleType = new ObservableCollection<DataListElement>(from p in _merkmaleType
                                                                      orderby p.Name
                                                                      select p);
        }

        /// <summary>
        /// Add new TypeAttribute into collection
        /// </summary>
        /// <param name="sender">Object which has raised the event</param>
        private void NewButtonClickMethod(object sender, EventArgs e)
        {
            // A row is added only when rows exist and the pool still holds a free attribute; once
            // every attribute is taken, the New button does nothing.
            if (_rowCollection != null && _merkmaleType.Count > 0)
            {

                IsExpanded = true;
                // The new row starts from empty fields under this type's name and takes nothing
                // from the pool until it raises OnSelectedAttribute.
                ConnTypeAttr type = new ConnTypeAttr(_sqlConnect);
                type.ReadEmptyFields();
                type.Name = _name;
                MerkmaleTypRowItemViewModel merkmale =
                    new MerkmaleTypRowItemViewModel(new ObservableCollection<DataListElement>(_merkmaleType),
                    type);
                merkmale.OnSelectedAttribute += OnSelectedAttributeAction;
                merkmale.OnAddNewRow += OnAddNewRowMethod;
                merkmale.OnRemoveRow += OnRemoveRowMethod;
                // Adding raises CollectionChanged, which marks the group as changed.
                _rowCollection.Add(merkmale);
            }
        }

        /// <summary>
        /// Set if there are any changes ornore
        /// </summary>
        /// <param name="change">true if any changes</param>
        protected override void SetChange(bool change)
        {
            // Pushes the flag into every row; RowCollection must still exist, so this cannot
            // follow Deinitialize.
            DataChanged = change;
            foreach (MerkmaleTypRowItemViewModel item in RowCollection)
            {
                item.SetChange(change);
            }
        }
        /// <summary>
        /// Calls the update method of each TypeAttribute
        /// </summary>
        public void Update()
        {
            if (_rowCollection != null)
            {
                // Every stored attribute for the type name is deleted before each row inserts
                // itself, so the stored set is replaced by the current rows; inserting first would
                // let the delete remove them.
                ConnTypeAttrCollection.Delete(_sqlConnect, _name);
                foreach (MerkmaleTypRowItemViewModel item in RowCollection)
                {
                    item.Insert();
                }
            }
        }
        /// <summary>
        /// Calls the saveas method of each TypeAttribute
        /// </summary>
        public void SaveAs(string newName)
        {
            if (_rowCollection != null)
            {
                // Each row saves under newName; nothing stored under the old name is deleted here.
                foreach (MerkmaleTypRowItemViewModel item in RowCollection)
                {
                    item.SaveAs(newName);
                }
            }
        }
    }
}
