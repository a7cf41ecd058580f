/*
 * Property-grid row view model with two booleans, a main value and an extra check flag. Each is
 * read and written through caller-supplied delegates against ImosData when those are set, and
 * through a private field otherwise. Any write marks the row as changed, and RefreshValue raises
 * change notifications for both so bindings re-read them.
 */
using imos.Data;
using System;
using System.Linq.Expressions;
using System.Windows;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class CheckCheckBoxPropertyViewModel : BasePropertyViewModel
    {
        private bool _value = false;
        private bool _checked = false;

        public Func<IimosData, int> GetLength;
        public Func<IimosData, bool> GetFunc;
        public Action<IimosData, bool> SetFunc;

        public Func<IimosData, bool> GetCheckedFunc;
        public Action<IimosData, bool> SetCheckedFunc;

        /// <summary>
        /// The check box shows only when both check-flag delegates are assigned; if either one is
        /// missing it is collapsed.
        /// </summary>
        public Visibility CheckedVisible
        {
            get
            {
                if (GetCheckedFunc == null || SetCheckedFunc == null)
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }

        public bool Value
        {
            get
            {
                if (GetFunc != null)
                    return GetFunc(ImosData);
                return _value;
            }
            // IsChanged is set on every write, whether it went to the delegate or the field, and
            // even when the value is unchanged.
            set
            {
                if (SetFunc != null)
                    SetFunc(ImosData, value);
                else
                    _value = value;
                IsChanged = true;
            }
        }

        public bool Checked
        {
            get
            {
                if (GetCheckedFunc != null)
                    return GetCheckedFunc(ImosData);
                return _checked;
            }
            set
            {
                if (SetCheckedFunc != null)
                    SetCheckedFunc(ImosData, value);
                else
                    _checked = value;
                IsChanged = true;
            }
        }

        public override void RefreshValue()
        {
            OnPropertyChanged(() => Value);
            OnPropertyChanged(() => Checked);
        }
    }
}
