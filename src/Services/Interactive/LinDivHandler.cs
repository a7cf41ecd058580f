using System.Globalization;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.MVVMHelper;

namespace ElementManagerControl.Services.Interactive
{
    /// <summary>
    /// Linear division taken from the property grid: the formula is the text of the focused
    /// division field, the length the value of the preview length field.
    /// </summary>
    public class LinDivHandler : ILinDivHandler
    {
        private LinDivTextBoxPropertyViewModel _formularField;
        private NumTextBoxPropertyViewModel _lengthField;

        /// <summary>
        /// Without a focused division field the formula is empty.
        /// </summary>
        public LinDivHandler(LinDivTextBoxPropertyViewModel formularField, NumTextBoxPropertyViewModel lengthField)
        {
            _formularField = formularField;
            _lengthField = lengthField;
        }

        public string Formular
        {
            get { return _formularField == null ? string.Empty : _formularField.Value; }
        }

        /// <summary>
        /// A length field that is empty or not a number gives 0.
        /// </summary>
        public double Length
        {
            get
            {
                double length;
                ViewModelBase.TryParseInvariantCulture(_lengthField.Value, out length, true);
                return length;
            }
            set { _lengthField.Value = value.ToString(CultureInfo.InvariantCulture); }
        }
    }
}
