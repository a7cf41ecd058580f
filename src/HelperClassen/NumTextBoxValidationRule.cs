/*
 * Validates numeric text box input, which may hold several values joined by the separators
 * configured on the ValueProxy. Validate splits the text with the base class, checks each part in
 * order through ValidateValue and stops at the first part that fails. It then turns that failure
 * code into a translated message, a short one for single values and a numbered one for multi-value
 * input. ValidateValue applies the proxy's flags for empty values, integer versus decimal parsing
 * and whether zero is allowed.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using imos.Base;
using imosLibrary.imos.Base;

namespace ElementManagerControl.HelperClassen
{
    public class NumTextBoxValidationRule : ValidationRuleBase
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            ValidationResult result = ValidationResult.ValidResult;
            if (imosLogging.CheckBool(ValueProxy != null, CoderE._6, SeverityE.Warning, "NumTextBoxValidationRule.Validate(object, CultureInfo): ValueProxy == null"))
            {
                var stringValue = value as string;
                if (imosLogging.CheckBool(stringValue != null, CoderE._6, SeverityE.Warning, "NumTextBoxValidationRule.Validate(object, CultureInfo): stringValue == null"))
                {
                    // Because Any stops at the first failing part, i ends as that part's 1-based
                    // index and valResult as its code; e.g. "5;;7" split on ";" with empty values
                    // disallowed fails on the second part, giving i = 2 and
                    // ValueNotValidNullOrWhiteSpace.
                    uint i = 0;
                    var parts = SplitStringValue(stringValue);
                    var valResult = ValidateValueResult.ValueOk;
                    // When every part passes, Any returns false and result stays ValidResult.
                    if (parts.Any(item => {i++; valResult = ValidateValue(item); return valResult != ValidateValueResult.ValueOk;}))
                    {
                        switch (valResult)
                        {
                            case ValidateValueResult.ValueNotValidNullOrWhiteSpace:
                                // The translated template keeps "###" as the slot for the part
                                // number, which is turned into a format placeholder before i is
                                // inserted; e.g. part 2 yields "Die Eingabe des 2. Wertes enthält
                                // keine Zeichen".
                                result = (parts.Length == 1) ? GetNewValidationResultInstance(false, 1475, "Die Eingabe enthält keine Zeichen") : GetNewValidationResultInstance(false, string.Format(this.Translate(1476, "Die Eingabe des ###. Wertes enthält keine Zeichen").Replace("###", "{0}"), i));
                                break;
                            case ValidateValueResult.ValueNotValidInteger:
                            case ValidateValueResult.ValueNotValidDouble:
                                // A failed decimal parse also reports ValueNotValidInteger, so
                                // both parse failures end up in this case and share one message.
                                result = (parts.Length == 1) ? GetNewValidationResultInstance(false, 1473, "Die Eingabe enthält nicht erlaubte Zeichen") : GetNewValidationResultInstance(false, string.Format(this.Translate(1474, "Die Eingabe des ###. Wertes enthält nicht erlaubte Zeichen").Replace("###", "{0}"), i));
                                break;
                            case ValidateValueResult.ValueNotValidZero:
                                result = (parts.Length == 1) ? GetNewValidationResultInstance(false, 1479, "Die Eingabe muß ungleich 0 sein") : GetNewValidationResultInstance(false, string.Format(this.Translate(1480, "Die Eingabe des ### Wertes muß ungleich 0 sein").Replace("###", "{0}"), i));
                                break;
                        }
                    }
                }
            }
            return result;
        }

        private ValidateValueResult ValidateValue(string value)
        {
            ValidateValueResult result = ValidateValueResult.ValueOk;
            // Empty or whitespace parts are never parsed; they pass when the proxy allows empty
            // values.
            if (string.IsNullOrWhiteSpace(value))
            {
                if (!ValueProxy.IsEmptyValueValid)
                    result = ValidateValueResult.ValueNotValidNullOrWhiteSpace;
            }
            else
                if (ValueProxy.IsInteger)
            {
                int intValue;
                // Integer mode: the part must parse as an int through StringParser's
                // invariant-culture helper.
                if (!StringParser.TryParseInvariantCulture(value, out intValue))
                {
                    result = ValidateValueResult.ValueNotValidInteger;
                }
                else if(intValue == 0 && !ValueProxy.IsZeroValueValid)
                {
                    result = ValidateValueResult.ValueNotValidZero;
                }
            }
            else
            {
                double doubleValue;
                // Decimal mode: the part is parsed as a double through the same invariant-culture
                // helper.
                if (!StringParser.TryParseInvariantCulture(value, out doubleValue, false))
                {
                    result = ValidateValueResult.ValueNotValidInteger;
                }
                else if (doubleValue == 0 && !ValueProxy.IsZeroValueValid)
                {
                    // Zero is rejected only after a successful parse and only when the proxy
                    // disallows it; e.g. "0.0" parses to 0 and is refused unless IsZeroValueValid
                    // is set.
                    result = ValidateValueResult.ValueNotValidZero;
                }
            }
            return result;
        }

        private enum ValidateValueResult
        {
            ValueOk,
            ValueNotValidNullOrWhiteSpace,
            ValueNotValidInteger,
            ValueNotValidDouble,
            ValueNotValidZero
        }
    }
}
