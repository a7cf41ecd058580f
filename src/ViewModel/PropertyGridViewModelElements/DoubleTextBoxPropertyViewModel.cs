/*
 * Mirrors two strings to the record, each with an optional length limit. Each getter with a Get
 * delegate copies the record's value into its private field, so the field holds the last value
 * read. Both setters go through SetValue.
 */
using System;
using imos.Data;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Row with two text fields; each has its own Get, Set and length function on the record.
    /// </summary>
    public class DoubleTextBoxPropertyViewModel : BasePropertyViewModel
    {
        public Func<IimosData, string> GetFunc1;
        public Action<IimosData, string> SetFunc1;
        public Func<IimosData, int> GetLength1;
        public Func<IimosData, string> GetFunc2;
        public Action<IimosData, string> SetFunc2;
        public Func<IimosData, int> GetLength2;

        private string _value1 = string.Empty;
        private string _value2 = string.Empty;

        public string Value1
        {
            get { return GetFunc1 != null ? (_value1 = GetFunc1(ImosData)) : _value1; }
            set { SetValue(ref _value1, value, SetFunc1, () => Value1); }
        }

        public string Value2
        {
            get { return GetFunc2 != null ? (_value2 = GetFunc2(ImosData)) : _value2; }
            set { SetValue(ref _value2, value, SetFunc2, () => Value2); }
        }

        public int MaxLength1
        {
            // Returns 0 when no length delegate is given.
            get { return GetLength1 != null ? GetLength1(ImosData) : 0; }
        }

        public int MaxLength2
        {
            get { return GetLength2 != null ? GetLength2(ImosData) : 0; }
        }

        private void SetValue(ref string field, string value, Action<IimosData, string> setFunc, System.Linq.Expressions.Expression<Func<string>> property)
        {
            // The record is written before the field comparison, so it is written even when the
            // value is unchanged.
            setFunc?.Invoke(ImosData, value);
            // The OR with the old flag keeps the row marked once any write has changed it; an
            // unchanged write never clears it.
            IsChanged = SetProperty(ref field, value, property) || IsChanged;
        }

        public override void RefreshValue()
        {
            OnPropertyChanged(() => Value1);
            OnPropertyChanged(() => Value2);
        }
    }
}
