/*
 * Extends the text field with a check flag. Checked goes through GetCheckedFunc and SetCheckedFunc
 * on ImosData when they are set, and through the private _checked otherwise. CheckedVisible hides
 * the check unless both are set. RefreshValue re-raises Checked and Value, so the view rereads
 * both from the record.
 */
using System;
using System.Windows;
using imos.Data;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Text field with an optional check, which is shown only when both check delegates are set.
    /// </summary>
    public class CheckTextBoxPropertyViewModel : TextBoxPropertyViewModel
    {
        private bool _checked = false;

        public Func<IimosData, bool> GetCheckedFunc;
        public Action<IimosData, bool> SetCheckedFunc;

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
                // The row is marked changed on every write, even when the flag keeps its value.
                IsChanged = true;
                OnPropertyChanged(() => Checked);
            }
        }

        /// <summary>
        /// This raises only Checked and Value, and it does not call the base text field's refresh.
        /// </summary>
        public override void RefreshValue()
        {
            OnPropertyChanged(() => Checked);
            OnPropertyChanged(() => Value);
        }
    }
}
