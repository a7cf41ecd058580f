/*
 * Drives an editable combo box whose entries come from a list policy and can be added or removed
 * by the user. Items are built lazily from the policy: a blank entry goes at the top when no
 * default element exists, or the default placeholder is appended when one does. Each removable
 * entry's remove event asks the policy before the entry leaves the list. The selection is read
 * through GetSelectFunc by index or key and written through SetSelectFunc. The text field keeps
 * typed text apart from the selection's display text until focus is lost, and the insert command
 * commits typed text as a new entry through the policy.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements.Constraints;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements.Policies;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class EditableComboBoxPropertyViewModel : ValuePropertyViewModel
    {
        public enum PARTNAMES_TYPE
        {
            TYPNAME,
            ORDER,
            NCNR,
            PRICE,
            COMMENT,
            INFO1,
            INFO2,
            INFO3,
            INFO4,
            SERIALTEXT,
            FARB1,
            FARB2,
            FARB3,
            FARB4,
            FARB5,
            INFO6,
            INFO7,
            INFO8,
            INFO9,
            INF10,
            INF11,
            INF12,
            INF13,
            INF14,
            INF15
        }

        private string _pathInfo;
        public string PathInfo
        {
            get { return _pathInfo; }
            set
            {
                _pathInfo = value;
            }
        }
        protected ISQLConnect _connection;
        private int _maxLength;
        public int MaxLength
        {
            get
            {
                if (GetLength != null)
                {
                    return GetLength(ImosData);
                }
                return _maxLength;
            }
            set
            {
                _maxLength = value;
            }
        }
        public IList<IimosData> ItemsData { get; set; }
        public Func<IimosData, int> GetLength;
        public Func<IimosData, object> GetSelectFunc;
        public Action<IimosData, DataListElement> SetSelectFunc;

        /// <summary>
        /// _items, and so Items, stays null until a policy is present at a read.
        /// </summary>
        protected ObservableCollection<DataListElement> _items;
        private DataListDefaultElement _vorgabeItem;
        private DataListElement _selectedItem;
        public ObservableCollection<DataListElement> Items
        {
            get
            {
                if (_items == null && _policy != null)
                {
                    _items = CreateItems();
                }
                return _items;
            }
            set
            {
                _items = value;
            }
        }


        /// <summary>
        /// Index -1 marks the blank entry and Index -2 the default element; only one of the two is
        /// added, depending on whether VorgabeItem exists.
        /// </summary>
        protected virtual ObservableCollection<DataListElement> CreateItems()
        {
            ObservableCollection<DataListElement> result = _policy.GetItems();
            if (VorgabeItem == null)
            {
                result.Insert(0, new DataListElement() { Name = string.Empty, Key = string.Empty, Index = -1 });
            }

            if (VorgabeItem != null)
            {
                result.Add(VorgabeItem);
            }
            
            foreach (var item in result)
            {
                DataListEditableComboBox editableComboBoxItem = item as DataListEditableComboBox;
                if (editableComboBoxItem != null)
                {
                    editableComboBoxItem.OnElementRemove += new EventHandler(item_OnElementRemove);
                }
            }

            return result;
        }

        /// <summary>
        /// Created once, on the first read while IsVorgabeEnabled is true, with the placeholder as
        /// both key and name; while that flag is false it stays null and creation is tried again on
        /// later reads.
        /// </summary>
        protected DataListDefaultElement VorgabeItem
        {
            get
            {
                if (_vorgabeItem == null)
                {
                    if (IsVorgabeEnabled)
                    {
                        _vorgabeItem = new DataListDefaultElement()
                        {
                            Index = -2,
                            Key = VorgabePlaceholder,
                            Name = VorgabePlaceholder
                        };
                    }
                }
                return _vorgabeItem;
            }
        }

        /// <summary>
        /// Wraps the part-name kind in an EditablePartnamesListPolicy and delegates to the policy
        /// constructor.
        /// </summary>
        [Obsolete("Das Gehört in die Policy. Die comboBox muss nicht die konkrete Implementierung der Policy kennen.")]
        public EditableComboBoxPropertyViewModel(PARTNAMES_TYPE partNamesType)
            : this(new EditablePartnamesListPolicy(partNamesType))
        {

        }

        public EditableComboBoxPropertyViewModel(IEditableListPolicy policy)
        {
            _policy = policy;
            this.Init();

        }
        
        /// <summary>
        /// For loading without policy before using the init.
        /// </summary>
        public EditableComboBoxPropertyViewModel()
        { }

        /// <summary>
        /// A null policy keeps the current one, so Init() with no argument changes nothing.
        /// </summary>
        public void Init(IEditableListPolicy policy = null)
        {
            if (policy != null)
            {
                this._policy = policy;
            }
        }

        private IEditableListPolicy _policy;

        private RelayCommand _insertCommand;
        public RelayCommand InsertItemCommand
        {
            get
            {
                if (_insertCommand == null)
                {
                    _insertCommand = new RelayCommand(InsertItemCommandMethod);
                }
                return _insertCommand;
            }
        }
        /// <summary>
        /// Uses _textInserted2, the raw text typed since the last focus loss. The entry is appended
        /// and selected only when AddItem accepts it; otherwise its remove handler is detached
        /// again.
        /// </summary>
        protected void InsertItemCommandMethod(object obj)
        {
            if (Items == null)
            {
                return;
            }
            DataListEditableComboBox item = new []
            {
                new DataListEditableComboBox
                {
                    Name = _textInserted2,
                    Key = _textInserted2
                }
            }.FirstOrDefault();

            item.OnElementRemove += new EventHandler(item_OnElementRemove);
            if (Items.IndexOf(item) < 0)
            {
                if (AddItem(item.Name))
                {
                    Items.Add(item);
                    SelectedItem = item;
                }
                else
                {
                    item.OnElementRemove -= new EventHandler(item_OnElementRemove);
                }
            }
        }

        /// <summary>
        /// Versucht einen neuen Eintrag über die Policy anzulegen.
        /// </summary>
        /// <param name="itemText"></param>
        public bool AddItem(string itemText)
        {
            bool done = false;
            // Blank text and a name already in the list (exact, case-sensitive) are refused before
            // the policy is asked; otherwise the policy's answer is returned.
            if (!string.IsNullOrWhiteSpace(itemText) && !_items.Any(item => item.Name.Equals(itemText)))
            {
                done = _policy.AddItem(itemText);
            }
            return done;
            
        }

        /// <summary>
        /// The entry leaves the list only when the policy confirms the removal; detaching the
        /// handler then drops the entry's reference back to this view model.
        /// </summary>
        private void item_OnElementRemove(object sender, EventArgs e)
        {
            if (sender is DataListElement)
            {
                DataListEditableComboBox removedItem = (DataListEditableComboBox)sender;
                if (RemoveItem(removedItem))
                {
                    Console.WriteLine("Deleting " + removedItem.Name);
                    removedItem.OnElementRemove -= new EventHandler(item_OnElementRemove);
                    _items.Remove(removedItem);
                }
            }
        }

        public bool RemoveItem(DataListEditableComboBox item)
        {
            bool done = false;
            if (item != null)
            {
                done = _policy.RemoveItem(item);
            }
            return done;
        }

        /// <summary>
        /// _textInserted2 holds text the user typed, while _textInserted holds display text derived
        /// from the selection. The getter prefers the typed text, so reading the selection never
        /// overwrites what is being entered.
        /// </summary>
        private string _textInserted;
        private string _textInserted2;
        public string TextInserted
        {
            get
            {
                if (_textInserted2 != null)
                {
                    return _textInserted2;
                }
                return _textInserted;
            }
            set
            {
                _textInserted = value;
                _textInserted2 = value;
                Console.WriteLine("TextInserted " + _textInserted);
                IsChanged = true;
            }
        }
        public DataListElement SelectedItem
        {
            get
            {
                // An active default element takes precedence over whatever GetSelectFunc reports.
                if (IsVorgabeEnabled && IsVorgabeActive)
                {
                    _selectedItem = VorgabeItem;
                    _textInserted = VorgabeItem.Name;
                }
                else if (GetSelectFunc != null)
                {
                    object selectedKey = GetSelectFunc(ImosData);
                    if (_items != null && selectedKey != null)
                    {
                        foreach (var it in Items)
                        {
                            if (it != null)
                                if (selectedKey is int)
                                {
                                    if (it.Index != (int)selectedKey)
                                    {
                                        continue;
                                    }
                                    _selectedItem = it;
                                    _textInserted = it.Index.ToString();
                                    break;
                                }
                                else if (selectedKey is string)
                                {
                                    if (String.Compare(it.Key, (string)selectedKey, StringComparison.CurrentCultureIgnoreCase) == 0)
                                    {
                                        _selectedItem = it;
                                        _textInserted = it.Name;
                                        break;
                                    }
                                }
                        }
                    }
                    // A key with no matching entry is still shown as text.
                    if (_selectedItem == null && selectedKey != null)
                    {
                        _textInserted = selectedKey.ToString();
                    }
                }

                // The blank entry, with empty name and key, reads as no selection.
                if (_selectedItem != null && string.IsNullOrWhiteSpace(_selectedItem.Name) && string.IsNullOrWhiteSpace(_selectedItem.Key))
                {
                    return null;
                }
                return _selectedItem;
            }
            set
            {
                // Null writes are ignored, so the selection cannot be cleared through this setter.
                if (value == null)
                {
                    return;
                }

                _selectedItem = value;
                if (SetSelectFunc != null)
                {
                    SetSelectFunc(ImosData, _selectedItem);
                }
                IsChanged = true;
                // The default counts as active only when the default element instance itself is
                // chosen.
                IsVorgabeActive = IsVorgabeEnabled && _selectedItem == VorgabeItem;
                OnPropertyChanged(() => SelectedItem);
            }
        }

        private  bool _enableLostFocusCommand = true;

        public bool EnableLostFocusCommand
        {
            get { return _enableLostFocusCommand; }
            set { _enableLostFocusCommand = value; }
        }
        

        private RelayCommand _lostFocusCommand;
        public RelayCommand LostFocusCommand
        {
            get
            {
                // Created once; it can run only while EnableLostFocusCommand is true.
                return _lostFocusCommand ?? (_lostFocusCommand = new RelayCommand(LostFocusCommandMethod, obj=>EnableLostFocusCommand));
            }
        }
        
        private void LostFocusCommandMethod(object obj)
        {
            // On focus loss the text snaps back to the selected item's name, or is cleared if
            // nothing is selected. The typed text is dropped so that TextInserted reads the name.
            if (_selectedItem == null)
            {
                TextInserted = string.Empty;
                return;
            }
            _textInserted2 = null;
            _textInserted = _selectedItem.Name;
            OnPropertyChanged(() => TextInserted);
        }

        /// <summary>
        /// Null selects the default element, and the setter ignores that when no default exists.
        /// Other text selects the first entry whose Key matches ignoring case, falling back to the
        /// default element.
        /// </summary>
        public override void SetValueByString(string value)
        {
            if (value==null)
            {
                SelectedItem = VorgabeItem;
                return;
            }

            SelectedItem =
                Items.FirstOrDefault(
                    i => string.Compare(value, i.Key, StringComparison.CurrentCultureIgnoreCase) == 0) ?? VorgabeItem;
        }
    }
}
