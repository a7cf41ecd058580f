using System;
using imos.Data;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Date and time field; the value is read through GetFunc and written through SetFunc on the
    /// record. InputMode chooses whether the date, the time or both are edited.
    /// </summary>
    public class DateTimePickerPropertyViewModel : BasePropertyViewModel
    {
        [Flags]
        public enum InputModeFlags
        {
            Date = 1,
            Time = 2
        }

        public Func<IimosData, DateTime?> GetFunc;
        public Action<IimosData, DateTime?> SetFunc;

        private DateTime? _value;
        private InputModeFlags _inputMode = InputModeFlags.Date | InputModeFlags.Time;

        public InputModeFlags InputMode
        {
            get { return _inputMode; }
            set { SetProperty(ref _inputMode, value, () => InputMode); }
        }

        public DateTime? Value
        {
            get
            {
                if (GetFunc != null)
                {
                    _value = GetFunc(ImosData);
                }
                return _value;
            }
            set
            {
                var oldValue = Value;
                SetFunc?.Invoke(ImosData, value);
                _value = value;
                if (oldValue != value)
                {
                    IsChanged = true;
                }
                OnPropertyChanged(() => Value);
            }
        }

        public override void RefreshValue()
        {
            OnPropertyChanged(() => Value);
        }
    }
}
