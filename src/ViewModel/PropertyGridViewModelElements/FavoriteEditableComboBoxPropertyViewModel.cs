/*
 * Provides an editable combo box property whose text can be typed freely or picked from a list.
 * Value reads from the Vorgabe item while it is active, else from GetFunc, else from _value.
 * Writing goes through SetFunc when one is given, then updates favorites, the selection,
 * IsVorgabeActive and the change notification, in that order. CreateItems lists the empty element,
 * the Vorgabe item and the fetched items, and adds the current text as its own item when no name
 * matches. Copy and paste, history accept and select-by-name all end by assigning Value.
 */
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using ElementManagerControl.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using EnumShare;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class FavoriteEditableComboBoxPropertyViewModel : FavoriteComboBoxPropertyViewModel
    {
        public FavoriteEditableComboBoxPropertyViewModel()
        {
            // Turns on the context menu with copy, cut and paste entries, which go through
            // GetCopyPasteValue and SetCopyPasteValue.
            ContextMenuVisibility = true;
            base.EditMenuItemCopyVisibility = true;
            base.EditMenuItemCutVisibility = true;
            base.EditMenuItemPasteVisibility = true;
        }

        /// <summary>
        /// Backing text used when no SetFunc is given; the Value setter seeds it from the getter
        /// before comparing.
        /// </summary>
        protected string _value;

        private int _maxLength;
        public int MaxLength
        {
            get
            {
                // The delegate wins only when both it and ImosData are set, so an assigned
                // MaxLength has no effect while the delegate applies.
                return (GetLength != null && ImosData != null) ? GetLength(ImosData) : _maxLength;
            }
            set
            {
                _maxLength = value;
            }
        }

        /// <summary>
        /// Optional accessors on ImosData; when GetFunc or SetFunc is set, Value reads or writes
        /// through it instead of _value.
        /// </summary>
        public Func<IimosData, int> GetLength;
        public Func<IimosData, string> GetFunc;
        public Action<IimosData, string> SetFunc;

        public override DataListElement SelectedItem
        {
            get
            {
                // With no explicit selection, the item whose Key equals Value is returned, while
                // the Value setter and CreateItems match by Name.
                if (_selectedItem == null)
                {
                    string valueToCheck = Value;
                    return Items.FirstOrDefault(i => string.Equals(i.Key, valueToCheck));
                }
                return _selectedItem;
            }
            set
            {
                _selectedItem = value;
                OnPropertyChanged(() => SelectedItem);
            }
        }
        
        protected override ObservableCollection<DataListElement> CreateItems()
        {
            ObservableCollection<DataListElement> items = new ObservableCollection<DataListElement>();

            if (EmptyElement != null)
            {
                items.Add(EmptyElement);
            }
            if (VorgabeItem != null)
            {
                items.Add(VorgabeItem);
            }

            IEnumerable<DataListElement> resultOfGetItems = GetItemsIntern();
            if (resultOfGetItems != null)
            {
                // Count only drives the lambda over every item; items already present, including
                // the empty or Vorgabe element, are not appended a second time.
                resultOfGetItems.Count(item =>
                {
                    bool isContain = !items.Contains(item);
                    if (isContain)
                    {
                        items.Add(item);
                    }
                    return isContain;
                });
            }


            string valueToCheck = Value;
            // Free text not found by Name gets its own item so the combo box can show it.
            if (!string.IsNullOrEmpty(valueToCheck) && !items.Any(item => string.Equals(item.Name, valueToCheck)))
            {
                // Skips the leading entries, e.g. with both the empty and Vorgabe elements present
                // the new item goes to index 2, ahead of the fetched items.
                int index = 0;
                if (EmptyElement != null)
                {
                    index++;
                }
                if (VorgabeItem != null)
                {
                    index++;
                }

                items.Insert(index, CreateNewItem(valueToCheck));
            }

            return items;
        }

        public override string Value
        {
            get
            {
            // VorgabeItem must be non-null whenever IsVorgabeEnabled and IsVorgabeActive are both
            // true.
            if (IsVorgabeEnabled && IsVorgabeActive)
            {
                return VorgabeItem.Name;
            }
            if(GetFunc != null)
            {
                return GetFunc(ImosData);
            }
            return _value;
            }
            set
            {
                // Null is ignored, so no notification, favorite update or OnSetValue follows.
                if (value == null) return;

                // Seeding from the getter makes neuerWert compare against the shown value, e.g. a
                // GetFunc result, rather than null.
                if (_value == null)
                    _value = Value;
                
                bool neuerWert = value != _value;
                
            if (SetFunc != null)
            {
                SetFunc(ImosData, value);
            }
            else
            {
                _value = value;
            }
                // Looked up again after the favorites update when nothing was found, in case that
                // update changed Items.
                DataListElement selectedItem = Items.FirstOrDefault(i => string.Equals(i.Name, value));
                // Favorites are updated only for values that are neither the Vorgabe item (with
                // Vorgabe enabled) nor the empty element's name.
                if (IsVorgabeEnabled == false || selectedItem != VorgabeItem)
            {
                if (EmptyElement == null || !string.Equals(EmptyElement.Name, value))
                    {
                    ActualizeFavorites(value, FavoriteType);
                        if (selectedItem == null)
                        {
                            selectedItem = Items.FirstOrDefault(i => string.Equals(i.Name, value));
                        }
                    }
                }

            // Picking the Vorgabe item turns Vorgabe mode on; any other value turns it off.
            IsVorgabeActive = IsVorgabeEnabled && selectedItem == VorgabeItem;

                SelectedItem = selectedItem;

                // Without SetFunc, _value already holds the new value, so the change is reported
                // here instead of by SetProperty; IsChanged is only ever turned on, never off.
                if (SetFunc == null && neuerWert)
                {
                    OnPropertyChanged(() => Value);
                    IsChanged = true;
                }
                else
                {
                    // Reached with a SetFunc, or without one when the text is unchanged; OR-ing
                    // keeps IsChanged from being cleared here.
                    IsChanged |= SetProperty(ref _value, value, () => Value);
                }

                // Raised for every non-null assignment, with neuerWert telling whether the text
                // differed.
                FireOnSetValue(value, neuerWert);
            }
        }
        
        public override object GetCopyPasteValue()
        {
            if (SelectedItem == null)
                return Value;
            else
                return SelectedItem.Key;
        }
        public override void SetCopyPasteValue(object value)
        {
            // The cast needs a string or null, and a null paste is then dropped by the Value
            // setter.
            if (imosLogging.CheckBool(Enabled, CoderE.Elementmanager, SeverityE.Error, "FavoriteEditableComboBoxPropertyViewModel.SetCopyPasteValue(object): " +
                                                                 "Can't paste value (control is not enabled)") == true)
            {
            Value = (string)value;
        }
        }

        public override void RefreshValue()
        {
            OnPropertyChanged(() => Value);
        }

        public void SetValueAndActualizeFavorites(string value)
        {
            if (FavoritesEnabled && _favoriteList != null)
            {
                // Fabrication tools are recorded in the active-tools list, and FavoriteType stays
                // switched afterwards.
                if (FavoriteType == FavoriteListType.FabrikationsWerkzeuge)
                {
                    FavoriteType = FavoriteListType.AktiveWerkzeuge;
                }
                ActualizeFavorites(value, FavoriteType);
            }

            // For AnsteuerungsparameterName, a value gets a '#' prefix unless it starts with '#'
            // or '$', e.g. "abc" becomes "#abc".
            if (FavoriteType == FavoriteListType.AnsteuerungsparameterName && !string.IsNullOrEmpty(value) && value[0] != '#' && value[0] != '$')
            {
                value = "#" + value;
            }

            Value = value;
        }

        public override bool HistoryTreeAccept(string value)
        {
            // Both the assignment and the after-accept hook run inside the InFkt scope, which
            // writes InFkt_HistoryTreeAccept through the given delegate.
            using (new InFkt(inFktValue => { InFkt_HistoryTreeAccept = inFktValue; }))
            {
                SetValueAndActualizeFavorites(value);
                OnAfterHistoryTreeAccept(value);
            }
            return true;
        }

        public override void SetValueByString(string value)
        {
            // A null value falls back to the Vorgabe key when Vorgabe is enabled; otherwise the
            // Value setter ignores it.
            if (value == null && IsVorgabeEnabled)
                value = VorgabeItem.Key;
            Value = value;
        }

        protected override string GetPrinzipName()
        {
            string principName = string.Empty;
            if (IsVorgabeActive)
            { principName = Vorgabe; }
            else
            { principName = Value; }

            return principName;
        }
        
        public override void SelectItemByName(string name)
        {
            // An unknown name is not rejected; it becomes free text through the Value setter.
            SetValueByString(name);
        }

    }
}
