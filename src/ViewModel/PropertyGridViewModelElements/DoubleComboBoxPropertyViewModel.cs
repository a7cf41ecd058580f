/*
 * Holds two selections that are each read from the record on every get and written back on set.
 * Each getter runs FindSelected and stores its result in the backing field, so a record key that
 * matches no item keeps the last selection. Each setter writes through its Set function, marks the
 * row changed when a different item is chosen, and notifies the view. RefreshValue makes the view
 * read both selections from the record again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using imos.Data;
using imos.Data.Model.Basisdaten;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Row with two combo boxes. Each selection is read from the record through its Get function
    /// (an int picks the item with that Index, a string the item with that Key, case ignored) and
    /// written through its Set function.
    /// </summary>
    public class DoubleComboBoxPropertyViewModel : BasePropertyViewModel
    {
        public Func<IimosData, object> GetLeftSelectFunc;
        public Action<IimosData, DataListElement> SetLeftSelectFunc;
        public Func<IimosData, object> GetRightSelectFunc;
        public Action<IimosData, DataListElement> SetRightSelectFunc;

        private DataListElement _leftSelectedItem;
        private DataListElement _rightSelectedItem;

        public ObservableCollection<DataListElement> LeftItems { get; set; }

        public ObservableCollection<DataListElement> RightItems { get; set; }

        public DataListElement LeftSelectedItem
        {
            // Assigning the result makes each read update the stored selection.
            get { return _leftSelectedItem = FindSelected(LeftItems, GetLeftSelectFunc, _leftSelectedItem); }
            set
            {
                // Read through the getter, so the comparison uses the record's current selection
                // and not a stale field.
                var oldItem = LeftSelectedItem;
                _leftSelectedItem = value;
                SetLeftSelectFunc?.Invoke(ImosData, value);
                // Compared by reference: choosing the same instance again leaves IsChanged alone,
                // while a distinct but equal-looking item counts as a change.
                if (!ReferenceEquals(oldItem, value)) IsChanged = true;
                OnPropertyChanged(() => LeftSelectedItem);
            }
        }

        public DataListElement RightSelectedItem
        {
            get { return _rightSelectedItem = FindSelected(RightItems, GetRightSelectFunc, _rightSelectedItem); }
            set
            {
                var oldItem = RightSelectedItem;
                _rightSelectedItem = value;
                SetRightSelectFunc?.Invoke(ImosData, value);
                if (!ReferenceEquals(oldItem, value)) IsChanged = true;
                OnPropertyChanged(() => RightSelectedItem);
            }
        }

        public override void RefreshValue()
        {
            OnPropertyChanged(() => LeftSelectedItem);
            OnPropertyChanged(() => RightSelectedItem);
        }

        /// <summary>
        /// The item that the record names, else the current one when the record names none.
        /// </summary>
        internal static T FindSelected<T>(IEnumerable<T> items, Func<IimosData, object> getSelectFunc, T current, IimosData data) where T : DataListElement
        {
            // Without a Get function or items, the stored selection stands.
            if (getSelectFunc == null || items == null)
                return current;
            object key = getSelectFunc(data);
            foreach (var item in items)
            {
                // The first match wins. Key 3 (int) matches Index 3, and "abc" matches Key "ABC".
                // A key of any other type, or null, matches nothing.
                if (key is int ? item.Index == (int)key : key is string && string.Compare(item.Key, (string)key, StringComparison.CurrentCultureIgnoreCase) == 0)
                    return item;
            }
            return current;
        }

        private DataListElement FindSelected(IEnumerable<DataListElement> items, Func<IimosData, object> getSelectFunc, DataListElement current)
        {
            return FindSelected(items, getSelectFunc, current, ImosData);
        }
    }
}
