/*
 * Checks that text typed into a favorite combo box names an existing favorite, and returns an
 * invalid result when it does not. Validate first matches the text against the names already
 * listed in a single-type combo box. If that fails, it falls back to the static lookups on
 * FavoriteComboBoxPropertyViewModel. For a multi-type box those lookups query every favorite type,
 * and for a plain box only its single type; a "$" prefix is also tried as a variable name. The
 * view model comes from the ValueProxy set on the rule.
 */
using imos.Base;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Linq;
using System.Globalization;
using System.Windows.Controls;

namespace ElementManagerControl.HelperClassen
{
    public class FavoriteValidationRule : ValidationRuleBase
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var result = ValidationResult.ValidResult;
            if (imosLogging.CheckBool(ValueProxy != null, CoderE._6, SeverityE.Warning, "FavoriteValidationRule.Validate(object, CultureInfo): ValueProxy == null"))
            {
                // A value that is not a string is logged and left valid, just like a missing
                // ValueProxy in the check above.
                var stringValue = value as string;
                if (imosLogging.CheckBool(stringValue != null, CoderE._6, SeverityE.Warning, "FavoriteValidationRule.Validate(object, CultureInfo): stringValue == null"))
                {
                    var existsInDb = false;
                    // These are as-casts, so a view model of neither type leaves both null: no
                    // lookup runs, existsInDb stays false and the input is rejected.
                    var vm = ValueProxy.PropertyViewModel as FavoriteComboBoxPropertyViewModel;
                    var vmMulti = ValueProxy.PropertyViewModel as FavoriteMultipleComboBoxPropertyViewModel;

                    //Check if it exists in the favorites listed in the ComboBox (Don't need to check multicombobox)
                    if (!existsInDb && vm != null)
                    {
                        // Only the single-type box has an item list to search; a match here skips
                        // the lookups below.
                        existsInDb = ExistsInItems(vm, stringValue, cultureInfo);
                    }

                    //If it doesn't exist in the list, it's worth checking if it exists in the db (But will only do one of the two)
                    if(!existsInDb)
                    {
                        // The multi-type branch is tested first, so if the view model matches both
                        // casts, only the multi-type lookup runs.
                        if (vmMulti != null)
                        {
                            existsInDb = ExistsInDb(vmMulti, stringValue, cultureInfo);
                        }
                        else if (vm != null)
                        {
                            existsInDb = ExistsInDb(vm, stringValue, cultureInfo);
                        }
                    }

                    //If neither of those exist - not valid
                    if (!existsInDb)
                    {
                        result = GetNewValidationResultInstance(false, 1475, "Die Eingabe enthält keine Zeichen");
                    }
                }
            }
            return result;
        }

        private bool ExistsInItems(FavoriteComboBoxPropertyViewModel vm, string stringValue, CultureInfo cultureInfo)
        {

            return vm.Items.Any(dlElem =>
            {
                // string.Equals(string) is an exact, case-sensitive ordinal comparison with each
                // item's Name; the culture argument plays no part.
                return stringValue.Equals(dlElem.Name);
            });
        }

        private bool ExistsInDb(FavoriteMultipleComboBoxPropertyViewModel vm, string stringValue, CultureInfo cultureInfo)
        {
            var existsInDb = false;
            foreach (var favType in vm.FavoriteTypes)
            {
                // Once one type reports a match, the || short-circuits so later types are not
                // queried, though the loop still runs to its end.
                existsInDb = existsInDb || ExistsInDb(favType, stringValue, cultureInfo);
            }
            return existsInDb;
        }

        private bool ExistsInDb(FavoriteComboBoxPropertyViewModel vm, string stringValue, CultureInfo cultureInfo)
        {
            return ExistsInDb(vm.FavoriteType, stringValue, cultureInfo);
        }

        private bool ExistsInDb(EnumShare.FavoriteListType favoriteType, string stringValue, CultureInfo cultureInfo)
        {
            var existsInVar = false;

            // Every text is first looked up as a favorite item under the given type.
            existsInVar = existsInVar || FavoriteComboBoxPropertyViewModel.ExistsItemIntern(stringValue, favoriteType);
            if(stringValue.StartsWith("$"))
            {
                // A leading "$" also triggers a variable lookup, e.g. "$Width" is checked as
                // variable "Width"; TrimStart removes every leading "$", so "$$Width" is checked
                // as "Width" as well.
                existsInVar = existsInVar || FavoriteComboBoxPropertyViewModel.ExistsVarIntern(stringValue.TrimStart('$'), favoriteType);
            }

            return existsInVar;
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
