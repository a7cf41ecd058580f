/*
 * Fails the text of an editable combo box field when no item of its list has exactly that name,
 * and reports the failure with text 1475.
 */
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using imos.Base;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

namespace ElementManagerControl.HelperClassen
{
    /// <summary>
    /// Accepts the text of an editable list field only when an entry of the field's list has that
    /// name.
    /// </summary>
    public class ListValidationRule : ValidationRuleBase
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var result = ValidationResult.ValidResult;
            if (imosLogging.CheckBool(ValueProxy != null, CoderE._6, SeverityE.Warning, "ListValidationRule.Validate(object, CultureInfo): ValueProxy == null"))
            {
                var stringValue = value as string;
                // Fields of any other view model type pass unchecked, as do null values and null
                // item lists.
                var vm = ValueProxy.PropertyViewModel as EditableComboBoxSimplePropertyViewModel;
                // string.Equals compares ordinally and case-sensitively: with the items "Oak" and
                // "Ash", the text "oak" fails.
                if (stringValue != null && vm != null && vm.Items != null && !vm.Items.Any(item => stringValue.Equals(item.Name)))
                {
                    result = GetNewValidationResultInstance(false, 1475, "Die Eingabe enthält keine Zeichen");
                }
            }
            return result;
        }
    }
}
