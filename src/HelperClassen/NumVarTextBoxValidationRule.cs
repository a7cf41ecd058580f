/*
 * Validates text box input whose values may be formulas, descriptor references or linear
 * divisions, split into parts by the ValueProxy's separators. Validate checks each part in order
 * through ValidateValue, stops at the first failure and reports it with the part's 1-based number
 * when there are several parts. ValidateValue evaluates the part as a formula through the API
 * interface resolved by the base class. Only if that fails does it try the descriptor and
 * linear-division checks the proxy enables. The formula result and error text travel back through
 * ref parameters that all parts share.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using imos.Data.Services.Data;
using imos.Base;
using WPFFramework.Services;

namespace ElementManagerControl.HelperClassen
{
    public class NumVarTextBoxValidationRule : ValidationRuleBase
    {
        private DescriptorData _descriptorData = null;
        /// <summary>
        /// Created on first read when none was assigned, so the descriptor lookup works without
        /// setup while another instance can still be injected.
        /// </summary>
        public DescriptorData DescriptorData { get { return _descriptorData ?? (_descriptorData = new DescriptorData()); } set { _descriptorData = value; } }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var result = ValidationResult.ValidResult;
            if (imosLogging.CheckBool(ValueProxy != null, CoderE._6, SeverityE.Warning, "NumVarTextBoxValidationRule.Validate(object, CultureInfo): ValueProxy == null"))
            {
                var stringValue = value as string;
                if (imosLogging.CheckBool(stringValue != null, CoderE._6, SeverityE.Warning, "NumVarTextBoxValidationRule.Validate(object, CultureInfo): stringValue == null"))
                {
                    uint i = 0;
                    var parts = SplitStringValue(stringValue);
                    // formResult and formError are shared by every part; each evaluated part
                    // overwrites them, so when the message is built formError holds the failing
                    // part's text.
                    double formResult = 0d;
                    string formError = string.Empty;
                    var valResult = ValidateValueResult.ValueOk;
                    // i ends as the 1-based index of the first failing part, because Any stops
                    // there.
                    if(parts.Any(item => {i++; valResult = ValidateValue(item, ref formResult, ref formError); return valResult != ValidateValueResult.ValueOk;}))
                    {
                        switch (valResult)
                        {
                            case ValidateValueResult.ValueNotValidNullOrWhiteSpace:
                                result = (parts.Length == 1) ? GetNewValidationResultInstance(false, 1475, "Die Eingabe enthält keine Zeichen") : GetNewValidationResultInstance(false, string.Format(this.Translate(1476, "Die Eingabe des ###. Wertes enthält keine Zeichen").Replace("###", "{0}"), i));
                                break;
                            case ValidateValueResult.ValueNotValidFormula:
                                // formError is appended on a new line after the translated prefix;
                                // for multi-part input the part number replaces "###" first.
                                result = (parts.Length == 1) ? GetNewValidationResultInstance(false, string.Format(this.Translate(1478, "Die Eingabe ist fehlerhaft:") + "{0}{1}", Environment.NewLine, formError)) : GetNewValidationResultInstance(false, string.Format(this.Translate(1477, "Die Eingabe des ###. Wertes ist fehlerhaft:").Replace("###", "{0}") + "{1}{2}", i, Environment.NewLine, formError));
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

        private ValidateValueResult ValidateValue(string value, ref double formResult, ref string formError)
        {
            ValidateValueResult result = ValidateValueResult.ValueOk;
            if (string.IsNullOrWhiteSpace(value))
            {
                // Empty or whitespace parts skip all evaluation and pass when the proxy allows
                // empty values.
                if (!ValueProxy.IsEmptyValueValid)
                    result = ValidateValueResult.ValueNotValidNullOrWhiteSpace;
            }
            else if (imosLogging.CheckBool(_imosInterface != null, CoderE._6, SeverityE.Warning, "NumVarTextBoxValidationRule.Validate(object, CultureInfo): _imosInterface == null"))
            {
                // This block runs only when the API interface passed the check above; otherwise a
                // non-empty part keeps ValueOk.
                var isValid = false;
                var errors = new List<string>();
                // Without a context on the proxy the formula is evaluated in the Perspective
                // context.
                var context = ValueProxy.CalculationContextType ?? CalculationContextType.Perspective;
                isValid = _imosInterface.CalculateFormula(context, value, ref formResult, ref formError);                            // ALLE DEskriptoren sind formeln
                if (!isValid) { errors.Add(string.Format(Translate(28301, "Formel: {0}"), formError)); }
                // The descriptor fallback runs only when the formula failed, descriptors are
                // allowed and the text starts with "#"; the lookup drops every leading "#", e.g.
                // "#Depth" checks "Depth".
                bool isChecked = !isValid && (ValueProxy.IsDescriptorValid && value.StartsWith("#"));
                if (isChecked)
                {
                    isValid = DescriptorData.Exists(value.TrimStart('#'));
                    if (!isValid) { errors.Add(Translate(28302, "Deskriptor: Der Deskriptor wurde nicht gefunden.")); }
                }
                // Linear division is tried only while still invalid, when allowed, and when the
                // text was not already routed to the descriptor check; it is valid when the
                // interface reports a non-zero zone count.
                bool isCheckedLinDiv = !isValid && ValueProxy.IsLinDivValid && (!ValueProxy.IsDescriptorValid || !value.StartsWith("#"));
                if (isCheckedLinDiv)
                {
                    isValid = _imosInterface.GetNumberOfLindivZones(value) != 0;
                    if (!isValid) { errors.Add(Translate(28303, "Lineare Teilung: Die Lineare Teilung ist fehlerhaft.")); }
                }
                if (!isValid)
                {
                    // When a fallback ran, the collected lines (formula error first, then the
                    // fallback's) replace formError; otherwise the formula's own error text is
                    // kept.
                    formError = isChecked || isCheckedLinDiv ? string.Join(Environment.NewLine, errors) : formError;
                    result = ValidateValueResult.ValueNotValidFormula;
                }
                else if (!isChecked && !isCheckedLinDiv && formResult == 0d && !ValueProxy.IsZeroValueValid)
                {
                    // The zero check applies only to values the formula itself accepted; a
                    // descriptor or linear-division match skips it.
                    result = ValidateValueResult.ValueNotValidZero;
                }
            }
            return result;
        }

        private enum ValidateValueResult
        {
            ValueOk,
            ValueNotValidNullOrWhiteSpace,
            ValueNotValidFormula,
            ValueNotValidZero
        }
    }
}
