/*
 * Multi-select combo box whose items carry check boxes, kept in step with delimited strings.
 * Checked keys joined by KeySeparator form Value, and checked names joined by NameSeparator form
 * DisplayedValue. Setting either string re-checks the items to match and then rebuilds both
 * strings from the items. When GetFunc and SetFunc are set, Value is read from and written to the
 * bound data object, and item check changes are pushed through SetFunc unless the guard flag holds
 * them off.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using imos.Base;
using imos.Data.Model.Basisdaten;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class ComboBoxWithCheckBoxPropertyViewModel : ValuePropertyViewModel
    {
        /// <summary>
        /// Guard flag, cleared around RefreshItems so check events raised while re-checking items
        /// from a string skip their write-back.
        /// </summary>
        private bool _refreshValue_in_ComboBoxItem_OnCheckedChanged = true;

        private string _value = string.Empty;
        private string _displayedValue = string.Empty;

        protected string[] KeySeparators { get; private set; }
        public string KeySeparator
        {
            // Single throws unless the array holds exactly one element. The constructor creates a
            // one-element array, and the setter overwrites that element in place.
            get { return KeySeparators.Single(); }
            set { KeySeparators.SetValue(value, 0); }
        }

        protected string[] NameSeparators { get; private set; }
        public string NameSeparator
        {
            get { return NameSeparators.Single(); }
            set { NameSeparators.SetValue(value, 0); }
        }

        public Func<imos.Data.IimosData, string> GetFunc;
        public Action<imos.Data.IimosData, string> SetFunc;

        public ComboBoxWithCheckBoxPropertyViewModel()
        {
            KeySeparators = new[] { "|" };
            NameSeparators = new[] { "|" };
            this.ComboEmptyText = string.Empty;
        }

        private ObservableCollection<DataListCheckedElement> _items;
        public ObservableCollection<DataListCheckedElement> Items
        {
            get { return _items; }
            // Handlers are detached from the old items before attaching to the new ones, so a
            // replaced list can no longer alter this value.
            set
            {
                if (_items != null)
                {
                    foreach (var item in _items)
                    {
                        item.OnCheckedChanged -= ComboBoxItem_OnCheckedChanged;
                    }
                }
                _items = value;

                if (_items != null)
                {
                    foreach (var item in _items)
                    {
                        item.OnCheckedChanged += ComboBoxItem_OnCheckedChanged;
                    }
                }
                OnPropertyChanged(() => Items);
            }
        }

        private void ComboBoxItem_OnCheckedChanged(object sender, EventArgs e)
        {
            if (_refreshValue_in_ComboBoxItem_OnCheckedChanged)
            {
                if (SetFunc != null)
                {
                    // The strings are rebuilt from the items before SetFunc runs, so the data
                    // object receives the current checked keys.
                    UpdateValueFromItems();

                    SetFunc.Invoke(ImosData, _value);
                }
                this.RefreshValue();
            }
        }

        public DataListCheckedElement SelectedItem
        {
            get
            {
                // The getter always returns null, so the control keeps no selection and the setter
                // acts as a click handler.
                return null;
            }
            set
            {
                // Clicking an item that shows a check box toggles it, which fires its check event.
                // An enabled item without a visible check box and with a blank key clears the
                // whole value.
                if (value != null)
                {
                    if (value.IsEnabled)
                    {
                        // CheckBox wurde geklickt
                        if (value.IsCheckedVisible)
                        {
                            // DataList verändern
                            value.IsChecked = !value.IsChecked;
                        }
                        else if (string.IsNullOrWhiteSpace(value.Key))
                        {
                            this.Value = string.Empty; // keiner aktiv
                        }
                    }
                }
            }
        }

        public override string Value
        {
            get
            {
                if (GetFunc != null)
                {
                    // The bound data is read on every get. If it differs from the cache, the items
                    // are re-checked from it and the cache is rebuilt, so unknown keys drop out.
                    // For example, with items A and B, data "A|X" yields "A".
                    var currValue = GetFunc.Invoke(ImosData);
                    if (!string.Equals(currValue, _value))
                    {
                        RefreshItemsByKeys(currValue);
                        UpdateValueFromItems();
                    }
                }
                else
                {
                    UpdateValueFromItems();
                }

                return _value;
            }
            set { SetValue(value); }
        }

        private string UpdateValue()
        {
            return Value;
        }

        private void UpdateValueFromItems()
        {
            if (_items != null)
            {
                var itemsChecked = _items.Where(item => item.IsCheckedVisible && item.IsChecked);
                _value = string.Join(this.KeySeparator, itemsChecked.Select(item => item.Key));
                _displayedValue = string.Join(this.NameSeparator, itemsChecked.Select(item => item.Name));
            }
        }

        public string DisplayedValue
        {
            get
            {
                // Reading Value first brings _displayedValue up to date with the data and the
                // items.
                UpdateValue();
                return _displayedValue;
            }
            set { SetDisplayedValue(value); }
        }

        protected override void SetValue(string value)
        {
            var valueChanged = true;

            // After the assignment, _value is replaced by the string rebuilt from the items, so
            // the stored value can differ from the one given.
            if (this.SetProperty(ref _value, value, () => Value))
            {
                RefreshItemsByKeys(_value);
                UpdateValueFromItems();

                if (SetFunc != null)
                {
                    SetFunc.Invoke(ImosData, _value);
                }

                this.RefreshValue();

                IsChanged |= valueChanged;
            }
        }

        private void RefreshItemsByKeys(string value)
        {
            RefreshItems(value, KeySeparators, item => item.Key);
        }

        protected void SetDisplayedValue(string displayedValue)
        {
            var valueChanged = true;

            // Compared with the cached display string, which stays stale until Value or
            // DisplayedValue is read after the data changes.
            if (!string.Equals(displayedValue, _displayedValue))
            {
                RefreshItemsByNames(displayedValue);
                UpdateValueFromItems();

                if (SetFunc != null)
                {
                    SetFunc.Invoke(ImosData, _value);
                }

                RefreshValue();

                IsChanged |= valueChanged;
            }
        }

        private void RefreshItemsByNames(string value)
        {
            RefreshItems(value, NameSeparators, item => item.Name);
        }

        private void RefreshItems(string value, string[] separators, Func<DataListCheckedElement, string> searchPropertyFunc)
        {
            if (searchPropertyFunc != null)
            {
                // Empty entries are dropped, so null or "" unchecks every enabled item that shows
                // a check box. Disabled items and items without a visible check box keep their
                // state.
                var values = (value ?? string.Empty).Split(separators, StringSplitOptions.RemoveEmptyEntries);
                if (_items != null)
                {
                    // The guard flag is set from the InFkt callback around this loop, so check
                    // events raised here can skip their write-back.
                    using (new InFkt(inFktValue =>
                    {
                        _refreshValue_in_ComboBoxItem_OnCheckedChanged = !inFktValue;
                    }))
                    {
                        foreach (var item in _items)
                        {
                            if (item.IsEnabled && item.IsCheckedVisible)
                            {
                                item.IsChecked = values.Contains(searchPropertyFunc(item));
                            }
                        }
                    }
                }
            }
        }

        public override void RefreshValue()
        {
            // Only DisplayedValue is announced. Its getter re-reads Value first, so the shown text
            // reflects the bound data.
            this.OnPropertyChanged(() => DisplayedValue);
        }
    }
}
