/*
 * Validates formula text by letting _imosInterface calculate it in the field's calculation
 * context. Blank text fails only when the field's ValueProxy forbids empty values. A missing
 * ValueProxy, a non-string value or a missing interface is logged as a warning and leaves the
 * input valid.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using imos.Base;
using WPFFramework.Services;

namespace ElementManagerControl.HelperClassen
{
    /// <summary>
    /// Validates the text of a formula field: the host calculates the formula, and a formula it
    /// cannot calculate is reported with the host's error text.
    /// </summary>
    public class FormulaTextBoxValidationRule : ValidationRuleBase
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var result = ValidationResult.ValidResult;
            // CheckBool logs the warning when the condition is false, and its result decides
            // whether validation goes on, so a missing proxy skips the checks instead of failing
            // them.
            if (imosLogging.CheckBool(ValueProxy != null, CoderE._6, SeverityE.Warning, "FormulaTextBoxValidationRule.Validate(object, CultureInfo): ValueProxy == null"))
            {
                var stringValue = value as string;
                if (imosLogging.CheckBool(stringValue != null, CoderE._6, SeverityE.Warning, "FormulaTextBoxValidationRule.Validate(object, CultureInfo): stringValue == null"))
                {
                    if (string.IsNullOrWhiteSpace(stringValue))
                    {
                        if (!ValueProxy.IsEmptyValueValid)
                            result = GetNewValidationResultInstance(false, 1475, "Die Eingabe enthält keine Zeichen");
                    }
                    else if (imosLogging.CheckBool(_imosInterface != null, CoderE._6, SeverityE.Warning, "FormulaTextBoxValidationRule.Validate(object, CultureInfo): _imosInterface == null"))
                    {
                        double formResult = 0d;
                        string formError = string.Empty;
                        // A field that has no context of its own is calculated as a Perspective
                        // formula.
                        var context = ValueProxy.CalculationContextType ?? CalculationContextType.Perspective;
                        // The calculated value in formResult is not used; only success and the
                        // error text count.
                        if (!_imosInterface.CalculateFormula(context, stringValue, ref formResult, ref formError))
                        {
                            // The host's error text appears on a new line under translated text
                            // 1478.
                            result = GetNewValidationResultInstance(false, string.Format(Translate(1478, "Die Eingabe ist fehlerhaft:") + "{0}{1}", Environment.NewLine, formError));
                        }
                    }
                }
            }
            return result;
        }
    }
}
