// Stand-in for WPFFramework.ViewModel.ValuePropertyViewModel: a property-grid field with a text value and a default value (Vorgabe).
using System;
using imos.MVVMHelper;

namespace WPFFramework.ViewModel
{
    /// <summary>
    /// A field whose value is a text. A field may have a default (Vorgabe), e.g. the value of a
    /// higher principle; while the default is active (IsVorgabeActive) the field shows
    /// VorgabePlaceholder and the record keeps no value of its own.
    /// </summary>
    public abstract class ValuePropertyViewModel : BasePropertyViewModel, ICopyPasteFunctionality
    {
        private string _value;
        private string _vorgabe;
        private bool _isVorgabeActive;
        private string _comboEmptyText;

        public virtual string Value
        {
            get { return _value; }
            set { SetValue(value); }
        }

        /// <summary>The default value; null when the field has none.</summary>
        public override string Vorgabe
        {
            get { return _vorgabe; }
            set
            {
                _vorgabe = value;
                OnPropertyChanged(() => Vorgabe);
                OnPropertyChanged(() => IsVorgabeEnabled);
                OnPropertyChanged(() => VorgabePlaceholder);
            }
        }

        /// <summary>True when the field has a default to fall back to.</summary>
        public bool IsVorgabeEnabled
        {
            get { return Vorgabe != null; }
        }

        public override bool IsVorgabeActive
        {
            get { return _isVorgabeActive; }
            set { SetProperty(ref _isVorgabeActive, value, () => IsVorgabeActive); }
        }

        /// <summary>The text shown while the default is active, e.g. "&lt;12.5&gt;".</summary>
        public string VorgabePlaceholder
        {
            get { return string.Format("<{0}>", Vorgabe); }
        }

        /// <summary>The text a list field shows while nothing is chosen.</summary>
        public string ComboEmptyText
        {
            get { return _comboEmptyText; }
            set { SetProperty(ref _comboEmptyText, value, () => ComboEmptyText); }
        }

        /// <summary>Copying is allowed when no condition function is set.</summary>
        public bool IsCopyValueEnabled
        {
            get { return CopyValueEnabledFunc?.Invoke() ?? true; }
        }

        /// <summary>The condition under which the value may be copied, e.g. while the field is shown.</summary>
        public Func<bool> CopyValueEnabledFunc { get; set; }

        protected virtual void SetValue(string value)
        {
            IsChanged = SetProperty(ref _value, value, () => Value) || IsChanged;
        }

        /// <summary>Tells the view about a value that was set, when it differs from the one before.</summary>
        protected void FireOnSetValue(string value, bool isNewValue)
        {
            if (isNewValue)
                OnPropertyChanged(() => Value);
        }

        /// <summary>Sets the value from a text (as pasting or a history tree does).</summary>
        public virtual void SetValueByString(string value)
        {
            Value = value;
        }

        public virtual object GetCopyPasteValue()
        {
            return Value;
        }

        /// <summary>Pastes a text value; a disabled field keeps its value.</summary>
        public virtual void SetCopyPasteValue(object value)
        {
            if (Enabled)
                SetValueByString(value as string);
        }

        protected virtual void SetVorgabeCommandMethod(object param)
        {
            IsVorgabeActive = IsVorgabeEnabled;
        }

        protected virtual void SetEmptyStringCommandMethod(object param)
        {
            IsVorgabeActive = false;
        }
    }
}
