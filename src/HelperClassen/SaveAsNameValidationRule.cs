/*
 * Validates a save-as name by handing it to the IsSaveNameValidFunc callback on the ValueProxy,
 * and turns a rejection into an invalid result that carries the callback's message. The verdict is
 * also passed to SetUserEnteredValidNameFunc when that callback is set, so its owner learns the
 * outcome on every validation, valid or not.
 */
using imos.Base;
using System.Globalization;
using System.Windows.Controls;

namespace ElementManagerControl.HelperClassen
{
    public class SaveAsNameValidationRule : ValidationRuleBase
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var result = ValidationResult.ValidResult;
            if (imosLogging.CheckBool(ValueProxy != null, CoderE._6, SeverityE.Warning, "SaveAsNameValidationRule.Validate(object, CultureInfo): ValueProxy == null"))
            {
                var stringValue = value as string;
                if (imosLogging.CheckBool(stringValue != null, CoderE._6, SeverityE.Warning, "SaveAsNameValidationRule.Validate(object, CultureInfo): stringValue == null"))
                {
                    if (imosLogging.CheckBool(ValueProxy.IsSaveNameValidFunc != null, CoderE._6, SeverityE.Warning, "SaveAsNameValidationRule.Validate(object, CultureInfo): ValueProxy.IsSaveNameValidFunc == null"))
                    {
                        string errorMessage = null;
                        string errorTitle = null;
                        // The callback fills errorMessage by reference; only the message, not the
                        // title, goes into the result.
                        var valScript = ValueProxy.IsSaveNameValidFunc(stringValue, ref errorTitle, ref errorMessage);
                        if (ValueProxy.SetUserEnteredValidNameFunc != null)
                        {
                            // Called for valid and invalid names alike, before the result is
                            // built.
                            ValueProxy.SetUserEnteredValidNameFunc(valScript);
                        }

                        if (!valScript)
                        {
                            if (errorMessage == null)
                            {
                                // Without a message the result is still invalid, with an empty
                                // string as error content.
                                result = GetNewValidationResultInstance(false, string.Empty);
                            }
                            else
                            {
                                result = GetNewValidationResultInstance(false, errorMessage);
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
}
