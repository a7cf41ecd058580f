// Stand-in for imos.MVVMHelper.ViewModelBase: property-change notification, the changed-data flag and invariant parsing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace imos.MVVMHelper
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        private bool _dataChanged;
        private IUIDispatcher _uiDispatcher;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>True when this view model holds unsaved changes; subclasses add their children's state in GetDataChanged.</summary>
        public bool DataChanged
        {
            get { return GetDataChanged(); }
            set
            {
                if (_dataChanged != value)
                {
                    _dataChanged = value;
                    OnPropertyChanged(nameof(DataChanged));
                }
            }
        }

        /// <summary>The registered UI dispatcher, else one for the current thread.</summary>
        public IUIDispatcher UIDispatcher
        {
            get
            {
                if (_uiDispatcher == null && !ServiceLocator.TryResolve(out _uiDispatcher))
                    _uiDispatcher = new UIDispatcher();
                return _uiDispatcher;
            }
        }

        protected virtual bool GetDataChanged()
        {
            return _dataChanged;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            OnPropertyChanged(PropertyName(property));
        }

        /// <summary>Sets the field and notifies when the value differs; true when it changed.</summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected bool SetProperty<T>(ref T field, T value, Expression<Func<T>> property)
        {
            return SetProperty(ref field, value, PropertyName(property));
        }

        /// <summary>Calls the setter and notifies when the new value differs from the current one; true when it changed.</summary>
        protected bool SetProperty<T>(T currentValue, Action<T> setter, T value, Expression<Func<T>> property)
        {
            if (EqualityComparer<T>.Default.Equals(currentValue, value))
                return false;
            setter(value);
            OnPropertyChanged(property);
            return true;
        }

        public static bool TryParseInvariantCulture(string text, out int value)
        {
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>Parses with '.' as decimal point; with commaAsDecimalPoint a ',' counts as '.' too.</summary>
        public static bool TryParseInvariantCulture(string text, out float value, bool commaAsDecimalPoint = false)
        {
            return float.TryParse(Normalize(text, commaAsDecimalPoint), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        public static bool TryParseInvariantCulture(string text, out double value, bool commaAsDecimalPoint = false)
        {
            return double.TryParse(Normalize(text, commaAsDecimalPoint), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        private static string Normalize(string text, bool commaAsDecimalPoint)
        {
            return commaAsDecimalPoint && text != null ? text.Replace(',', '.') : text;
        }

        private static string PropertyName<T>(Expression<Func<T>> property)
        {
            Expression body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            return (body as MemberExpression)?.Member.Name;
        }
    }
}
