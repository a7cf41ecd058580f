/*
 * Mirrors two independent flags to the record. Each Value reads its Get delegate when one is set
 * and its private field otherwise. Each setter writes through its Set delegate or, without one, to
 * the field. RefreshValue re-raises both so the view rereads them.
 */
using System;
using imos.Data;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Row with two check boxes; each has its own Get and Set function on the record.
    /// </summary>
    public class DoubleCheckBoxPropertyViewModel : BasePropertyViewModel
    {
        public Func<IimosData, bool> GetFunc1;
        public Action<IimosData, bool> SetFunc1;
        public Func<IimosData, bool> GetFunc2;
        public Action<IimosData, bool> SetFunc2;

        private bool _value1;
        private bool _value2;

        public bool Value1
        {
            get { return GetFunc1 != null ? GetFunc1(ImosData) : _value1; }
            set
            {
                var oldValue = Value1;
                if (SetFunc1 != null) SetFunc1(ImosData, value); else _value1 = value;
                // This compares against the value read back after the write, so IsChanged is set
                // only when the stored flag really changed. For example, old false, write true,
                // read back true marks the row changed, while a Set delegate that ignores the
                // write leaves it unmarked.
                if (oldValue != Value1) IsChanged = true;
                OnPropertyChanged(() => Value1);
            }
        }

        public bool Value2
        {
            get { return GetFunc2 != null ? GetFunc2(ImosData) : _value2; }
            set
            {
                var oldValue = Value2;
                if (SetFunc2 != null) SetFunc2(ImosData, value); else _value2 = value;
                if (oldValue != Value2) IsChanged = true;
                OnPropertyChanged(() => Value2);
            }
        }

        public override void RefreshValue()
        {
            OnPropertyChanged(() => Value1);
            OnPropertyChanged(() => Value2);
        }
    }
}
