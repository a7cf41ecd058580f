// Stand-in for WPFFramework.HelperClassen.CalculateFormulaHelper: converts lists of values (e.g. "10;20") value by value through the host's unit conversion and formula evaluation.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using imos.MVVMHelper;
using WPFFramework.Services;

namespace WPFFramework.HelperClassen
{
    public static class CalculateFormulaHelper
    {
        /// <summary>Each value of the list in millimetres in the user's unit, with at most <paramref name="decimals"/> decimals; null when a value is no number.</summary>
        public static string mm2unit(string valueMM, string[] separators, uint decimals)
        {
            var format = "0." + new string('#', (int)decimals);
            return ConvertEach(valueMM, separators, (api, mm) => (api != null ? api.mm2unit(mm) : mm).ToString(format, CultureInfo.InvariantCulture));
        }

        /// <summary>Each value of the list in the user's unit in millimetres; null when a value is no number.</summary>
        public static string unit2mm(string valueUnit, string[] separators)
        {
            return ConvertEach(valueUnit, separators, (api, unit) => (api != null ? api.unit2mm(unit) : unit).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>Each value of the list evaluated by the host as a formula; a value it cannot evaluate stays as written.</summary>
        public static string CalculateFormulaString(string value, string[] separators)
        {
            ServiceLocator.TryResolve(out IimosAPIInterface api);
            return string.Concat(Split(value, separators).Select(part =>
                !IsSeparator(part, separators) && api != null && api.GetFormulaValue(out double result, part)
                    ? result.ToString(CultureInfo.InvariantCulture)
                    : part));
        }

        private static string ConvertEach(string value, string[] separators, Func<IimosAPIInterface, double, string> convert)
        {
            if (value == null)
                return null;
            ServiceLocator.TryResolve(out IimosAPIInterface api);
            var parts = Split(value, separators);
            var result = new string[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                if (IsSeparator(parts[i], separators) || parts[i].Length == 0)
                    result[i] = parts[i];
                else if (double.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
                    result[i] = convert(api, number);
                else
                    return null;
            }
            return string.Concat(result);
        }

        // The parts of the text with the separators kept between them.
        private static string[] Split(string value, string[] separators)
        {
            if (string.IsNullOrEmpty(value) || separators == null || separators.Length == 0)
                return new[] { value ?? string.Empty };
            return Regex.Split(value, "(" + string.Join("|", separators.Select(Regex.Escape)) + ")");
        }

        private static bool IsSeparator(string part, string[] separators)
        {
            return separators != null && separators.Contains(part);
        }
    }
}
