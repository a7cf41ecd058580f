/*
 * Builds the property-grid view models that edit one dimensioning primitive record and its ordered
 * list of dimension chains. DimensioningPropertyGridViewModel reads the primitive by name and
 * builds two groups: a general-settings group, and an expander group that wraps
 * DimChainListPropertyGridViewModel. That list model loads the chain rows for the primitive's Id
 * and routes each row's add, remove, duplicate and move events back to itself. It renumbers the
 * rows whenever the collection changes. Saving runs top-down: the primitive is updated or inserted
 * first, then the chain rows are written. Deleting runs the other way: dimension objects first,
 * then chains, then the primitive.
 */
using ElementManagerControl.ViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Dimensioning;
using imos.MVVMHelper;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Expander group that hosts the chain list grid as its SnapIn and shows a New button that
    /// appends a chain row.
    /// </summary>
    public class DimChainListPropertyGridExpanderViewModel : GroupWithUserControlPropertyViewModel
    {
        /// <summary>
        /// The SnapIn cast with as: null when the constructor's argument checks failed and SnapIn
        /// was never set, which is why every member below checks it for null.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        private DimChainListPropertyGridViewModel DimChainListGrid
        {
            get { return SnapIn as DimChainListPropertyGridViewModel; }
        }

        /// <summary>
        /// Backing field shared by Enabled and SetEnabled; it starts true.
        /// </summary>
        private bool _enabled = true;

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public DimChainListPropertyGridExpanderViewModel(ISQLConnect sqlConnect, IDimPrim dimPrim)
        {
            // The body runs only when both CheckBool calls return true; because of &&, the dimPrim
            // check is not made once the sqlConnect check has failed, and the object is then left
            // without a grid.
            if (imosLogging.CheckBool(sqlConnect != null, CoderE.FREM1, SeverityE.ERROR, 
                "DimChainListPropertyGridExpanderViewModel(ISQLConnect, IDimPrim): sqlConnect == <null>")
                && imosLogging.CheckBool(dimPrim != null, CoderE.FREM1, SeverityE.ERROR, 
                "DimChainListPropertyGridExpanderViewModel(ISQLConnect, IDimPrim): dimPrim == <null>"))
            {
                var dimChainListGrid = new DimChainListPropertyGridViewModel(sqlConnect, dimPrim);
                // Rows are loaded before the grid becomes the SnapIn. FillPropertyGrid ignores the
                // name and loads by dimPrim.Id.
                dimChainListGrid.FillPropertyGrid(dimPrim.Name);

                SnapIn = dimChainListGrid;

                ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;

                // Subscribed here and removed in Deinitialize; the two must stay paired.
                OnNewButtonClick += OnAddNewRowMethod;

                // Starts collapsed; OnAddNewRowMethod expands it when a row is added.
                IsExpanded = false;
            }
        }

        public override bool Enabled
        {
            get { return _enabled; }
            // Only updates this expander's flag; unlike SetEnabled, it does not forward the value
            // to the grid.
            set { SetProperty(ref _enabled, value, () => Enabled); }
        }

        protected override void Deinitialize()
        {
            OnNewButtonClick -= OnAddNewRowMethod;
            base.Deinitialize();
        }

        /// <summary>
        /// Reloads the rows from the database, replacing the current collection and any unsaved row
        /// edits in it.
        /// </summary>
        public void RefreshDimChainListGrid()
        {
            if (DimChainListGrid != null)
            {
                DimChainListGrid.RefreshDimChainList();
            }
        }

        private void OnAddNewRowMethod(object sender, EventArgs e)
        {
            // Expands first so the newly added row is visible in the opened group.
            IsExpanded = true;
            if (DimChainListGrid != null)
            {
                DimChainListGrid.AddNewDimChain();
            }
        }

        public void SaveData()
        {
            if (DimChainListGrid != null)
            {
                DimChainListGrid.SaveData();
                // The grid's SaveData already clears its own flags through SetChange(false); this
                // also clears the expander's flag.
                DataChanged = false;
            }
        }

        public void SaveAs(int prim_id)
        {
            if (DimChainListGrid != null)
            {
                DimChainListGrid.SaveAs(prim_id);
                DataChanged = false;
            }
        }

        /// <summary>
        /// Static cascade delete of all chains of a primitive and their dimension objects; it needs
        /// no instance.
        /// </summary>
        public static int DeleteData(ISQLConnect sqlConnect, int prim_id)
        {
            return DimChainListPropertyGridViewModel.DeleteData(sqlConnect, prim_id);
        }

        /// <summary>
        /// Change state lives in the grid, so the flag is forwarded there.
        /// </summary>
        protected override void SetChange(bool changed)
        {
            if (DimChainListGrid != null)
            {
                DimChainListGrid.SetChange(changed);
            }
        }

        protected override void SetEnabled(bool value)
        {
            // Sets the inherited _isEnabled and the local _enabled, with notification, then passes
            // the value on to the grid.
            _isEnabled = value;
            SetProperty(ref _enabled, value, () => Enabled);
            
            if (DimChainListGrid != null)
            {
                DimChainListGrid.SetEnabled(value);
            }
        }
    }

    /// <summary>
    /// Exposes fixed label texts as bindable properties, each obtained through Translate with a
    /// text id and a default string.
    /// </summary>
    public class DimChainTranslationPropertyGridViewModel : ViewModelBaseTranslate
    {
        public string Nr
        {
            get { return Translate(6203, "Nr."); }
        }
        public string Description
        {
            get { return Translate(1220, "Beschreibung"); }
        }
        public string DimType
        {
            get { return Translate(21160, "Bemassungstyp"); }
        }
        public string DimStyle
        {
            get { return Translate(21161, "Bemassungsstil"); }
        }
        public string Layer
        {
            get { return Translate(21162, "Layer"); }
        }
        public string Grouping
        {
            get { return Translate(21163, "Gruppierung"); }
        }
        public string Position
        {
            get { return Translate(3905, "Position"); }
        }
        public string Orientation
        {
            get { return Translate(21164, "Orientierung"); }
        }
        public string OptimGroup
        {
            get { return Translate(21165, "Optimierungsgruppe"); }
        }
    }

    /// <summary>
    /// Editable list of dimension chain rows for one primitive. It loads, orders, numbers and
    /// persists the rows.
    /// </summary>
    public class DimChainListPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Its Id selects which chains are loaded. It is also written into new rows as Prim_Id and
        /// used by SaveData to delete the stored chains.
        /// </summary>
        protected IDimPrim _dimPrim;
        private bool _enabled = true;
        public bool Enabled
        {
            get { return _enabled; }
            set { SetProperty(ref _enabled, value, () => Enabled); }
        }


        /// <summary>
        /// The setter only swaps the field; the CollectionChanged subscription is made in
        /// FillDimChainList, not here.
        /// </summary>
        private ObservableCollection<DimChainItemPropertyGridViewModel> _rowCollection;
        public ObservableCollection<DimChainItemPropertyGridViewModel> RowCollection
        {
            get { return _rowCollection; }
            set { _rowCollection = value; }
        }

        /// <summary>
        /// Plain field-backed selection with no change notification.
        /// </summary>
        private DimChainItemPropertyGridViewModel _rowSelected;
        public DimChainItemPropertyGridViewModel RowSelected
        {
            get { return _rowSelected; }
            set { _rowSelected = value; }
        }

        public DimChainListPropertyGridViewModel(ISQLConnect sqlConnect, IDimPrim dimPrim)
        {
            _sqlConnect = sqlConnect;
            _dimPrim = dimPrim;
        }

        /// <summary>
        /// Unsubscribing first keeps the Replace and Reset events raised by nulling entries and by
        /// Clear from reaching the handler, whose RefreshNumbers would read DimChain on null
        /// entries.
        /// </summary>
        private void DestroyRowCollection()
        {
            if (_rowCollection != null)
            {
                _rowCollection.CollectionChanged -= _rowCollection_CollectionChanged;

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
            base.Deinitialize();
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private void FillDimChainList()
        {
            // Detaches the old collection so that its later changes no longer reach the handler.
            if (_rowCollection != null)
            {
                _rowCollection.CollectionChanged -= _rowCollection_CollectionChanged;
                _rowCollection = null;
            }
            if (_dimPrim != null)
            {
                // Building the collection from an enumerable fills it without raising
                // CollectionChanged, so loaded rows are not marked as changed.
                var rows = new ObservableCollection<DimChainItemPropertyGridViewModel>(
                    new DimChainCollection(_sqlConnect).GetimosDataCollection(_dimPrim.Id)
                    .Select(item =>
                    {
                        var x = new DimChainItemPropertyGridViewModel(item);
                        // Every loaded row gets the same five handlers that AddNewDimChain
                        // attaches; keep both lists in step.
                        x.OnAddNewRow += OnAddNewRowMethod;
                        x.OnRemoveRow += OnRemoveRowMethod;
                        x.OnDuplicateRow += OnDuplicateRowMethod;
                        x.OnArrowUpButtonClick += OnArrowUpButtonClickEvent;
                        x.OnArrowDownButtonClick += OnArrowDownButtonClickEvent;

                        return x;
                    }));

                _rowCollection = rows;
                // Subscribed only after the initial fill, for the same reason: loading must not
                // flag rows or trigger renumbering.
                _rowCollection.CollectionChanged += _rowCollection_CollectionChanged;

                foreach (var row in rows)
                {
                    row.FillGroupProperty_DimObject(_sqlConnect);
                }
            }
        }

        /// <summary>
        /// Add marks each new row changed. Remove marks the list itself changed, because
        /// GetDataChanged no longer sees the removed row. Move sets no flag here; the arrow
        /// handlers set DataChanged themselves. Every action, including Move, ends in
        /// RefreshNumbers.
        /// </summary>
        private void _rowCollection_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e != null)
            {
                switch (e.Action)
                {
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                        foreach (var item in e.NewItems)
                        {
                            ((DimChainItemPropertyGridViewModel)item).SetChange(true);
                        }

                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:

                        SetChange(true);
                        break;
                }

                RefreshNumbers();
            }
        }

        /// <summary>
        /// The property changes because the collection instance is replaced, so bindings must be
        /// told to re-read it.
        /// </summary>
        public void RefreshDimChainList()
        {
            FillDimChainList();
            OnPropertyChanged(() => RowCollection);
        }

        private void OnAddNewRowMethod(object sender, EventArgs e)
        {
            AddNewDimChain();
        }

        private void OnRemoveRowMethod(object sender, EventArgs e)
        {
            // The removal raises a Remove event, which marks the list changed and renumbers the
            // remaining rows.
            RowCollection.Remove(sender as DimChainItemPropertyGridViewModel);
        }

        /// <summary>
        /// Inserts a new row directly after the source, then copies the source's values into it.
        /// The insert has already flagged the new row as changed through the Add event.
        /// </summary>
        private void OnDuplicateRowMethod(object sender, EventArgs e)
        {
            var source = sender as DimChainItemPropertyGridViewModel;
            if(source != null)
            {
                var newItem = AddNewDimChain(source);
                if(newItem != null)
                {
                    var data = source.GetCopyPasteValue();
                    newItem.SetCopyPasteValue(data);
                }
            }
        }

        [SuppressMessage ("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        private void OnArrowUpButtonClickEvent(object sender, EventArgs args)
        {
            // Rows not in the collection give IndexOf -1 and, like the first row, fail the index >
            // 0 guard.
            var item = sender as DimChainItemPropertyGridViewModel;
            if (item != null)
            {
                var index = _rowCollection.IndexOf(item);
                if (index > 0)
                {
                    // Pre-decrement moves the row one place up: index 3 gives Move(3, 2). Move
                    // triggers renumbering but no change flag, hence the explicit DataChanged.
                    _rowCollection.Move(index, --index);
                    DataChanged = true;
                }
            }
        }

        [SuppressMessage ("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        private void OnArrowDownButtonClickEvent(object sender, EventArgs args)
        {
            var item = sender as DimChainItemPropertyGridViewModel;
            if (item != null)
            {
                var index = _rowCollection.IndexOf(item);
                // The last row stays put. With 4 rows, index 3 is skipped and index 1 gives
                // Move(1, 2).
                if (index < _rowCollection.Count - 1)
                {
                    _rowCollection.Move(index, ++index);
                    DataChanged = true;
                }
            }
        }

        /// <summary>
        /// The name is ignored; rows are selected by _dimPrim.Id.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public override void FillPropertyGrid(string name)
        {
            FillDimChainList();
        }

        /// <summary>
        /// The list has no single main record, so it returns null.
        /// </summary>
        public override imos.Data.ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        [SuppressMessage ("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        private void RefreshNumbers()
        {
            int index = 0;
            foreach (var item in RowCollection)
            {
                if (item.DimChain != null)
                {
                    item.DimChain.Nr = index++;
                    item.RefreshNr();
                }
            }
        }

        [SuppressMessage ("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        public void AddNewDimChain() 
        {
            AddNewDimChain(null);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private DimChainItemPropertyGridViewModel AddNewDimChain(DimChainItemPropertyGridViewModel insertAfter) 
        {
            DimChainItemPropertyGridViewModel newVM = null;
            if (_rowCollection != null)
            {
                DimChain newItem = new DimChain(_sqlConnect);
                newItem.ReadEmptyFields();
                newItem.Id = 0;
                newItem.Prim_Id = _dimPrim.Id;

                newVM = new DimChainItemPropertyGridViewModel(newItem);
                newVM.OnAddNewRow += OnAddNewRowMethod;
                newVM.OnRemoveRow += OnRemoveRowMethod;
                newVM.OnDuplicateRow += OnDuplicateRowMethod;
                newVM.OnArrowUpButtonClick += OnArrowUpButtonClickEvent;
                newVM.OnArrowDownButtonClick += OnArrowDownButtonClickEvent;

                newVM.FillGroupProperty_DimObject(_sqlConnect);

                var indexAfter =   insertAfter != null 
                                 ? _rowCollection.IndexOf(insertAfter)
                                 : -1;

                if (indexAfter >= 0)
                {
                    _rowCollection.Insert(++indexAfter, newVM);
                }
                else
                {
                    _rowCollection.Add(newVM);
                }
            }

            return newVM;
        }

        /// <summary>
        /// The list counts as changed when the base flag is set or any row reports DataChanged.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool result = base.GetDataChanged();

            if (RowCollection != null)
            {
                result =  result 
                       || RowCollection.Any(item => item.DataChanged); 
            }

            return result;
        }

        /// <summary>
        /// Setting true marks only the list. Setting false also clears every row, so that after a
        /// save GetDataChanged reports false.
        /// </summary>
        public override void SetChange(bool change)
        {
            base.SetChange(change);
            DataChanged = change;

            if (!change && _rowCollection != null)
            {
                foreach (var item in _rowCollection)
                {
                    item.SetChange(change);
                }
            }
        }

        /// <summary>
        /// Deletes all stored chains of the primitive and their dimension objects, then writes
        /// every current row again through IdentityInsert. Removed rows therefore disappear from
        /// storage, and the stored rows follow the current collection.
        /// </summary>
        public void SaveData()
        {
            if (_rowCollection != null)
            {
                DeleteData(_sqlConnect, _dimPrim.Id);

                foreach (var item in _rowCollection)
                {
                    item.IdentityInsert();
                }

                SetChange(false);
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "<Pending>")]
        public void SaveAs(int prim_id)
        {
            if (_rowCollection != null)
            {
                foreach (var item in _rowCollection)
                {
                    item.Insert(prim_id);
                }

                SetChange(false);
            }
        }

        /// <summary>
        /// For each chain id of the primitive, its dimension objects are deleted before the chains
        /// themselves. The ids come from the chain rows and cannot be read once those rows are
        /// deleted. Returns DeleteAll's result; a null id list skips only the object cleanup.
        /// </summary>
        public static int DeleteData(ISQLConnect sqlConnect, int prim_id)
        {
            var ids = DimChainCollection.ReadIds(sqlConnect, prim_id);
            if(ids != null)
            {
                foreach(var id in ids)
                {
                    DimObjectListPropertyGridViewModel.DeleteData(sqlConnect, id);
                }
            }

            return DimChainCollection.DeleteAll(sqlConnect, prim_id);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public void SetEnabled(bool value)
        {
            _enabled = value;
            OnPropertyChanged(() => Enabled);
        }
    }

    /// <summary>
    /// Property grid for one dimensioning primitive: general settings plus the chain list expander.
    /// It also handles save, save-as and delete for the primitive and its chains.
    /// </summary>
    public class DimensioningPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Keys passed to the Create* helpers and handed back to the Get and Set overrides to
        /// choose the primitive field.
        /// </summary>
        public enum FIELD_ID
        {
            DESCRIPTION,
            TYPE,
            OFFSET_OBJ,
            OFFSET_LINE,
            QUADRANT_ORIGIN,
        }

        protected DimPrim _dimPrim;

        /// <summary>
        /// Kept so that SaveData and SaveAs can reach the chain list. It is replaced on every
        /// CreateProperties call.
        /// </summary>
        private DimChainListPropertyGridExpanderViewModel _dimChainListExpander;

        public DimensioningPropertyGridViewModel()
        {
            // Created once; LoadDimPrimData later reads into this same instance.
            _dimPrim = new DimPrim(_sqlConnect);
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public override void FillPropertyGrid(string name)
        {
            // The record must be read first, because CreateProperties builds the expander, which
            // loads chains by _dimPrim.Id.
            LoadDimPrimData(name);

            if (_dimPrim != null)
            {
                Name = _dimPrim.Name;
            }

            Image1 = null;
            Image2 = null;

            CreateProperties();
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public void CreateProperties()
        {
            // The new collection is fully built before DestroyProperties runs, then swapped in and
            // announced.
            var propertyCollection = new ObservableCollection<BasePropertyViewModel>();

            //General Settings
            GroupPropertyViewModel newProp = FillGroupProperty_DefaultSettings();
            newProp.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
            propertyCollection.Add(newProp);

            //Dimension chain
            newProp = FillGroupProperty_DimChain();
            newProp.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_LABELLING_16);
            propertyCollection.Add(newProp);

            AddDbUsedByGroup(propertyCollection, _dimPrim);

            DestroyProperties();
            Properties = propertyCollection;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public GroupPropertyViewModel FillGroupProperty_DefaultSettings()
        {
            GroupPropertyViewModel grp;

            grp = new GroupPropertyViewModel()
            {
                Label = Translate(19713, "Grundeinstellungen"),
                Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA),
                Properties = 
                {
                    CreateCommentTextBox(1220, "Beschreibung", FIELD_ID.DESCRIPTION, _dimPrim),

                },
            };

            var property = CreateNumTextBox(21168, "Abstand Bemassung zum Objekt", FIELD_ID.OFFSET_OBJ, _dimPrim, NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            // ConversionType is reassigned after creation, overriding the LENGTH passed to
            // CreateNumTextBox.
            property.ConversionType = NumBasePropertyViewModel.CONV_TYPE.LENGTH_MM;
            grp.Properties.Add(property);

            property = CreateNumTextBox(21169, "Abstand Bemassung zur Bemassungslinie", FIELD_ID.OFFSET_LINE, _dimPrim, NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            property.ConversionType = NumBasePropertyViewModel.CONV_TYPE.LENGTH_MM;
            grp.Properties.Add(property);

            grp.Properties.Add(CreateSortedComboBox(21170, "Position / Ursprung", FIELD_ID.QUADRANT_ORIGIN, _dimPrim, EnumListType.QUAD));
            grp.Properties.Add(new EmptyPropertyViewModel());

            return grp;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public GroupPropertyViewModel FillGroupProperty_DimChain()
        {
            GroupPropertyViewModel grp;

            // The expander is stored in the field as well as returned; its constructor loads the
            // chains of _dimPrim.
            grp = _dimChainListExpander =
                  new DimChainListPropertyGridExpanderViewModel(_sqlConnect, _dimPrim)
                  {
                      Label = Translate(21166, "Bemassung")
                  };

            return grp;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            // type as FIELD_ID? is null for any T that is not FIELD_ID, so foreign keys or records
            // end in NotSupportedException.
            var id = type as FIELD_ID?;
            if(id.HasValue && fields is IDimPrim) return GetStringValue((IDimPrim)fields, id.Value);
            throw new NotSupportedException();
        }

        private string GetStringValue(IDimPrim dimPrim, FIELD_ID type)
        {
            // Fields without a case here, TYPE and QUADRANT_ORIGIN, yield an empty string.
            string result = string.Empty;
            
            switch(type)
            {
                case FIELD_ID.DESCRIPTION:
                    result = dimPrim.Description;
                    break;
                case FIELD_ID.OFFSET_OBJ:
                    result = DataFieldConverter.ConvertToString(dimPrim.Offset_obj);
                    break;
                case FIELD_ID.OFFSET_LINE:
                    result = DataFieldConverter.ConvertToString(dimPrim.Offset_line);
                    break;
            }

            return result;
        }

        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? id = type as FIELD_ID?;
            if (id.HasValue && fields is IDimPrim) return GetComboBoxValue((IDimPrim)fields, id.Value);
            throw new NotSupportedException();
        }

        private object GetComboBoxValue(IDimPrim dimPrim, FIELD_ID type)
        {
            // Returns the raw stored value for the two combo fields and null for the others.
            object result = null;
            switch (type)
            {
                case FIELD_ID.TYPE:
                    result = dimPrim.Type;
                    break;
                case FIELD_ID.QUADRANT_ORIGIN:
                    result = dimPrim.Quadrant_origin;
                    break;
            }
            return result;
        }

        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? id = type as FIELD_ID?;
            if (id.HasValue && fields is IDimPrim) return GetImage((IDimPrim)fields, id.Value);
            throw new NotSupportedException();
        }

        private ImageSource GetImage(IDimPrim dimPrim, FIELD_ID type)
        {
            // No field has an image: every path returns null.
            ImageSource result = null;
            switch (type)
            {
                case FIELD_ID.DESCRIPTION:
                case FIELD_ID.TYPE:
                case FIELD_ID.OFFSET_OBJ:
                case FIELD_ID.OFFSET_LINE:
                    break;
            }
            return result;
        }

        protected override string GetFieldText<T>(IimosData fields, T type)
        {
            FIELD_ID? id = type as FIELD_ID?;
            if (id.HasValue && fields is IDimPrim) return GetFieldText((IDimPrim)fields, id.Value);
            throw new NotSupportedException();
        }

        private string GetFieldText(IDimPrim dimPrim, FIELD_ID type)
        {
            // Only the description has a field text; every other field gets null.
            string result = null;
            if (type == FIELD_ID.DESCRIPTION)
            {
                result = Translate(5670, "Beschreibungstext");
            }
            else
            {
                result = null;
            }
            return result;
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            int result = -1;
            FIELD_ID? id = type as FIELD_ID?;
            // Throws for a foreign key or record; after this check the is test on the next line is
            // always true.
            if (!id.HasValue || !(fields is IDimPrim)) throw new NotSupportedException();
            if (fields is IDimPrim) result = GetStringLength((IDimPrim)fields, id.Value);
            
            return result;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private int GetStringLength(IDimPrim dimPrim, FIELD_ID type)
        {
            int result;

            switch (type)
            {
                case FIELD_ID.DESCRIPTION:
                    result = dimPrim.GetFieldInfo("DESCRIPTION").ColumnSize;
                    break;
                case FIELD_ID.OFFSET_OBJ:
                    result = dimPrim.GetFieldInfo("OFFSET_OBJ").ColumnSize;
                    break;
                case FIELD_ID.OFFSET_LINE:
                    result = dimPrim.GetFieldInfo("OFFSET_LINE").ColumnSize;
                    break;
                default:
                    imosLogging.Log(CoderE.FREM1, SeverityE.WARN, string.Format(
                        "DimensioningPropertyGridViewModel.GetStringLength(IDimPrim, FIELD_ID): type {0} not implemented, res == 0", type));
                    result = 0;
                    break;
            }

            return result;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? id = type as FIELD_ID?;
            if(!id.HasValue || !(fields is IDimPrim)) throw new NotSupportedException();
            if (fields is IDimPrim) SetStringValue((IDimPrim)fields, id.Value, newValue);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void SetStringValue(IDimPrim dimPrim, FIELD_ID type, string newValue)
        {
            // The offsets are parsed with TryParseInvariantCulture; on a failed parse the stored
            // value stays unchanged. Keys without a case are ignored.
            switch (type)
            {
                case FIELD_ID.DESCRIPTION:
                    dimPrim.Description = newValue;
                    break;
                case FIELD_ID.OFFSET_OBJ:
                    {
                        float tmp;
                        if(TryParseInvariantCulture(newValue, out tmp, true))
                        {
                            dimPrim.Offset_obj = tmp;
                        }
                    }
                    break;
                case FIELD_ID.OFFSET_LINE:
                    {
                        float tmp;
                        if(TryParseInvariantCulture(newValue, out tmp, true))
                        {
                            dimPrim.Offset_line = tmp;
                        }
                    }
                    break;
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? id = type as FIELD_ID?;
            if(!id.HasValue || !(fields is IDimPrim)) throw new NotSupportedException();
            // A null selection is ignored without error.
            if (newValue != null && fields is IDimPrim) SetComboBoxValue((IDimPrim)fields, id.Value, newValue);
        }

        private void SetComboBoxValue(IDimPrim dimPrim, FIELD_ID type, DataListElement newValue)
        {
            // The list element's Index is stored as the field value.
            switch (type)
            {
                case FIELD_ID.TYPE:
                    dimPrim.Type = newValue.Index;
                    break;
                case FIELD_ID.QUADRANT_ORIGIN:
                    dimPrim.Quadrant_origin = newValue.Index;
                    break;
            }
        }

        public void LoadDimPrimData(string name)
        {
            // Reads into the existing instance, so the record object stays the same across loads.
            _dimPrim.Read(name);
        }

        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags status = ContentBaseItemViewModel.StatusFlags.NONE;

            // Records flagged Sys are reported as write-protected.
            if (_dimPrim != null && _dimPrim.Sys) status |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;

            return status;
        }

        /// <summary>
        /// The primitive is updated first, then the chain list is rewritten by delete and
        /// re-insert.
        /// </summary>
        public void SaveData()
        {
            if (_dimPrim != null)
            {
                _dimPrim.Update();
            }

            if (_dimChainListExpander != null)
            {
                _dimChainListExpander.SaveData();
            }
        }

        /// <summary>
        /// Renames and inserts the primitive as a new record, then inserts the chain rows with the
        /// Id read from _dimPrim after Insert.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_dimPrim != null)
            {
                _dimPrim.Name = newname;
                _dimPrim.Insert();
                if (_dimChainListExpander != null)
                {
                    _dimChainListExpander.SaveAs(_dimPrim.Id);
                }
            }
        }

        public static void DeleteData(ISQLConnect sqlConnect, string name)
        {
            // Empty or null names do nothing.
            if(string.IsNullOrEmpty(name) == false)
            {
                // The Id is looked up by name before the primitive row is deleted; chains and
                // their objects are removed only when an Id was found.
                var id = DimPrim.ReadId(sqlConnect, name);
                DimPrim.Delete(sqlConnect, name);

                if(id.HasValue)
                {
                    DimChainListPropertyGridExpanderViewModel.DeleteData(sqlConnect, id.Value);
                }
            }
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        public override ImosDataBase GetMainDataBaseItem()
        {
            ImosDataBase value;
            // Without a loaded primitive, a fresh record with empty fields is returned instead of
            // null.
            if (_dimPrim == null)
            {
                value = new DimPrim(_sqlConnect);
                value.ReadEmptyFields();
            }
            else
            {
                value = _dimPrim;
            }
            return value;
        }
    }
}
