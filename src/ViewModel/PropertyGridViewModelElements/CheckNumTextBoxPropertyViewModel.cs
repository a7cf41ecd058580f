/*
 * Adds an extra check flag to the numeric text box row. The flag goes through GetCheckedFunc and
 * SetCheckedFunc against ImosData when they are set, or a private field otherwise, and every write
 * marks the row changed.
 */
using imos.Data;
using System;
using System.Linq.Expressions;
using System.Windows;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class CheckNumTextBoxPropertyViewModel : NumTextBoxPropertyViewModel
    {
        private bool _checked = false;

        public Func<IimosData, bool> GetCheckedFunc;
        public Action<IimosData, bool> SetCheckedFunc;

        /// <summary>
        /// Collapsed unless both check-flag delegates are assigned.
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

        /// <summary>
        /// Both the check flag and the inherited Value are re-notified so bindings pick up changes
        /// made to the underlying data.
        /// </summary>
        public override void RefreshValue()
        {
            OnPropertyChanged(() => Checked);
            OnPropertyChanged(() => Value);
        }
    }
}
