/*
 * Turns the selection attributes and type attributes of a connection set into editable rows of a
 * property grid group. FillAttributes, or SetCopyPasteValue, builds attrControls, sorts the rows
 * into RowCollection and fills each selection row's Hinzufugen list from the shared pool
 * _acl_UsableAttributes. The pool holds the attributes that no row has claimed yet. Picking an
 * attribute in a row takes it out of the pool and out of the other rows' lists, and removing a row
 * puts its attribute back. Save, SaveAs, change tracking and the new button all need
 * RowCollection, so one of the two builders must run first.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Connections;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements
{
    public class VerbindersetsMerkmalePropertyGridViewModel : GroupWithUserControlPropertyViewModel
    {
        private string _name;
        private ConnectionSet _connSet;
        /// <summary>
        /// Selection attributes of the set. The list is changed in place: AddConnSelAttr adds to
        /// it, row removal takes from it, and SetCopyPasteValue clears it.
        /// </summary>
        private ObservableCollection<IConnSelAttr> _acl_ConnSelAttr;
        /// <summary>
        /// Optional type attributes; null when the constructor gets none, and every use guards
        /// against that.
        /// </summary>
        private ObservableCollection<IConnTypeAttr> _acl_ConnTypeAttr;
        /// <summary>
        /// Unsorted rows gathered by the Insert methods; SortAttributeControls copies them into
        /// _rowCollection.
        /// </summary>
        private ObservableCollection<VerbindersetsMerkmaleRowItemViewModel> attrControls;
        /// <summary>
        /// Pool of attributes that no row uses yet. The same DataListElement objects are appended
        /// to the rows' Hinzufugen lists.
        /// </summary>
        private ObservableCollection<DataListElement> _acl_UsableAttributes;
        private ISQLConnect _sqlConnect;

        private ObservableCollection<VerbindersetsMerkmaleRowItemViewModel> _rowCollection;
        /// <summary>
        /// ObservableCollection für die Rows im DataGrid
        /// </summary>
        public ObservableCollection<VerbindersetsMerkmaleRowItemViewModel> RowCollection
        {
            get { return _rowCollection; }
            set { _rowCollection = value; }
        }


        private VerbindersetsMerkmaleRowItemViewModel _rowSelected;
        public VerbindersetsMerkmaleRowItemViewModel RowSelected
        {
            get { return _rowSelected; }
            set { _rowSelected = value; }
        }

        /// <summary>
        /// Accessor-Property für das Objekt für den ComboBoxEdit-Content
        /// </summary>
        private BasePropertyViewModel _value;
        public BasePropertyViewModel AttributeType
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                this.OnPropertyChanged(() => AttributeType);
            }
        }

        /// <summary>
        /// Before the rows are built, attrControls is null, so only the flag is stored and the rows
        /// and Properties are left alone.
        /// </summary>
        protected override void SetEnabled(bool value)
        {
            this._isEnabled = value;
            if(attrControls != null)
            {
                foreach (var item in attrControls)
                {
                    item.SetEnabled(value);
                }


                foreach (var item in Properties)
                {
                    item.Enabled = value;
                }
            }

            OnPropertyChanged(() => Enabled);
        }

        /// <summary>
        /// The constructor only stores its inputs and wires the new button; no rows exist until
        /// FillAttributes is called.
        /// </summary>
        public VerbindersetsMerkmalePropertyGridViewModel(ISQLConnect sqlConnect, string name, ConnectionSet connSet, 
            ObservableCollection<IConnSelAttr> acl_ConnSelAttr, ObservableCollection<IConnTypeAttr> acl_ConnTypeAttr = null)
        {
            this._sqlConnect = sqlConnect;

            this._connSet = connSet;
            this._acl_ConnSelAttr = acl_ConnSelAttr;
            this._acl_ConnTypeAttr = acl_ConnTypeAttr;
            this._isEnabled = true;
            this._name = name;

            this.ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;
            OnNewButtonClick += NewButtonClickMethod;
            IsExpanded = false;
        }

        #region Dispose Methods

        /// <summary>
        /// The new-button handler is detached before the rows are disposed, so a click cannot add a
        /// row to a collection that is being torn down.
        /// </summary>
        protected override void Deinitialize()
        {
            OnNewButtonClick -= NewButtonClickMethod;

            DisposeCollection();

            base.Deinitialize();
        }

        /// <summary>
        /// Nulling slots raises Replace and Clear raises Reset, and RowCollection_CollectionChanged
        /// ignores both. Disposal therefore does not touch _acl_ConnSelAttr or the pool.
        /// </summary>
        private void DisposeCollection()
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

        #endregion

        /// <summary>
        /// Selection rows are inserted before type-only rows, and each call starts a fresh
        /// attrControls.
        /// </summary>
        public void FillAttributes()
        {
            attrControls = new ObservableCollection<VerbindersetsMerkmaleRowItemViewModel>();

            InsertConnSelAttrControls();

            InsertConnTypeAttrControls();

            SortAttributeControls();
        }

        /// <summary>
        /// For each selection attribute, a type attribute with the same key decides the row. If
        /// that type attribute is hidden, no row is made. If it exists and is visible, the row is
        /// fixed, with no button and the key combo disabled. If there is none, the row is freely
        /// editable.
        /// </summary>
        private void InsertConnSelAttrControls()
        {
            foreach (var csa in _acl_ConnSelAttr)
            {
                IConnTypeAttr cta = _acl_ConnTypeAttr?.FirstOrDefault(item => item.Attribute.Equals(csa.Attribute));

                if ((cta == null) || !cta.Hidden)
                {
                    VerbindersetsMerkmaleRowItemViewModel control = new VerbindersetsMerkmaleRowItemViewModel(csa)
                    {
                        IsButtonVisible = (cta == null),
                        IsKeyComboEnabled = (cta == null),
                        AddConnSelAttrFunc = new VerbindersetsMerkmaleRowItemViewModel.AddConnSelAttrDelegate(AddConnSelAttr)
                    };

                    // Initializing is set while the row's key and list are filled, so
                    // OnSelectedAttributeAction ignores the selection made during setup.
                    using (new InFkt(() => control.Initializing = true, () => control.Initializing = false))
                    {
                        DataListElement dataListElement = new DataListElement();
                        dataListElement.Key = csa.Attribute;
                        dataListElement.Name = control.Name;
                        dataListElement.Data = control;

                        control.Key = csa.Attribute;
                        // A new row's list holds only its own attribute until
                        // SortAttributeControls appends the pool.
                        control.Hinzufugen = new ObservableCollection<DataListElement>();
                        control.Hinzufugen.Add(dataListElement);
                        control.SelectedAttribute = dataListElement;

                        // A row whose Name already appears among the rows or the Properties labels
                        // is dropped.
                        AddAttributeControl(control, ref attrControls);
                    }
                }
            }
        }

        /// <summary>
        /// Adds rows only for type attributes that are visible and have no selection attribute with
        /// the same key, so no key is shown twice. These rows are always fixed.
        /// </summary>
        private void InsertConnTypeAttrControls()
        {
            if (_acl_ConnTypeAttr != null)
            {
                foreach (var cta in _acl_ConnTypeAttr)
                {
                    if ((!cta.Hidden) && !_acl_ConnSelAttr.Any(item => item.Attribute.Equals(cta.Attribute)))
                    {
                        VerbindersetsMerkmaleRowItemViewModel control = new VerbindersetsMerkmaleRowItemViewModel(cta, _connSet.Name)
                        {
                            IsButtonVisible = false,
                            IsKeyComboEnabled = false,
                            AddConnSelAttrFunc = new VerbindersetsMerkmaleRowItemViewModel.AddConnSelAttrDelegate(AddConnSelAttr)
                        };

                        using (new InFkt(() => control.Initializing = true, () => control.Initializing = false))
                        {
                            DataListElement dataListElement = new DataListElement();
                            dataListElement.Key = cta.Attribute;
                            dataListElement.Name = control.Name;
                            dataListElement.Data = control;

                            control.Key = cta.Attribute;
                            control.Hinzufugen = new ObservableCollection<DataListElement>();
                            control.Hinzufugen.Add(dataListElement);
                            control.SelectedAttribute = dataListElement;

                            AddAttributeControl(control, ref attrControls);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The sort key puts fixed rows first and then orders by key. For example, a fixed row with
        /// key "B" gives "0B" and an editable row with key "A" gives "1A", so "0B" comes first.
        /// </summary>
        private void SortAttributeControls()
        {
            IEnumerable<VerbindersetsMerkmaleRowItemViewModel> oec = attrControls.OrderBy(item => ((item.IsButtonVisible ? '1' : '0') + item.Key));

            _rowCollection = new ObservableCollection<VerbindersetsMerkmaleRowItemViewModel>(oec);

            _rowCollection.CollectionChanged += RowCollection_CollectionChanged;

            // This must run after _rowCollection is assigned, because GetUsableAttributes leaves
            // out the names already used by rows.
            _acl_UsableAttributes = GetUsableAttributes();

            foreach (VerbindersetsMerkmaleRowItemViewModel item in _rowCollection)
            {
                // Only selection rows get the pool; type-only rows keep their single entry.
                if (item.ValueSnapin.ImosData is IConnSelAttr)
                {
                    item.Initializing = true;
                    AddUsableAttributes(item);
                    item.SetSelectedAttribute();
                    item.Initializing = false;
                }
            }
            this.OnPropertyChanged(() => RowCollection);
        }

        /// <summary>
        /// The pool entries are appended, and then Hinzufugen is replaced by a new collection
        /// sorted by Name rather than sorted in place.
        /// </summary>
        private void AddUsableAttributes(VerbindersetsMerkmaleRowItemViewModel control)
        {
            foreach (var item in _acl_UsableAttributes)
            {
                control.Hinzufugen.Add(item);
            }
            control.Hinzufugen = new ObservableCollection<DataListElement>(control.Hinzufugen.OrderBy(item => item.Name));
        }

        /// <summary>
        /// Builds the pool from every connection attribute read through _sqlConnect. Each name is
        /// translated from its Msgnum, and attributes whose translated name already labels a
        /// property or a row are skipped. The match is by name, not by key. Every element is
        /// expected to be a ConnAttr, or the cast throws.
        /// </summary>
        private ObservableCollection<DataListElement> GetUsableAttributes()
        {
            IEnumerable<IConnAttr> acl_Attr = ConnAttrCollection.GetStaticImosDataCollection(_sqlConnect);
            ObservableCollection<DataListElement> oc = new ObservableCollection<DataListElement>();
            foreach (IConnAttr icattr in acl_Attr)
            {
                ConnAttr item = (ConnAttr)icattr;
                string attrName = Translate(item.Msgnum, item.Attribute);
                if (!HasAttributeControl(attrName, _rowCollection))
                {
                    DataListElement dataListElement = new DataListElement();
                    dataListElement.Key = item.Attribute;
                    dataListElement.Name = attrName;
                    dataListElement.Data = item;
                    oc.Add(dataListElement);
                }
            }
            return oc;
        }

        /// <summary>
        /// Returns the first pool element with the given Key, or null.
        /// </summary>
        private DataListElement FindElement(string attribute)
        {
            DataListElement element = null;
            foreach (var listitem in _acl_UsableAttributes)
            {
                if (listitem.Key == attribute)
                {
                    element = listitem;
                    break;
                }
            }
            return element;
        }

        /// <summary>
        /// Returns 1 after wiring the row's add, remove and selection events and setting its image,
        /// or 0 if the name is already used.
        /// </summary>
        private int AddAttributeControl(VerbindersetsMerkmaleRowItemViewModel newControl, ref ObservableCollection<VerbindersetsMerkmaleRowItemViewModel> attrControls)
        {
            if (HasAttributeControl(newControl.Name, attrControls)) return 0;

            newControl.OnAddNewRow += OnAddNewRowMethod;
            newControl.OnRemoveRow += OnRemoveRowMethod;
            newControl.OnSelectedAttribute += OnSelectedAttributeAction;
            newControl.ValueSnapin.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNSET_ATTRIBUTES_ATTRIBUTE);
            attrControls.Add(newControl);
            return 1;
        }

        /// <summary>
        /// Removing the row raises CollectionChanged, and RowCollection_CollectionChanged does the
        /// bookkeeping. A sender that is not a row removes nothing.
        /// </summary>
        private void OnRemoveRowMethod(object sender, EventArgs e)
        {
            this.RowCollection.Remove(sender as VerbindersetsMerkmaleRowItemViewModel);
        }

        /// <summary>
        /// Compares display names, first with the group's Properties labels and then with the given
        /// rows' Name values.
        /// </summary>
        public bool HasAttributeControl(string str, ObservableCollection<VerbindersetsMerkmaleRowItemViewModel> attrControls)
        {
            foreach (var item in Properties)
            {
                if (item.Label == str) return true;
            }
            foreach (VerbindersetsMerkmaleRowItemViewModel item in attrControls)
            {
                if (item.Name == str) return true;
            }
            return false;
        }

        /// <summary>
        /// Adds csa unless an entry with the same Attribute key exists, and returns whether it was
        /// added. Rows call it through AddConnSelAttrFunc.
        /// </summary>
        private bool AddConnSelAttr(IConnSelAttr csa)
        {
            foreach (var item in _acl_ConnSelAttr)
            {
                if (item.Attribute==csa.Attribute) return false;
            }
            _acl_ConnSelAttr.Add(csa);
            return true;
        }

        /// <summary>
        /// Removes, from every other row's list, the first entry named like the row that just
        /// changed. This keeps an attribute selectable in one row only. The break right after
        /// Remove ends the loop before the changed collection's enumerator moves on.
        /// </summary>
        private void ResetUsableAttributes(VerbindersetsMerkmaleRowItemViewModel newGroup)
        {
            foreach (VerbindersetsMerkmaleRowItemViewModel vmVarWS in RowCollection)
            {
                if (vmVarWS != newGroup)
                {
                    foreach (DataListElement dataListElement in vmVarWS.Hinzufugen)
                    {
                        if (dataListElement.Name == newGroup.Name)
                        {
                            vmVarWS.Hinzufugen.Remove(dataListElement);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Skipped while the row is initializing or has no attribute data. Otherwise the new
        /// attribute joins the selection list, and the pool and the other rows' lists are updated.
        /// </summary>
        private void OnSelectedAttributeAction(object sender, EventArgs e)
        {
            VerbindersetsMerkmaleRowItemViewModel newGroup = sender as VerbindersetsMerkmaleRowItemViewModel;

            if (newGroup.Initializing) return;

            if (newGroup.AttributeData == null) return;

            AddConnSelAttr(newGroup.AttributeData);

            // The attribute the row had before goes back into the shared pool.
            MerkmaleEventArgs args = e as MerkmaleEventArgs;
            // The key must be non-empty and not already pooled, so re-selection never puts the
            // same attribute into the pool twice. The pool is then rebuilt sorted by Name.
            if ((args != null) && !string.IsNullOrEmpty(args.AttributeKey) && (FindElement(args.AttributeKey) == null))
            {
                _acl_UsableAttributes.Add(new DataListElement() { Index = args.AttributeIndex, Key = args.AttributeKey, Name = args.AttributeName });
                _acl_UsableAttributes = new ObservableCollection<DataListElement>(_acl_UsableAttributes.OrderBy(p => p.Name));
            }

            // The old attribute is restored before the new one is removed. When both keys are
            // equal, the element is added and then removed again, leaving the pool unchanged.
            DataListElement usedElement = FindElement(newGroup.AttributeData.Attribute);
            if (usedElement != null)
            {
                _acl_UsableAttributes.Remove(usedElement);
            }
            
            ResetUsableAttributes(newGroup);
        }

        /// <summary>
        /// Only Remove is handled; Add, Replace, Reset and Move do nothing.
        /// </summary>
        public void RowCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // ObservableCollection.Remove reports one item, so only OldItems[0] is read.
                    // The row is already gone from RowCollection, so the loop below does not reach
                    // it.
                    VerbindersetsMerkmaleRowItemViewModel oldItem = e.OldItems[0] as VerbindersetsMerkmaleRowItemViewModel;
                    
                    _acl_ConnSelAttr.Remove(oldItem.AttributeData);

                    foreach (VerbindersetsMerkmaleRowItemViewModel item in RowCollection)
                    {
                        if( oldItem.SelectedAttribute != null )
                        {
                            // Each remaining row gets its own new element for the freed attribute,
                            // and its list is rebuilt sorted by Name.
                            item.Hinzufugen.Add(new DataListElement()
                            {
                                Index = oldItem.SelectedAttribute.Index,
                                Key = oldItem.SelectedAttribute.Key,
                                Name = oldItem.SelectedAttribute.Name
                            });
                            item.Hinzufugen = new ObservableCollection<DataListElement>(item.Hinzufugen.OrderBy(p=> p.Name));
                        }
                    }

                    if (oldItem.SelectedAttribute != null)
                    {  
                        _acl_UsableAttributes.Add(new DataListElement() 
                        {
                            Index = oldItem.SelectedAttribute.Index,
                            Key = oldItem.SelectedAttribute.Key,
                            Name = oldItem.SelectedAttribute.Name
                        });
                        _acl_UsableAttributes = new ObservableCollection<DataListElement>(_acl_UsableAttributes.OrderBy(p => p.Name));

                        oldItem.OnSelectedAttribute -= OnSelectedAttributeAction;

                        // The group is marked changed only when the removed row had a selection.
                        DataChanged = true;
                    }

                    break;
            }
        }

        /// <summary>
        /// Creates an empty selection attribute named after the connection set and adds a row for
        /// it. The attribute joins _acl_ConnSelAttr only when a key is selected in that row.
        /// </summary>
        private void NewButtonClickMethod(object sender, EventArgs e)
        {
            ConnSelAttrItem csa = new ConnSelAttrItem(_sqlConnect);
            csa.ReadEmptyFields();
            csa.Name = _connSet.Name;
            AddNewVerbindersetsMerkmaleRow(csa);
        }

        /// <summary>
        /// Before the rows are built, _rowCollection is null, so the guard below fails and null is
        /// returned.
        /// </summary>
        private VerbindersetsMerkmaleRowItemViewModel AddNewVerbindersetsMerkmaleRow(IConnSelAttr csa)
        {
            return AddNewVerbindersetsMerkmaleRow(_rowCollection, csa);
        }

        /// <summary>
        /// A new row gets the selection, add and remove handlers and the whole current pool. It
        /// goes straight into the row collection, whose Add case does nothing.
        /// </summary>
        private VerbindersetsMerkmaleRowItemViewModel AddNewVerbindersetsMerkmaleRow(ICollection<VerbindersetsMerkmaleRowItemViewModel> rowCollection, IConnSelAttr csa)
        {
            VerbindersetsMerkmaleRowItemViewModel vm = null;
            if (imosLogging.CheckBool(rowCollection != null, CoderE.CC48, SeverityE.ERROR, "VerbindersetsMerkmalePropertyGridViewModel.AddNewVerbindersetsMerkmaleRow(ICollection<VerbindersetsMerkmaleRowItemViewModel>, IConnSelAttr): rowCollection == null"))
            {
                vm = new VerbindersetsMerkmaleRowItemViewModel(csa);
                vm.OnSelectedAttribute += OnSelectedAttributeAction;
                vm.OnAddNewRow += OnAddNewRowMethod;
                vm.OnRemoveRow += OnRemoveRowMethod;
                vm.Hinzufugen = new ObservableCollection<DataListElement>();
                AddUsableAttributes(vm);
                rowCollection.Add(vm);
            }
            return vm;
        }

        /// <summary>
        /// Type-attribute variant of the row factory; a row gets the button and key combo only when
        /// cta is null.
        /// </summary>
        private VerbindersetsMerkmaleRowItemViewModel AddNewVerbindersetsMerkmaleRow(IConnTypeAttr cta, string connSelName)
        {
            return AddNewVerbindersetsMerkmaleRow(_rowCollection, cta, connSelName);
        }

        private VerbindersetsMerkmaleRowItemViewModel AddNewVerbindersetsMerkmaleRow(ICollection<VerbindersetsMerkmaleRowItemViewModel> rowCollection, IConnTypeAttr cta, string connSelName)
        {
            VerbindersetsMerkmaleRowItemViewModel vm = null;
            if (imosLogging.CheckBool(rowCollection != null, CoderE.CC48, SeverityE.ERROR, "VerbindersetsMerkmalePropertyGridViewModel.AddNewVerbindersetsMerkmaleRow(ICollection<VerbindersetsMerkmaleRowItemViewModel>, IConnTypeAttr, string): rowCollection == null"))
            {
                vm = new VerbindersetsMerkmaleRowItemViewModel(cta, connSelName)
                {
                    IsButtonVisible = (cta == null),
                    IsKeyComboEnabled = (cta == null)
                };
                vm.OnSelectedAttribute += OnSelectedAttributeAction;
                vm.OnAddNewRow += OnAddNewRowMethod;
                vm.OnRemoveRow += OnRemoveRowMethod;
                vm.Hinzufugen = new ObservableCollection<DataListElement>();
                AddUsableAttributes(vm);
                rowCollection.Add(vm);
            }
            return vm;
        }

        /// <summary>
        /// A row's request for another row behaves like a click on the group's new button.
        /// </summary>
        private void OnAddNewRowMethod(object sender, EventArgs e)
        {
            NewButtonClickMethod(null, EventArgs.Empty);
        }

        /// <summary>
        /// Each row saves itself and clears its change flag; nothing happens before the rows exist.
        /// </summary>
        public void Save()
        {
            if (_rowCollection != null)
            {
                foreach (var item in RowCollection)
                {
                    item.Save();
                    item.SetChange(false);
                }
            }
        }

        public void SaveAs(string newName)
        {
            if (_rowCollection != null)
            {
                foreach (var item in RowCollection)
                {
                    item.SaveAs(newName);
                    item.SetChange(false);
                }
            }
        }

        /// <summary>
        /// The group counts as changed when its own flag or any row's flag is set.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool b = base.GetDataChanged();
            if (_rowCollection != null)
            {
                b = b || _rowCollection.Any(item => item.DataChanged);
            }
            return b;
        }

        /// <summary>
        /// Unlike GetDataChanged, only the rows are checked, so a change flagged on the group
        /// alone, such as removing a row, is not reported here.
        /// </summary>
        public bool IsModified()
        {
            bool b = false;
            if (_rowCollection == null) return b;
            foreach (var item in _rowCollection)
            {
                if (item.DataChanged)
                {
                    b = true;
                    break;
                }
            }
            return b;
        }

        protected override void SetChange(bool change)
        {
            base.SetChange(change);
            if (_rowCollection != null)
            {
                foreach (var item in RowCollection)
                {
                    item.SetChange(change);
                }
            }
        }

        public void ResetChanged()
        {
            SetChange(false);
            DataChanged = false;
        }

        #region CopyPaste

        /// <summary>
        /// A row with a selection gets "UniqueId.Key", so with UniqueId "A" and key "K" the id is
        /// "A.K". Other items use their own UniqueId, and null gives an empty string.
        /// </summary>
        private string GetUniqueId(ICopyPasteFunctionality copyPasteItem)
        {
            VerbindersetsMerkmaleRowItemViewModel item = copyPasteItem as VerbindersetsMerkmaleRowItemViewModel;
            return ((item != null) && (item.SelectedAttribute != null)) ? String.Format("{0}.{1}", item.UniqueId, item.SelectedAttribute.Key) : ((copyPasteItem != null) ? copyPasteItem.UniqueId : string.Empty);
        }

        /// <summary>
        /// Rows are keyed with GetUniqueId so that the values can be matched again when pasted.
        /// </summary>
        public override object GetCopyPasteValue()
        {
            return CopyPasteFunctionality.GetCopyPasteDictionary(this.RowCollection, GetUniqueId);
        }

        /// <summary>
        /// Rebuilds the rows from a pasted dictionary. The selection list is emptied, and one empty
        /// selection attribute is created for each entry's MerkmaleEventArgs key. The rows are
        /// rebuilt the way FillAttributes does it, and the pasted values are applied last, once the
        /// ids exist. Entries that are not dictionaries or have no ExtDataKey are skipped.
        /// </summary>
        public override void SetCopyPasteValue(object value)
        {
            Dictionary<string, object> dict = value as Dictionary<string, object>;
            if (imosLogging.CheckBool((dict != null), CoderE.CC48, SeverityE.WARN, "VerbindersetsMerkmalePropertyGridViewModel.SetCopyPasteValue(object): value is <null> or no Dictionary<string, object>"))
            {
                attrControls = new ObservableCollection<VerbindersetsMerkmaleRowItemViewModel>();
                if (_acl_ConnSelAttr != null)
                {
                    _acl_ConnSelAttr.Clear();
                }
                else
                {
                    _acl_ConnSelAttr = new ObservableCollection<IConnSelAttr>();
                }
                foreach (object item in dict.Values)
                {
                    Dictionary<string, object> dictElement = item as Dictionary<string, object>;
                    if (dictElement != null)
                    {
                        if (dictElement.ContainsKey(VerbindersetsMerkmaleRowItemViewModel.ExtDataKey))
                        {
                            MerkmaleEventArgs args = dictElement[VerbindersetsMerkmaleRowItemViewModel.ExtDataKey] as MerkmaleEventArgs;
                            // Keys covered by a type attribute are left out because the type row
                            // already shows them. When _acl_ConnTypeAttr is null every selection
                            // attribute is recreated.
                            if ((args != null) && ((_acl_ConnTypeAttr == null) || !_acl_ConnTypeAttr.Any(item2 => item2.Attribute.EqualsOrBothNull(args.AttributeKey))))
                            {
                                ConnSelAttrItem connSelAttr = new ConnSelAttrItem(_sqlConnect);
                                connSelAttr.ReadEmptyFields();
                                connSelAttr.Name = _name;
                                connSelAttr.Attribute = args.AttributeKey;
                                // Repeated keys in the pasted data are dropped here.
                                AddConnSelAttr(connSelAttr);
                            }
                        }
                    }
                }
                InsertConnSelAttrControls();
                InsertConnTypeAttrControls();
                SortAttributeControls();
                CopyPasteFunctionality.SetCopyPasteValues(dict, () => this.RowCollection, GetUniqueId);
            }
        }
        #endregion
    }
}
