/*
 * Holds two selections: a plain list element on the left and a checked element on the right. Both
 * getters hand the lookup to DoubleComboBoxPropertyViewModel.FindSelected with the items, the get
 * delegate, the last cached selection and ImosData, then cache what it returns. Setters write the
 * record and mark the row changed when the instance differs. RefreshValue makes the view reread
 * both.
 */
using System;
using System.Collections.ObjectModel;
using imos.Data;
using imos.Data.Model.Basisdaten;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Row with a combo box on the left and a combo box of check boxes on the right. The left
    /// selection and the right element are read and written through their Get and Set functions,
    /// as in DoubleComboBoxPropertyViewModel.
    /// </summary>
    public class ComboBoxAndComboBoxWithCheckBoxPropertyViewModel : BasePropertyViewModel
    {
        public Func<IimosData, object> GetLeftSelectFunc;
        public Action<IimosData, DataListElement> SetLeftSelectFunc;
        public Func<IimosData, object> GetRightSelectFunc;
        public Action<IimosData, DataListCheckedElement> SetRightSelectFunc;

        private DataListElement _leftSelectedItem;
        private DataListCheckedElement _rightSelectedItem;

        public ObservableCollection<DataListElement> LeftItems { get; set; }

        public ObservableCollection<DataListCheckedElement> RightItems { get; set; }

        public DataListElement LeftSelectedItem
        {
            // Each read overwrites the cached field with FindSelected's result, so the next lookup
            // gets the latest selection as its fallback.
            get { return _leftSelectedItem = DoubleComboBoxPropertyViewModel.FindSelected(LeftItems, GetLeftSelectFunc, _leftSelectedItem, ImosData); }
            set
            {
                var oldItem = LeftSelectedItem;
                _leftSelectedItem = value;
                SetLeftSelectFunc?.Invoke(ImosData, value);
                // This compares instances, not keys, so picking the same object again leaves
                // IsChanged as it was. The old item is read through the getter, so it reflects the
                // record as it was before the write.
                if (!ReferenceEquals(oldItem, value)) IsChanged = true;
                OnPropertyChanged(() => LeftSelectedItem);
            }
        }

        public DataListCheckedElement RightSelectedItem
        {
            get { return _rightSelectedItem = DoubleComboBoxPropertyViewModel.FindSelected(RightItems, GetRightSelectFunc, _rightSelectedItem, ImosData); }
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
    }
}
