using System;
using System.Collections.ObjectModel;
using imos.Data;
using imos.Data.Model.Basisdaten;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Combo box row. The items come from Items or, when set, from ItemsFn; the selection is read
    /// from the record through GetSelectFunc and written through SetSelectFunc. Value is the name
    /// of the selected item.
    /// </summary>
    public class ComboBoxPropertyViewModel : ValuePropertyViewModel
    {
        public Func<IimosData, object> GetSelectFunc;
        public Action<IimosData, DataListElement> SetSelectFunc;

        private ObservableCollection<DataListElement> _items;
        private Func<ObservableCollection<DataListElement>> _itemsFn;
        private DataListElement _selectedItem;

        public ComboBoxPropertyViewModel()
        {
        }

        /// <summary>
        /// The items; when ItemsFn is set they are asked from it on every read.
        /// </summary>
        public ObservableCollection<DataListElement> Items
        {
            get { return _itemsFn != null ? _itemsFn() : _items; }
            set
            {
                _items = value;
                OnPropertyChanged(() => Items);
            }
        }

        /// <summary>
        /// Makes the view read the items and the selection again, e.g. after ItemsFn's list changed.
        /// </summary>
        public void RefreshItems()
        {
            OnPropertyChanged(() => Items);
            OnPropertyChanged(() => SelectedItem);
        }

        public Func<ObservableCollection<DataListElement>> ItemsFn
        {
            get { return _itemsFn; }
            set
            {
                _itemsFn = value;
                OnPropertyChanged(() => Items);
            }
        }

        /// <summary>
        /// With GetSelectFunc the selection follows the record: an int picks the item with that
        /// Index, a string the item with that Key (case ignored). A value that matches no item
        /// keeps the earlier selection.
        /// </summary>
        public DataListElement SelectedItem
        {
            get
            {
                if (GetSelectFunc != null && Items != null)
                {
                    object selectedKey = GetSelectFunc(ImosData);
                    foreach (var item in Items)
                    {
                        if (Matches(item, selectedKey))
                        {
                            _selectedItem = item;
                            break;
                        }
                    }
                }
                return _selectedItem;
            }
            set
            {
                var oldItem = SelectedItem;
                _selectedItem = value;
                SetSelectFunc?.Invoke(ImosData, value);
                if (!ReferenceEquals(oldItem, value))
                    IsChanged = true;
                OnPropertyChanged(() => SelectedItem);
                OnPropertyChanged(() => Value);
            }
        }

        /// <summary>
        /// The name of the selected item; setting it selects the item of that name.
        /// </summary>
        public override string Value
        {
            get { return SelectedItem?.Name; }
            set { SelectItem(item => string.Equals(item.Name, value)); }
        }

        public override void SetValueByString(string value)
        {
            Value = value;
        }

        /// <summary>
        /// The key of the selected item, to paste into a combo box of the same list.
        /// </summary>
        public override object GetCopyPasteValue()
        {
            return SelectedItem?.Key;
        }

        public override void SetCopyPasteValue(object value)
        {
            var key = value as string;
            if (Enabled && key != null)
                SelectItem(key);
        }

        public override void RefreshValue()
        {
            OnPropertyChanged(() => SelectedItem);
            OnPropertyChanged(() => Value);
        }

        /// <summary>
        /// Selects the first item that the filter accepts; false when there is none.
        /// </summary>
        public bool SelectItem(Func<DataListElement, bool> filter)
        {
            if (Items == null)
                return false;
            foreach (var item in Items)
            {
                if (filter(item))
                {
                    SelectedItem = item;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Selects the item with this key, case ignored.
        /// </summary>
        public bool SelectItem(string key)
        {
            return SelectItem(item => string.Equals(item.Key, key, StringComparison.CurrentCultureIgnoreCase));
        }

        private static bool Matches(DataListElement item, object selectedKey)
        {
            if (selectedKey is int)
                return item.Index == (int)selectedKey;
            var key = selectedKey as string;
            return key != null && string.Compare(item.Key, key, StringComparison.CurrentCultureIgnoreCase) == 0;
        }
    }
}
