/*
 * A property-grid view model for a combo box whose entries are named data elements of one
 * FavoriteListType. The entries come from a favorite list service, or from database variables and
 * item collections through the static lookup methods when favorites are off or no list is
 * resolved. The current choice is read from and written to ImosData through the GetSelectFunc,
 * GetDataFunc and SetSelectFunc delegates, and _selectedItem caches it until RefreshValue clears
 * it. Items is built lazily with the empty element and the Vorgabe element in front, and
 * UpdateItems later merges fresh source data into it. Picking a real entry records it as a
 * favorite and sends a message so that instances of the same type rebuild their lists.
 * FavoriteType and the delegates must be set before Items or SelectedItem is first read, because
 * both results are cached.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.HelperClassen.FieldGenerators;
using ElementManagerControl.Services.Message;
using EnumShare;
using imos.Base;
using imos.Data;
using imos.Data.Model.Artikel;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bauteile;
using imos.Data.Model.Conditions;
using imos.Data.Model.Connections;
using imos.Data.Model.Descriptor;
using imos.Data.Model.Dimensioning;
using imos.Data.Model.Konstruktionsprinzipien;
using imos.Data.Model.Langteile;
using imos.Data.Model.Labelling;
using imos.Data.Model.Organizer;
using imos.Data.Model.PXM;
using imos.Data.Model.Schubkasten;
using imos.Data.Model.Variables;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using ConditionCollection = imos.Data.Model.Organizer.ConditionCollection;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Combines the value property with a field id, history-tree accept and cancel handling, and a
    /// side button that can hand the current key to a FavoriteHandler.
    /// </summary>
    public class FavoriteComboBoxPropertyViewModel : ValuePropertyViewModel, IFieldIdable, ElementManagerControl.ViewModel.Constraints.IHistoryTreeAble, IButtonClickable
    {
        #region Felder und Properties
        /// <summary>
        /// Signature of the AfterHistoryTreeAccept event, which carries the accepted string in its
        /// arguments.
        /// </summary>
        public delegate void AfterHistoryTreeAcceptEventHandler(object sender, AfterHistoryTreeAcceptEventArgs args);

        /// <summary>
        /// Resolved in Initialize through ServiceLocator.TryResolve and possibly left null. While
        /// it is null, GetItemsIntern reads from the database and ActualizeFavorites does nothing.
        /// </summary>
        protected IimosFavoriteList _favoriteList;
        /// <summary>
        /// Reads the current selection from ImosData. An int result is matched against element
        /// Index and a string result against element Key, ignoring case. A result of any other type
        /// matches nothing.
        /// </summary>
        public Func<IimosData, object> GetSelectFunc;
        /// <summary>
        /// Optional; its result is stored as Data on a temporary element created for a string
        /// selection that is not in Items.
        /// </summary>
        public Func<IimosData, object> GetDataFunc;
        /// <summary>
        /// Writes the chosen element back into ImosData. Both the SelectedItem setter and
        /// SetCopyPasteValue call it.
        /// </summary>
        public Action<IimosData, DataListElement> SetSelectFunc;

        /// <summary>
        /// Null means the list has not been built yet; the Items getter then fills it through
        /// CreateItems.
        /// </summary>
        protected ObservableCollection<DataListElement> _items;
        /// <summary>
        /// Built on first read, which includes reads by SelectedItem, UpdateTempSelItem and
        /// SelectItemByName. UpdateItems swaps in a new collection through the setter, which raises
        /// no change notification, so callers raise OnPropertyChanged for Items themselves.
        /// </summary>
        public virtual ObservableCollection<DataListElement> Items
        {
            get
            {
                if (_items == null)
                    _items = CreateItems();
                return _items;
            }
            protected set
            {
                _items = value;
            }
        }

        private DataListElement _emptyElement = null;
        /// <summary>
        /// Cached after the first non-null result. When InitEmptyElement returns null (a Vorgabe is
        /// set and the type has no fixed sentinel), every read calls it again.
        /// </summary>
        public DataListElement EmptyElement => _emptyElement ?? (_emptyElement = InitEmptyElement());

        /// <summary>
        /// Placeholder for a string selection from ImosData that has no matching entry. It exists
        /// only while favorites are enabled, and UpdateItems never removes it.
        /// </summary>
        public DataListElement TempSelElement { get; private set; } = null;

        /// <summary>
        /// Set from the application settings in Initialize. It decides where GetItemsIntern reads
        /// from, whether favorites are recorded, and whether UpdateItems sorts by Index. It raises
        /// no change notification.
        /// </summary>
        private bool _favoritesEnabled;
        public bool FavoritesEnabled
        {
            get
            {
                return _favoritesEnabled;
            }
            set
            {
                _favoritesEnabled = value;
            }
        }

        #region ButtonVisibility
        /// <summary>
        /// Backing field for ButtonVisibility; only the property setter changes it.
        /// </summary>
        private Visibility _buttonVisibility;
        /// <summary>
        /// Unlike FavoritesEnabled, this setter notifies the view on every assignment, even when
        /// the value is unchanged.
        /// </summary>
        public Visibility ButtonVisibility
        {
            get
            {
                return _buttonVisibility;
            }
            set
            {
                _buttonVisibility = value;
                OnPropertyChanged(() => ButtonVisibility);
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Raised by ButtonClickedMethod before the FavoriteHandler is asked to act.
        /// </summary>
        public event EventHandler OnButtonClick;

        #endregion

        #region IFieldIdable

        /// <summary>
        /// Plain storage for IFieldIdable; nothing in this class reads it.
        /// </summary>
        private string _fieldId = null;
        public string FieldId { get { return _fieldId; } set { _fieldId = value; } }

        #endregion

        #region FavoriteType

        /// <summary>
        /// Nullable so that "never set" can be told apart from the enum's default value.
        /// InitEmptyElement, GetItemsIntern, ActualizeFavorites and FavoriteComboBoxItemsChanged
        /// all test it for null.
        /// </summary>
        private FavoriteListType? _favoriteType = null;
        /// <summary>
        /// Reads as default(FavoriteListType) while unset. Callers that need to know whether a type
        /// was chosen use _favoriteType instead.
        /// </summary>
        public FavoriteListType FavoriteType
        {
            get
            {
                return _favoriteType.GetValueOrDefault();
            }
            set
            {
                // Acts only on the first assignment or on a real change, so assigning the same
                // value again does nothing.
                if (!_favoriteType.HasValue || _favoriteType.Value != value)
                {
                    _favoriteType = value;
                    InitEmptyElement();
                }
            }
        }
        #endregion

        /// <summary>
        /// Resolves the selection with the delegates configured on this instance.
        /// </summary>
        private DataListElement InitSelectedItem()
        {
            var selectedItem = InitSelectedItem(GetSelectFunc, GetDataFunc);
            return selectedItem;
        }

        /// <summary>
        /// Resolution order: an active Vorgabe wins, otherwise the selection read through
        /// getSelectFunc is looked up in Items. Without a delegate or without a match the result is
        /// null, so callers must handle null.
        /// </summary>
        private DataListElement InitSelectedItem(Func<IimosData, object> getSelectFunc, Func<IimosData, object> getDataFunc)
        {
            DataListElement selectedItem = null;
            if (IsVorgabeEnabled && this.IsVorgabeActive)
            {
                // Returned without consulting ImosData at all, so an active Vorgabe hides whatever
                // value ImosData holds.
                selectedItem = VorgabeItem;
            }
            else if (getSelectFunc != null)
            {
                object selection = getSelectFunc.Invoke(ImosData);
                object data = null;
                // Read before the lookup so that a newly created temporary element can carry this
                // data.
                if (getDataFunc != null)
                    data = getDataFunc.Invoke(ImosData);
                // Runs before the loop so that a missing key gets a temporary element the loop can
                // then find. Example: selection "X1" absent from Items yields a new element with
                // Name and Key "X1" and Index -1, and the loop returns it.
                if (FavoritesEnabled && selection is string)
                {
                    UpdateTempSelItem((string)selection, data);
                }
                // Reading Items here may build the list on first use, so the delegates and
                // FavoriteType must be ready before the first call.
                foreach (var item in Items)
                {
                    // For an int such as 3, the first element whose Index is 3 wins.
                    if (selection is int @int)
                    {
                        if (item.Index != @int)
                            continue;
                        selectedItem = item;
                        break;
                    }
                    // The comparison ignores case under the current culture, so "abc" and "ABC"
                    // select the same element.
                    if (selection is string @string && string.Compare(item.Key, (string)selection, true) == 0)
                    {
                        selectedItem = item;
                        break;
                    }
                }
            }
            return selectedItem;
        }

        /// <summary>
        /// Cache of the last resolved or assigned element. Null makes the next read of SelectedItem
        /// resolve it again through InitSelectedItem.
        /// </summary>
        protected DataListElement _selectedItem = null;
        public virtual DataListElement SelectedItem
        {
            get
            {
                // An element with blank Name and Key and Index -1, such as the generic empty
                // element from InitEmptyElement, reads as null. The sentinels with a fixed key,
                // like "NO_SURF", are still returned.
                var selectedItem = _selectedItem ?? (_selectedItem = InitSelectedItem());
                if (selectedItem != null && string.IsNullOrWhiteSpace(selectedItem.Name) && string.IsNullOrWhiteSpace(selectedItem.Key) && selectedItem.Index == -1)
                    selectedItem = null;
                return selectedItem;
            }
            set
            {
                // A null assignment is ignored, so this setter cannot clear the selection;
                // RefreshValue clears the cache instead.
                if (value == null)
                    return;
                // The check is by reference, so assigning the same instance again is a no-op,
                // while an equal but distinct instance runs the full update.
                if (!ReferenceEquals(_selectedItem, value))
                {
                    _selectedItem = value;
                    // The ImosData write comes first, because the re-read further down goes
                    // through GetSelectFunc and must see the new value.
                    SetSelectFunc?.Invoke(ImosData, _selectedItem);
                    // Only real entries become favorites; the empty and Vorgabe placeholders are
                    // never recorded.
                    if (_selectedItem != null && FavoritesEnabled && _favoriteList != null
                        && !ReferenceEquals(_selectedItem, EmptyElement)
                        && !ReferenceEquals(_selectedItem, VorgabeItem)
                        )
                        ActualizeFavorites(_selectedItem);

                    // Keeps the Vorgabe flag in step with the choice, so choosing any other
                    // element turns it off.
                    IsVorgabeActive = IsVorgabeEnabled && ReferenceEquals(_selectedItem, VorgabeItem);

                    if (_selectedItem != null
                        && !ReferenceEquals(_selectedItem, EmptyElement)
                        && !ReferenceEquals(_selectedItem, VorgabeItem)) {
                        // For real entries the cache is replaced by whatever GetSelectFunc now
                        // reports, matched against the current Items. If ImosData keeps something
                        // else, the cache reflects that, and a failed match leaves null for a
                        // later re-resolve.
                        _selectedItem = InitSelectedItem();
                    }
                    OnPropertyChanged(() => SelectedItem);
                    // Set only when the reference changed, after listeners have been told about
                    // the new selection.
                    IsChanged = true;
                }
            }
        }
        #endregion

        #region public-Methodes

        /// <summary>
        /// Value delegiert an SelectedItem.Name (wie Basisklasse)
        /// </summary>
        public override string Value
        {
            // Returns null both when nothing is selected and when the blank empty element is
            // selected, because SelectedItem hides that element.
            get
            {
                if (SelectedItem == null)
                    return null;
                return SelectedItem.Name;
            }
            // Matches Key case-sensitively and adds a new element when nothing matches, so any
            // string can become the selection.
            set
            {
                SelectItemByName(value);
            }
        }

        /// <summary>
        /// Falls back to the Name of the cached element only when the base class yields null. It
        /// reads the field, so an unresolved selection gives null here.
        /// </summary>
        public override object GetCopyPasteValue() {
            var retVal = base.GetCopyPasteValue();
            if (retVal == null) {
                retVal = _selectedItem?.Name;
            }
            return retVal;
        }

        /// <summary>
        /// The block runs only when CheckBool accepts Enabled; the warning text describes the
        /// disabled case.
        /// </summary>
        public override void SetCopyPasteValue(object value) {
            if (imosLogging.CheckBool(Enabled, CoderE.GUI, SeverityE.Warning, "FavoriteComboBoxPropertyViewModel.SetCopyPasteValue(object): Can't paste value (control is not enabled)")) {
                // The value must be a string or null because of the explicit cast. While the
                // Vorgabe is active, InitSelectedItem returns VorgabeItem whatever is pasted.
                var item = InitSelectedItem((imosData) => (string)value, GetDataFunc);
                // Compares with Equals rather than by reference, and, unlike the setter, it can
                // store null. It also skips favorite recording and the Vorgabe flag.
                if (item != null && !item.Equals(_selectedItem)
                || item == null && _selectedItem != null) {
                    _selectedItem = item;
                    SetSelectFunc?.Invoke(ImosData, _selectedItem);
                    OnPropertyChanged(() => SelectedItem);
                    IsChanged = true;
                }
            }
        }


        /// <summary>
        /// Attribute resetten
        /// </summary>
        public override void RefreshValue()
        {
            // Drops only the cache; the next read of SelectedItem or Value resolves the selection
            // from ImosData again.
            _selectedItem = null;
            OnPropertyChanged(() => SelectedItem);
            OnPropertyChanged(() => Value);
        }

        /// <summary>
        /// Keeps at most one temporary element in Items for a key that is missing from the real
        /// entries. The key match ignores case under the current culture.
        /// </summary>
        protected void UpdateTempSelItem(string key, object data = null)
        {
            // The search also finds TempSelElement itself when it already carries this key.
            DataListElement item = Items.FirstOrDefault(listItem => String.Compare(listItem.Key, key, StringComparison.CurrentCultureIgnoreCase) == 0);
            if (item != null)
            {
                // Once a real entry carries the key, the old placeholder is no longer needed. It
                // is dropped unless it is the match itself.
                if (TempSelElement != null && !ReferenceEquals(item, TempSelElement))
                {
                    // Any exception from the removal is swallowed, and the reference is cleared
                    // regardless.
                    try
                    {
                        Items.Remove(TempSelElement);
                    }
                    catch
                    {
                    }
                    TempSelElement = null;
                }
                return;
            }
            if (TempSelElement == null)
            {
                // Index -1 puts it among the leading placeholders when UpdateItems sorts by Index.
                TempSelElement = new DataListElement() { Name = key, Key = key, Index = -1, Data = data };
                int pos = -1;
                // IndexOf yields -1 when there is no empty element in the list, so the insert
                // lands at 0. Example: for [Empty, Vorgabe, A] the temporary element goes to
                // position 1.
                if (EmptyElement != null)
                    pos = Items.IndexOf(EmptyElement);
                pos = pos + 1;

                Items.Insert(pos, TempSelElement);
            }
            else
            {
                // Reuses the existing placeholder by renaming it. Its Data keeps the value it was
                // created with.
                TempSelElement.Name = TempSelElement.Key = key;

            }
        }

        private RelayCommand _buttonClicked;
        /// <summary>
        /// Created on first access and added to Commands only once, because later reads return the
        /// cached command.
        /// </summary>
        public RelayCommand ButtonClicked
        {
            get
            {
                if (_buttonClicked == null)
                {
                    _buttonClicked = new RelayCommand(ButtonClickedMethod);
                    Commands.Add(_buttonClicked);
                }
                return _buttonClicked;
            }
        }

        /// <summary>
        /// Optional receiver of button clicks; when it is null the click only raises OnButtonClick.
        /// </summary>
        public IFavoriteHandler FavoriteHandler { get; set; }

        /// <summary>
        /// Subscribers to OnButtonClick run first. The handler then gets the nullable favorite
        /// type, which may be null if FavoriteType was never set.
        /// </summary>
        private void ButtonClickedMethod(object param)
        {
            OnButtonClick?.Invoke(this, EventArgs.Empty);

            FavoriteHandler?.Handle(this, _favoriteType, GetPrinzipName());
        }

        /// <summary>
        /// Gives the Vorgabe text when the Vorgabe element is selected, the Key of any other
        /// selection, and an empty string when nothing is selected.
        /// </summary>
        protected virtual string GetPrinzipName()
        {
            string retVal = string.Empty;
            if (SelectedItem != null)
            {
                if (ReferenceEquals(SelectedItem, VorgabeItem))
                    retVal = Vorgabe;
                else
                    retVal = SelectedItem.Key;
            }

            return retVal;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// All setup happens in Initialize; the delegates and FavoriteType are assigned by the
        /// caller afterwards.
        /// </summary>
        public FavoriteComboBoxPropertyViewModel()
        {
            Initialize();
        }

        #region Initialisalize
        /// <summary>
        /// Missing settings are only logged, as a warning built from a thrown and caught exception.
        /// Setup then continues with favorites off.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            try
            {
                if (_settings == null)
                    throw new Exception("FavoriteComboBoxPropertyViewModel.Initialize(): Es sind keine Settings definiert. Why?");
            }
            catch (Exception e)
            {
                imosLogging.Log(CoderE.GUI, SeverityE.Warning, e);
            }
            if (_settings != null)
            {
                // Only IimosApplicationSettings can turn favorites on; other settings types leave
                // FavoritesEnabled false.
                if (_settings is IimosApplicationSettings imosApplicationSettings)
                {
                    FavoritesEnabled = imosApplicationSettings.EnableFavorites;
                }
            }

            if (_messageBroker != null)
            {
                // Registers for favorite-change messages so that FavoriteComboBoxItemsChanged can
                // rebuild the list. Deinitialize removes this registration again.
                _messageBroker.AddReceiver<IFavoriteComboBoxItemsChangedMessage>(FavoriteComboBoxItemsChanged);
            }
            // Leaves _favoriteList null when no service is registered, which sends GetItemsIntern
            // to the database path.
            ServiceLocator.TryResolve(out _favoriteList);
            TempSelElement = null;
        }

        /// <summary>
        /// Unregisters before base cleanup so no message arrives at a half-torn-down instance.
        /// </summary>
        protected override void Deinitialize()
        {
            if (_messageBroker != null)
            {
                _messageBroker.RemoveReceiver<IFavoriteComboBoxItemsChangedMessage>(FavoriteComboBoxItemsChanged);
            }
            base.Deinitialize();
        }
        #endregion
        #endregion
        #region Itemlist functions

        /// <summary>
        /// Builds the "no choice" entry. Its Index is always -1, so it sorts after the Vorgabe
        /// element (-2) and before entries with a non-negative Index.
        /// </summary>
        protected DataListElement InitEmptyElement()
        {
            DataListElement retVal = null;
            if (_favoriteType != null)
            {
                switch (_favoriteType.Value)
                {

                    case FavoriteListType.SURF:
                        retVal = new DataListElement { Name = "NO_SURF", Key = "NO_SURF", Index = -1 };
                        break;
                    case FavoriteListType.PROF:
                        retVal = new DataListElement { Name = "PRF_00", Key = "PRF_00", Index = -1 };
                        break;
                    case FavoriteListType.RENDER:
                        retVal = new DataListElement { Name = "NO_RENDER", Key = "NO_RENDER", Index = -1 };
                        break;
                    case FavoriteListType.WORKGROUP:
                        retVal = new DataListElement { Name = "CON_NULL", Key = "CON_NULL", Index = -1 };
                        break;
                    case FavoriteListType.CONTELEM_ELECTRIC:
                        // This type uses a translated display text with an empty Key, so the
                        // SelectedItem getter does not hide it.
                        retVal = new DataListElement { Name = this.Translate(5069, "Gerade"), Key = string.Empty, Index = -1 };
                        break;
                }
            }
            if (retVal == null)
                retVal = Vorgabe == null ? new DataListElement { Name = string.Empty, Key = string.Empty, Index = -1 } : null;
            return retVal;
        }

        /// <summary>
        /// Order is fixed: empty element, Vorgabe element, then source entries. Source entries that
        /// Equal one already added are skipped.
        /// </summary>
        protected virtual ObservableCollection<DataListElement> CreateItems()
        {
            var retVal = new ObservableCollection<DataListElement>();
            if (EmptyElement != null)
            {
                retVal.Add(EmptyElement);
            }
            if (VorgabeItem != null)
            {
                retVal.Add(VorgabeItem);
            }
            var items = GetItemsIntern();
            if (items != null)
            {
                // Count is used only to run the lambda over every source element; its return value
                // is discarded.
                items.Count(item =>
                {
                    var added = !retVal.Contains(item);
                    if (added)
                        retVal.Add(item);
                    return added;
                });
            }
            return retVal;
        }

        protected virtual int UpdateItems()
        {
            // If GetItemsIntern returns null, for example when the database connection cannot be
            // resolved, it counts as no data, as in CreateItems.
            var items = GetItemsIntern() ?? Enumerable.Empty<DataListElement>();
            // Works on a copy of the current entries, so existing instances, including those
            // referenced by SelectedItem, carry over.
            List<DataListElement> list = Items.ToList();
            foreach (var listItem in items)
            {
                // An entry that Equals a source element keeps its instance and receives the fresh
                // values through CopyTo.
                var nextItem = list.FirstOrDefault(item => item.Equals(listItem));
                if (nextItem != null)
                {
                    listItem.CopyTo(ref nextItem);
                    continue;
                }
                list.Add(listItem);
            }
            // Iterates backwards so that RemoveAt does not shift entries that are still to be
            // visited.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                var nextItem = list[i];
                // Stops at the first null entry from the end, leaving any entries before it
                // unchecked.
                if (nextItem == null)
                    break;
                // Placeholders, the current selection and group elements survive even when the
                // source no longer lists them; every other entry missing from the source is
                // removed.
                if (!ReferenceEquals(nextItem, EmptyElement) && !ReferenceEquals(nextItem, VorgabeItem) && !ReferenceEquals(nextItem, TempSelElement))
                {
                    // Reading SelectedItem here may resolve the selection against the old Items,
                    // since the new collection is assigned only later.
                    if (SelectedItem == null || !SelectedItem.Equals(nextItem))
                    {
                        if (!(nextItem is DataListGroupElement) && !items.Contains(nextItem))
                        {
                            list.RemoveAt(i);
                            continue;
                        }
                    }
                }
            }
            if (FavoritesEnabled)
                list.Sort((DataListElement x, DataListElement y) => x.Index.CompareTo(y.Index));
            // A new collection instance replaces the old one, so views bound to the old instance
            // need the Items change notification.
            Items = new ObservableCollection<DataListElement>(list);
            return Items.Count;
        }

        /// <summary>
        /// Öffentliche Aufruf-Funktion für UpdateItems()
        /// </summary>
        public void UpdateItemsPublic()
        {
            // Public entry point for callers outside the class hierarchy; the count returned by
            // UpdateItems is discarded, and the Items notification is left to the caller.
            UpdateItems();
        }


        /// <summary>
        /// The InFkt scope sets this flag through its callback for the duration of
        /// HistoryTreeAccept, so code reached from the selection change can tell that it runs
        /// inside an accept.
        /// </summary>
        public bool InFkt_HistoryTreeAccept { get; protected set; } = false;
        public event AfterHistoryTreeAcceptEventHandler AfterHistoryTreeAccept;
        /// <summary>
        /// Always returns true. A name not in Items is added as a new element before it is
        /// selected.
        /// </summary>
        public virtual bool HistoryTreeAccept(string value)
        {
            using (new InFkt(inFktValue => InFkt_HistoryTreeAccept = inFktValue))
            {
                SelectItemByName(value);
                // Raised inside the scope, so handlers still see InFkt_HistoryTreeAccept set.
                OnAfterHistoryTreeAccept(value);
            }
            return true;
        }
        protected void OnAfterHistoryTreeAccept(string value)
        {
            AfterHistoryTreeAccept?.Invoke(this, new AfterHistoryTreeAcceptEventArgs(value));
        }


        public event EventHandler AfterHistoryTreeCancel;
        public void HistoryTreeCancel()
        {
            // Es wird bei einigen Attrubuten dafür gesorgt, dass Prinzipien, die nicht zutreffen, nicht angeboten werden.
            // Hier werden diese Prinzipien wieder in die Liste mit den Aufnahme genommen, sodass nicht nur die für diesen
            // Fall passenen Prinzipien angezeigt werden, sondern das Auswahidalog immer die gleichen Prinzipien anbitet.
            UpdateItemsPublic();
            // Raised only after the list has been rebuilt, so handlers see the full set of
            // entries.
            OnAfterHistoryTreeCancel();
        }
        protected void OnAfterHistoryTreeCancel()
        {
            AfterHistoryTreeCancel?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Returns null when no source yields anything, which CreateItems and UpdateItems treat as
        /// empty.
        /// </summary>
        protected virtual IEnumerable<DataListElement> GetItemsIntern()
        {
            IEnumerable<DataListElement> items = null;
            if (FavoritesEnabled && _favoriteList != null)
            {
                if (_favoriteType != null)
                {
                    switch (_favoriteType.Value)
                    {
                        case FavoriteListType.CMS_CONDITION:
                            // Condition favorites are read from the WITH_EMPTY list rather than
                            // the plain one.
                            items = _favoriteList.GetList(FavoriteListType.CMS_CONDITION_WITH_EMPTY);
                            break;
                        case FavoriteListType.DESCRIPTOR:
                            // Descriptor favorites are requested with the element type
                            // DescriptorDataListElement.
                            items = _favoriteList.GetList<DescriptorDataListElement>(FavoriteType);
                            break;
                        default:
                            items = _favoriteList.GetList(FavoriteType);
                            break;

                    }

                }
                else
                {
                    // With no type set, FavoriteType gives the enum default, so the default type's
                    // list is read.
                    items = _favoriteList.GetList(FavoriteType);
                }
            }
            else
            {
                // Variables come first, then concrete items; either part may be null, and the
                // result is null only when both are.
                items = GetAllVarItemsIntern(FavoriteType);
                var items2 = GetAllItemsIntern(FavoriteType);
                if (items == null)
                    items = items2;
                else if (items2 != null)
                    items = items.Concat(items2);
            }
            return items;
        }

        /// <summary>
        /// Returns false when no ISQLConnect can be resolved. Otherwise it checks the variable
        /// table of the given type and, for every type, also the generic variables, evaluated
        /// lazily through ||.
        /// </summary>
        public static bool ExistsVarIntern(string name, FavoriteListType favoriteType)
        {
            bool retVal = false;
            if (ServiceLocator.TryResolve(out ISQLConnect connect))
            {
                switch (favoriteType)
                {
                    case FavoriteListType.MAT:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.MaterialVar);
                        break;
                    case FavoriteListType.SURF:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.SurfaceVar);
                        break;
                    case FavoriteListType.PROF:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.ProfilVar);
                        break;
                    case FavoriteListType.KMS:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.KmsVar);
                        break;
                    case FavoriteListType.VERB:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.VerbindVar);
                        break;
                    case FavoriteListType.WAND_BODEN:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.WandKonstVar);
                        break;
                    case FavoriteListType.RENDER:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.RenderVar);
                        break;
                    case FavoriteListType.CONN_DESC:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.ConnDescVar);
                        break;
                    case FavoriteListType.CONN_SITU:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.ConnSituVar);
                        break;
                    case FavoriteListType.GRIFF:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.GriffVar);
                        break;
                    case FavoriteListType.DESIGN:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.DesignVar);
                        break;
                    case FavoriteListType.CSIDE:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.CSideVar);
                        break;
                    case FavoriteListType.CABBACK:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.CabbackVar);
                        break;
                    case FavoriteListType.DOOR:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.DoorVar);
                        break;
                    case FavoriteListType.ELEMENT_ARTICLE:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.ArtikelVar);
                        // Element articles also count matches among DRE variables, which include
                        // the generic check, and among KorpusMaterial variables.
                        retVal = retVal || ExistsVarIntern(name, FavoriteListType.DRE);
                        retVal = retVal || ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.KorpusMaterialVar);
                        break;

                    case FavoriteListType.DIVCAB_CATEGORY:
                    case FavoriteListType.DIVCAB_TYPE:
                    case FavoriteListType.DIVCAB_VARIANT:
                    case FavoriteListType.FLOOR:
                    case FavoriteListType.GERA:
                        // All five cabin-related types share one variable table, so a variable of
                        // one of them also counts for the other four.
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.BodenRueckVar);
                        break;
                    case FavoriteListType.DRE:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.DreVar);
                        break;
                    case FavoriteListType.SLIDING_BOX:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.DRMainVar);
                        break;
                    case FavoriteListType.KORPUS:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.KorpusVar);
                        break;
                    case FavoriteListType.KAB_ARBEITSPLATTE:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.ArbeitsplatteVar);
                        break;
                    case FavoriteListType.KAB_SOCKEL:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.SockelVar);
                        break;
                    case FavoriteListType.KAB_KRANZLEISTE:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.LichtleisteVar);
                        break;
                    case FavoriteListType.KAB_KRANZLEISTE_HI:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.KranzleisteVar);
                        break;
                    case FavoriteListType.CAMPATH:
                        retVal = ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.CampathVar);
                        break;
                }
                // Runs for every type, including those without a case above, so any generic
                // variable of that name counts as existing.
                retVal = retVal || ImosCollection.ExistsVar(connect, name, ImosCollection.VariablenType.GenericVar);
            }

            return retVal;
        }

        /// <summary>
        /// Returns null when no connection is resolved or the type has no case. Unlike
        /// ExistsVarIntern, it adds no generic variables.
        /// </summary>
        public static IEnumerable<DataListElement> GetAllVarItemsIntern(FavoriteListType favoriteType)
        {
            IEnumerable<DataListElement> retVal = null;
            if (ServiceLocator.TryResolve(out ISQLConnect connect))
            {
                switch (favoriteType)
                {
                    case FavoriteListType.MAT:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.MaterialVar);
                        break;
                    case FavoriteListType.SURF:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.SurfaceVar);
                        break;
                    case FavoriteListType.PROF:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.ProfilVar);
                        break;
                    case FavoriteListType.KMS:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.KmsVar);
                        break;
                    case FavoriteListType.VERB:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.VerbindVar);
                        break;
                    case FavoriteListType.WAND_BODEN:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.WandKonstVar);
                        break;
                    case FavoriteListType.RENDER:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.RenderVar);
                        break;
                    case FavoriteListType.CONN_DESC:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.ConnDescVar);
                        break;
                    case FavoriteListType.CONN_SITU:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.ConnSituVar);
                        break;
                    case FavoriteListType.GRIFF:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.GriffVar);
                        break;
                    case FavoriteListType.DESIGN:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.DesignVar);
                        break;
                    case FavoriteListType.CSIDE:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.CSideVar);
                        break;
                    case FavoriteListType.CABBACK:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.CabbackVar);
                        break;
                    case FavoriteListType.DOOR:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.DoorVar);
                        break;
                    case FavoriteListType.ELEMENT_ARTICLE:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.ArtikelVar);
                        // The DRE variables are fetched recursively and appended only when that
                        // call returns a list.
                        var retVal2 = GetAllVarItemsIntern(FavoriteListType.DRE);
                        if (retVal2 != null)
                            retVal = retVal.Concat(retVal2);
                        var retVal3 = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.KorpusMaterialVar);
                        retVal = retVal.Concat(retVal3);
                        break;
                    case FavoriteListType.DIVCAB_CATEGORY:
                    case FavoriteListType.DIVCAB_TYPE:
                    case FavoriteListType.DIVCAB_VARIANT:
                    case FavoriteListType.FLOOR:
                    case FavoriteListType.GERA:
                        // All five cabin types start from the shared variable table and then keep
                        // only the variables that belong to the requested type.
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.BodenRueckVar);
                        {
                            string[] names = null;
                            var cabCollection = new CabinCollection(connect);
                            switch (favoriteType)
                            {
                                case FavoriteListType.DIVCAB_CATEGORY:
                                    names = cabCollection.GetSimpleNameList(Boden_Konst_typ.DIVERSEUNTERBAU);
                                    break;
                                case FavoriteListType.DIVCAB_TYPE:
                                    names = cabCollection.GetSimpleNameList(Boden_Konst_typ.KORPUSART);
                                    break;
                                case FavoriteListType.DIVCAB_VARIANT:
                                    names = cabCollection.GetSimpleNameList(Boden_Konst_typ.KORPUSVARIANTE);
                                    break;
                                case FavoriteListType.FLOOR:
                                    names = cabCollection.GetSimpleNameList(Boden_Konst_typ.BODEN);
                                    break;
                                case FavoriteListType.GERA:
                                    names = cabCollection.GetSimpleNameList(Boden_Konst_typ.GERAETEBODEN);
                                    break;
                            }
                            if (names != null && ServiceLocator.TryResolve<IimosAPIInterface>(out IimosAPIInterface imosInterface) && imosInterface != null)
                            {
                                // The filter is lazy and runs whenever the sequence is enumerated.
                                // A variable is kept when its resolved value, or its own name if
                                // resolution fails, is among the names of the requested type.
                                // Example: variable "V1" resolving to "B1" stays for FLOOR when
                                // "B1" is a BODEN name.
                                retVal = retVal.Where(item =>
                                {
                                    if (!imosInterface.GetVariableValueVari(item.Name, out string itemName))
                                        itemName = item.Name;
                                    return names.Contains(itemName);
                                });
                            }
                        }
                        break;
                    case FavoriteListType.DRE:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.DreVar);
                        break;
                    case FavoriteListType.SLIDING_BOX:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.DRMainVar);
                        break;
                    case FavoriteListType.KORPUS:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.KorpusVar);
                        break;
                    case FavoriteListType.KAB_ARBEITSPLATTE:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.ArbeitsplatteVar);
                        break;
                    case FavoriteListType.KAB_SOCKEL:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.SockelVar);
                        break;
                    case FavoriteListType.KAB_KRANZLEISTE:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.LichtleisteVar);
                        break;
                    case FavoriteListType.KAB_KRANZLEISTE_HI:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.KranzleisteVar);
                        break;
                    case FavoriteListType.CAMPATH:
                        retVal = ImosCollection.GetGlobalVariableList(connect, ImosCollection.VariablenType.CampathVar);
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Checks the concrete data table for the type, without any variable fallback. It returns
        /// false for types without a case and when no connection is resolved.
        /// </summary>
        public static bool ExistsItemIntern(string name, FavoriteListType favoriteType)
        {
            bool retVal = false;
            if (ServiceLocator.TryResolve(out ISQLConnect connect))
            {
                switch (favoriteType)
                {
                    case FavoriteListType.MAT:
                        retVal = new MaterialCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.SURF:
                        retVal = new SurfaceCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.PROF:
                        retVal = new ProfilCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.KMS:
                        retVal = new KmsCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.VERB:
                        retVal = new VerbindCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.WAND_BODEN:
                        retVal = new ExtruparCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.RENDER:
                        retVal = new RenderCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.CONTELEM_BORE:
                        retVal = new ContelemCollection(connect).Exists(name, ContelemCollection.CONTTYPE.BOHRUNG);
                        break;
                    case FavoriteListType.CONTELEM_LED:
                        retVal = new ContelemCollection(connect).Exists(name, ContelemCollection.CONTTYPE.LED);
                        break;
                    case FavoriteListType.CONTELEM_ELECTRIC:
                        retVal = new ContelemCollection(connect).Exists(name, ContelemCollection.CONTTYPE.ELEKTRO);
                        break;
                    case FavoriteListType.CONTELEM_LIGHT:
                        retVal = new ContelemCollection(connect).Exists(name, ContelemCollection.CONTTYPE.LICHT);
                        break;
                    case FavoriteListType.CONTELEM_LED_DEVICE:
                        retVal = new ContelemCollection(connect).Exists(name, ContelemCollection.CONTTYPE.GERAELED);
                        break;
                    case FavoriteListType.CONN_DESC:
                        retVal = new ConnDescCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.CONN_SITU:
                        retVal = new ConnectionSituCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.CONN_TYPE:
                        retVal = new ConnectionTypeCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.CONN_SET:
                        retVal = new ConnectionSetCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.IDENT:
                        retVal = new IdentCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.GRIFF:
                        retVal = new GriffCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.NUT_UND_ERB:
                        retVal = new NutErbCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.WORKGROUP:
                        retVal = new WorkgroupCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.DESIGN:
                        retVal = new DesignCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.CALC_ART:
                        retVal = new ArtcalcCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.KAB_SOCKEL:
                        retVal = new LngSocklCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.KAB_ARBEITSPLATTE:
                        retVal = new LngArbplCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.KAB_KRANZLEISTE:
                        retVal = new LngLichlCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.KAB_KRANZLEISTE_HI:
                        retVal = new LngKranlCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.CSIDE:
                        retVal = new CSideCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.CABBACK:
                        retVal = new CabbackCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.BLENDE:
                        retVal = new BlendeCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.SOCKET:
                        retVal = new SocketCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.DOOR:
                        retVal = new DoorCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.DOORBUTLIFFTERM:
                        retVal = new ImosdoorsinfoCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.ELEMENT_ARTICLE:
                        retVal = new ArticlesCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.DIVCAB_CATEGORY:
                        retVal = new CabinCollection(connect).Exists(name, Boden_Konst_typ.DIVERSEUNTERBAU);
                        break;
                    case FavoriteListType.DIVCAB_TYPE:
                        retVal = new CabinCollection(connect).Exists(name, Boden_Konst_typ.KORPUSART);
                        break;
                    case FavoriteListType.DIVCAB_VARIANT:
                        retVal = new CabinCollection(connect).Exists(name, Boden_Konst_typ.KORPUSVARIANTE);
                        break;
                    case FavoriteListType.FLOOR:
                        var cabCollection = new CabinCollection(connect);
                        // A floor name also counts as existing when it is a SOCKELLEISTE entry,
                        // not only a BODEN entry.
                        retVal = cabCollection.Exists(name, Boden_Konst_typ.BODEN) || cabCollection.Exists(name, Boden_Konst_typ.SOCKELLEISTE);
                        break;
                    case FavoriteListType.GERA:
                        retVal = new CabinCollection(connect).Exists(name, Boden_Konst_typ.GERAETEBODEN);
                        break;
                    case FavoriteListType.DRE:
                        retVal = new ArticlesCollection(connect).Exists(name, ArticlesCollection.TYPE._DRE);
                        break;
                    case FavoriteListType.SLIDING_BOX:
                        retVal = new DR_MainCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.KORPUS:
                        retVal = new SkastCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.CONST_VERB:
                        retVal = new Korp_VorCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.DIVDATA:
                        retVal = new DivdataCollection(connect).Exists(name);
                        break;
                   case FavoriteListType.CAM_DL_TOOL:
                        retVal = new CamDlToolCollection(connect).Exists(name);
                        break;
                   case FavoriteListType.CAM_DL_TOOL_TYPE:
                        retVal = new CamDlToolTypeCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.CMS_CONDITION:
                        retVal = new ConditionCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.CMS_CONDITION_WITH_EMPTY:
                        retVal = new ConditionCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.MATCAT_MATFAM:
                        retVal = new MatCatCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.PULLHEIGHT_PRIMITIVE:
                        retVal = PullheightPrim.Exists(connect, name);
                        break;
                    case FavoriteListType.DIM_PRIMITIVE:
                        retVal = DimPrim.Exists(connect, name);
                        break;
                    case FavoriteListType.LABELLING_PRIMITIVE:
                        retVal = LabellingPrim.Exists(connect, name);
                        break;
                    case FavoriteListType.DESCRIPTOR:
                        retVal = new DescriptorCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.CMS_CONDITION_PRINCIPLE:
                        retVal = new global::imos.Data.Model.Conditions.ConditionPrincipleCollection(connect).Exists(name, 10300);
                        break;
                    case FavoriteListType.CMS_DATA_MAPPING_PRINCIPLE:
                        retVal = new CmsDataMappingPrincipleCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.DESIGN_SPEC_PRIMITIVE:
                        retVal = new DesignSpecPrimCollection(connect).Exists(name);
                        break;
                    case FavoriteListType.DOCMAN_BORDER:
                        retVal = new DocmanBorderPrincipleCollection(connect).Exists(name);
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns the name list for the type, or null when no connection is resolved or the type
        /// has no case.
        /// </summary>
        public static IEnumerable<DataListElement> GetAllItemsIntern(FavoriteListType favoriteType)
        {
            IEnumerable<DataListElement> retVal = null;
            if (ServiceLocator.TryResolve(out ISQLConnect connect))
            {
                switch (favoriteType)
                {
                    case FavoriteListType.MAT:
                        retVal = new MaterialCollection(connect).GetMaterialNameList();
                        break;
                    case FavoriteListType.SURF:
                        retVal = new SurfaceCollection(connect).GetSurfaceNameList();
                        break;
                    case FavoriteListType.PROF:
                        retVal = new ProfilCollection(connect).GetProfilNameList();
                        break;
                    case FavoriteListType.KMS:
                        retVal = new KmsCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.VERB:
                        retVal = new VerbindCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.WAND_BODEN:
                        retVal = new ExtruparCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.RENDER:
                        retVal = new RenderCollection(connect).GetRenderNameList();
                        break;
                    case FavoriteListType.CONTELEM_BORE:
                        retVal = new ContelemCollection(connect).GetContelemNameList(ContelemCollection.CONTTYPE.BOHRUNG);
                        break;
                    case FavoriteListType.CONTELEM_LED:
                        retVal = new ContelemCollection(connect).GetContelemNameList(ContelemCollection.CONTTYPE.LED);
                        break;
                    case FavoriteListType.CONTELEM_ELECTRIC:
                        retVal = new ContelemCollection(connect).GetContelemNameList(ContelemCollection.CONTTYPE.ELEKTRO);
                        break;
                    case FavoriteListType.CONTELEM_LIGHT:
                        retVal = new ContelemCollection(connect).GetContelemNameList(ContelemCollection.CONTTYPE.LICHT);
                        break;
                    case FavoriteListType.CONTELEM_LED_DEVICE:
                        retVal = new ContelemCollection(connect).GetContelemNameList(ContelemCollection.CONTTYPE.GERAELED);
                        break;
                    case FavoriteListType.CONN_DESC:
                        retVal = new ConnDescCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.CONN_SITU:
                        retVal = new ConnectionSituCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.CONN_TYPE:
                        retVal = new ConnectionTypeCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.CONN_SET:
                        retVal = new ConnectionSetCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.IDENT:
                        retVal = new IdentCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.GRIFF:
                        retVal = new GriffCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.NUT_UND_ERB:
                        retVal = new NutErbCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.WORKGROUP:
                        retVal = new WorkgroupCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.DESIGN:
                        retVal = new DesignCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.CALC_ART:
                        retVal = new ArtcalcCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.KAB_SOCKEL:
                        retVal = new LngSocklCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.KAB_ARBEITSPLATTE:
                        retVal = new LngArbplCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.KAB_KRANZLEISTE:
                        retVal = new LngLichlCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.KAB_KRANZLEISTE_HI:
                        retVal = new LngKranlCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.CSIDE:
                        retVal = new CSideCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.CABBACK:
                        retVal = new CabbackCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.BLENDE:
                        retVal = new BlendeCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.SOCKET:
                        retVal = new SocketCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.DOOR:
                        retVal = new DoorCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.DOORBUTLIFFTERM:
                        retVal = new ImosdoorsinfoCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.ELEMENT_ARTICLE:
                        retVal = new ArticlesCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.DIVCAB_CATEGORY:
                        retVal = new CabinCollection(connect).GetNameList(Boden_Konst_typ.DIVERSEUNTERBAU);
                        break;
                    case FavoriteListType.DIVCAB_TYPE:
                        retVal = new CabinCollection(connect).GetNameList(Boden_Konst_typ.KORPUSART);
                        break;
                    case FavoriteListType.DIVCAB_VARIANT:
                        retVal = new CabinCollection(connect).GetNameList(Boden_Konst_typ.KORPUSVARIANTE);
                        break;
                    case FavoriteListType.FLOOR:
                        retVal = new CabinCollection(connect).GetNameList(Boden_Konst_typ.BODEN);
                        break;
                    case FavoriteListType.GERA:
                        retVal = new CabinCollection(connect).GetNameList(Boden_Konst_typ.GERAETEBODEN);
                        break;
                    case FavoriteListType.DRE:
                        retVal = new ArticlesCollection(connect).GetNameList(ArticlesCollection.TYPE._DRE);
                        break;
                    case FavoriteListType.SLIDING_BOX:
                        retVal = new DR_MainCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.KORPUS:
                        retVal = new SkastCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.CONST_VERB:
                        retVal = new Korp_VorCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.DIVDATA:
                        retVal = new DivdataCollection(connect).GetNameList();
                        break;
                    case FavoriteListType.CAM_DL_TOOL:
                        retVal = new CamDlToolCollection(connect).GetCamDlToolNameList();
                        break;
                    case FavoriteListType.CAM_DL_TOOL_TYPE:
                        retVal = new CamDlToolTypeCollection(connect).GetToolTypeNameList();
                        break;
                    case FavoriteListType.CMS_CONDITION:
                        retVal = new ConditionCollection(connect).GetCollectionNameList();
                        (retVal as ObservableCollection<DataListElement>)?.Insert(0, new DataListElement() { Key = "", Name = "" });
                        break;
                    case FavoriteListType.CMS_CONDITION_WITH_EMPTY:
                        retVal = new ConditionCollection(connect).GetCollectionNameList();
                        (retVal as ObservableCollection<DataListElement>)?.Insert(0, new DataListElement() { Key = "", Name = "" });
                        break;
                    case FavoriteListType.MATCAT_MATFAM:
                        retVal = new MatCatCollection(connect).GetMatCatNameList();
                        break;
                    case FavoriteListType.PULLHEIGHT_PRIMITIVE:
                        retVal = PullheightPrim.GetPullHeightNameList(connect);
                        break;
                    case FavoriteListType.DIM_PRIMITIVE:
                        retVal = DimPrim.GetDistinctNameList(connect);
                        break;
                    case FavoriteListType.LABELLING_PRIMITIVE:
                        retVal = LabellingPrim.GetDistinctNameList(connect);
                        break;
                    case FavoriteListType.DESCRIPTOR:
                        retVal = new DescriptorCollection(connect).GetDescriptorList();
                        break;
                    case FavoriteListType.CMS_CONDITION_PRINCIPLE:
                        retVal = new global::imos.Data.Model.Conditions.ConditionPrincipleCollection(connect).GetDistinctConditionNameList(10300);
                        break;
                    case FavoriteListType.CMS_DATA_MAPPING_PRINCIPLE:
                        retVal = new CmsDataMappingPrincipleCollection(connect).GetMappingNameList();
                        break;
                    case FavoriteListType.DESIGN_SPEC_PRIMITIVE:
                        retVal = DesignSpecPrimCollection.GetDistinctNameList(connect);
                        break;
                    case FavoriteListType.DOCMAN_BORDER:
                        retVal = DocmanBorderPrincipleCollection.GetDistinctNameList(connect);
                        break;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Matches Key case-sensitively with string.Compare, unlike the case-insensitive lookup in
        /// InitSelectedItem. A null name matches only an element whose Key is null.
        /// </summary>
        public virtual void SelectItemByName(string name)
        {
            DataListElement selectedItem = null;
            foreach (var item in Items)
            {
                if (string.Compare(item.Key, name) == 0)
                {
                    selectedItem = item;
                    break;
                }
            }
            if (selectedItem == null)
            {
                // An unknown name is appended at the end of Items as a new element from
                // CreateNewItem and then selected.
                var newItem = CreateNewItem(name);
                Items.Add(newItem);
                selectedItem = newItem;
            }

            // Going through the property setter writes to ImosData, records the favorite and
            // raises change notifications.
            SelectedItem = selectedItem;
        }

        /// <summary>
        /// New elements get Index 0, so with favorites on UpdateItems sorts them after the -1 and
        /// -2 placeholders.
        /// </summary>
        protected virtual DataListElement CreateNewItem(string name)
        {
            return new DataListElement() { Name = name, Key = name, Index = 0 };
        }
        #endregion

        #region ActualizeFavorites
        protected virtual void ActualizeFavorites(DataListElement dataListElement)
        {
            // Favorites are keyed by the element's Key under the current FavoriteType.
            ActualizeFavorites(dataListElement.Key, FavoriteType);
        }

        /// <summary>
        /// Does nothing while the favorite list is missing or disabled, or favorites are off.
        /// </summary>
        protected virtual void ActualizeFavorites(string key, FavoriteListType favoriteType)
        {
            if (_favoriteList != null
                && !_favoriteList.Disabled
                && FavoritesEnabled)
            {
                imosLogging.Log(CoderE.GUI, SeverityE.Info, $"FavoriteComboBoxPropertyViewModel.ActualizeFavorites() key{key}/favoriteType:{favoriteType}");

                // If the source list contains the empty element, it is removed from the favorites
                // so the placeholder is never stored as a favorite.
                if (EmptyElement != null)
                {
                    IEnumerable<DataListElement> conditions = GetItemsIntern();
                    if (conditions != null && conditions.Contains(EmptyElement))
                    {
                        _favoriteList.RemoveFavourite(favoriteType, EmptyElement.Key);
                    }
                }
                // The same cleanup applies to the Vorgabe element's key.
                if (VorgabeItem != null)
                {
                    IEnumerable<DataListElement> conditions = GetItemsIntern();
                    if (conditions != null && conditions.Contains(VorgabeItem))
                    {
                        _favoriteList.RemoveFavourite(favoriteType, VorgabeItem.Key);
                    }
                }
                // Records the chosen key before any list is rebuilt, so the rebuilt lists include
                // this favorite.
                _favoriteList.SelectFavorite(favoriteType, key);
                // Alle Dialoge sollten auf die Veränderung reagieren ...
                if (_favoriteType != null && imosLogging.CheckBool(_messageBroker != null, CoderE.GUI, SeverityE.Error, "FavoriteComboBoxPropertyViewModel.ActualizeFavorites(string): _messageBroker == null"))
                {
                    // The message carries only the favorite type; receivers registered in
                    // Initialize rebuild when their own type matches.
                    IFavoriteComboBoxItemsChangedMessage message = new FavoriteComboBoxItemsChangedMessage { FavoriteType = favoriteType };
                    _messageBroker.TryReceive(message);
                }
                else
                {
                    // Without a type or broker, only this instance rebuilds its list. CheckBool
                    // logs an error first when the broker is missing.
                    UpdateItems();
                    OnPropertyChanged(() => Items);
                }
            }
        }
        /// <summary>
        /// Message receiver registered in Initialize; it ignores messages for other types and
        /// instances whose type was never set.
        /// </summary>
        protected void FavoriteComboBoxItemsChanged(IFavoriteComboBoxItemsChangedMessage message)
        {
            if (message == null)
            {
                imosLogging.Log(CoderE.GUI, SeverityE.Error, $"FavoriteComboBoxPropertyViewModel.FavoriteComboBoxItemsChanged(IFavoriteComboBoxItemsChangedMessage): Parameter \"message\" == null");
                return;
            }
            if (_favoriteType != null && _favoriteType.Value == message.FavoriteType)
            {
                UpdateItems();
                OnPropertyChanged(() => Items);
            }
        }
        #endregion //ActualizeFavorites

        #region #Vorgabe

        /// <summary>
        /// After the base stores the new value, an existing Vorgabe element is renamed to
        /// VorgabePlaceholder. The same instance stays in Items and in the selection cache.
        /// </summary>
        public override string Vorgabe
        {
            get
            {
                return base.Vorgabe;
            }
            set
            {
                base.Vorgabe = value;
                if (_vorgabeItem != null)
                {
                    _vorgabeItem.Key = VorgabePlaceholder;
                    _vorgabeItem.Name = VorgabePlaceholder;
                }
            }
        }

        private DataListElement _vorgabeItem = null;
        /// <summary>
        /// Created on first read while IsVorgabeEnabled is true; until then it is null. Index -2
        /// makes it sort first when UpdateItems orders by Index.
        /// </summary>
        protected DataListElement VorgabeItem
        {
            get
            {
                if (_vorgabeItem == null && IsVorgabeEnabled)
                {
                    _vorgabeItem = new DataListDefaultElement { Index = -2, Key = VorgabePlaceholder, Name = VorgabePlaceholder };
                }
                return _vorgabeItem;
            }
        }

        /// <summary>
        /// Marks the value changed before selecting. A null value selects the Vorgabe element, and
        /// that assignment is ignored when there is none.
        /// </summary>
        public override void SetValueByString(string value)
        {
            _isChanged = true;
            if (value == null)
            {
                SelectedItem = VorgabeItem;
                return;
            }
            // Non-null values go through the key lookup, which adds an element when the name is
            // unknown.
            SelectItemByName(value);
        }

        protected override void SetVorgabeCommandMethod(object param)
        {
            // The Vorgabe command is handled as setting a null value, which selects the Vorgabe
            // element.
            SetValueByString(null);
        }
        #endregion

    }
}
