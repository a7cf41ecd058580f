/*
 * Combo box view model that selects one DataListElement from Items. The selection is held in a
 * field, but when GetSelectFunc is set it is derived again on every read from the key that the
 * data object returns. Setting the selection writes it back through SetSelectFunc, marks the
 * property changed and notifies. The SelectItem overloads pick the first item that matches a key,
 * an index or a predicate and route it through the setter.
 */
using System;
using System.Collections.Generic;
using imos.Data;
using imos.Data.Model.Basisdaten;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class RoComboBoxPropertyViewModel : WPFFramework.ViewModel.BasePropertyViewModel
    {
        public IEnumerable<DataListElement> Items { get; set; }
        public Func<IimosData, object> GetSelectFunc;
        public Action<IimosData, DataListElement> SetSelectFunc;
        private DataListElement _selectedItem;
        public DataListElement SelectedItem
        {
            get
            {
                if (GetSelectFunc != null)
                {
                    // An int key is matched against Index and a string key against Key, ignoring
                    // case, so "abc" selects an item keyed "ABC". Any other key type, or no match,
                    // keeps the previously cached item.
                    object selectedKey = GetSelectFunc(ImosData);
                    if (Items != null)
                    {
                        foreach (var item in Items)
                        {
                            if (selectedKey is int)
                            {
                                if (item.Index != (int)selectedKey)
                                {
                                    continue;
                                }
                                _selectedItem = item;
                                break;
                            }
                            else if (selectedKey is string)
                            {
                                if (String.Compare(item.Key, (string)selectedKey, StringComparison.CurrentCultureIgnoreCase) == 0)
                                {
                                    _selectedItem = item;
                                    break;
                                }
                            }
                        }
                    }
                }

                // An item whose Name and Key are both blank counts as no selection.
                if (_selectedItem != null && string.IsNullOrWhiteSpace(_selectedItem.Name) && string.IsNullOrWhiteSpace(_selectedItem.Key))
                {
                    _selectedItem = null;
                }
                return _selectedItem;
            }
            set
            {
                _selectedItem = value;
                if (SetSelectFunc != null)
                {
                    SetSelectFunc(ImosData, _selectedItem);
                }
                // Marked changed on every assignment, even when the same item is set again.
                IsChanged = true;
                OnPropertyChanged(() => SelectedItem);
            }
        }
        public override void RefreshValue()
        {
            // Only raises the notification; the getter then reads the key from the data object
            // again.
            OnPropertyChanged(() => SelectedItem);
        }

        public bool SelectItem(Func<DataListElement, bool> filter)
        {
            foreach (var item in Items)
            {
                if (filter(item))
                {
                    SelectedItem = item;
                    return true;
                }
            }
            // Returns false without touching the selection when nothing matches.
            return false;
        }

        public bool SelectItem(string key)
        {
            return SelectItem(e => e.Key.Equals(key, StringComparison.CurrentCultureIgnoreCase));
        }

        public bool SelectItem(int index)
        {
            return SelectItem(e => e.Index == index);
        }
    }
}
