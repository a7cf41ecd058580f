/*
 * Forwards validation to the ValidationRule of the proxy's property view model, and accepts the
 * value when no such rule exists.
 */
using System.Globalization;
using System.Windows.Controls;

namespace ElementManagerControl.HelperClassen
{
    public class SimpleValidationRule : ValidationRuleBase
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var result = ValidationResult.ValidResult;
            // ValueProxy itself is dereferenced without a check, so it must be set before Validate
            // runs.
            if (ValueProxy.PropertyViewModel != null && ValueProxy.PropertyViewModel.ValidationRule != null)
            {
                result = ValueProxy.PropertyViewModel.ValidationRule.Validate(value, cultureInfo);
            }

            return result;
        }
    }
}
