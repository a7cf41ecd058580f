// Stand-in for WPFFramework.HelperClassen.DataFieldConverter: converts a record's number column and its formula (string) column to and from the text of a field.
using System;
using System.Globalization;

namespace WPFFramework.HelperClassen
{
    /// <summary>
    /// A number column of a record (e.g. Point2x) has a string column beside it (e.g. Spoint2x) that
    /// holds a formula or variable instead of the number. The formula, when there is one, is what
    /// the field shows; otherwise the number, in the invariant culture.
    /// </summary>
    public static class DataFieldConverter
    {
        private const uint DefaultDigits = 2;

        /// <summary>The text of a number column: the formula when set, else the number rounded to two decimals.</summary>
        public static string ConvertToString<T>(this T value, string formula = null) where T : IConvertible
        {
            return ConvertToString(value, DefaultDigits, formula);
        }

        /// <summary>The text of a number column: the formula when set, else the number rounded to <paramref name="digits"/> decimals.</summary>
        public static string ConvertToString<T>(this T value, uint digits, string formula) where T : IConvertible
        {
            if (!string.IsNullOrEmpty(formula))
                return formula;

            var number = Math.Round(value.ToDouble(CultureInfo.InvariantCulture), (int)Math.Min(digits, 15u), MidpointRounding.AwayFromZero);
            return number.ToString("0." + new string('#', (int)digits), CultureInfo.InvariantCulture);
        }

        /// <summary>The text of a number column with every digit of the number (used for point coordinates).</summary>
        public static string ConvertToStringWithAllDigits<T>(this T value, string formula = null) where T : IConvertible
        {
            if (!string.IsNullOrEmpty(formula))
                return formula;

            var formattable = value as IFormattable;
            if (value is float || value is double)
                return formattable.ToString("R", CultureInfo.InvariantCulture);
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The text of a column that is stored negated (e.g. oversizes): -5 shows as 5.</summary>
        public static string ConvertNegToString<T>(T value, string formula = null) where T : IConvertible
        {
            return ConvertToString(-value.ToDouble(CultureInfo.InvariantCulture), formula);
        }

        /// <summary>
        /// Takes the text of a field into a number column and its formula column: a number goes to
        /// <paramref name="setValue"/> and clears the formula; any other text is a formula and goes to
        /// <paramref name="setFormula"/> (the number column is then left as it is).
        /// Returns true when the text was a number.
        /// </summary>
        public static bool ConvertFloatFromString(string text, Action<float> setValue, Action<string> setFormula = null)
        {
            float number;
            if (TryParse(text, out number))
            {
                setValue?.Invoke(number);
                setFormula?.Invoke(string.Empty);
                return true;
            }

            setFormula?.Invoke(text ?? string.Empty);
            return false;
        }

        /// <summary>As ConvertFloatFromString, for a column stored negated: 5 is stored as -5.</summary>
        public static bool ConvertNegFloatFromString(string text, Action<float> setValue, Action<string> setFormula = null)
        {
            return ConvertFloatFromString(text, f => setValue?.Invoke(-f), setFormula);
        }

        /// <summary>As ConvertFloatFromString, for a whole-number column.</summary>
        public static bool ConvertIntFromString(this string text, Action<int> setValue, Action<string> setFormula = null)
        {
            int number;
            if (text != null && int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                setValue?.Invoke(number);
                setFormula?.Invoke(string.Empty);
                return true;
            }

            setFormula?.Invoke(text ?? string.Empty);
            return false;
        }

        /// <summary>As ConvertFloatFromString, for a decimal column.</summary>
        public static bool ConvertDecimalFromString(string text, Action<decimal> setValue, Action<string> setFormula = null)
        {
            decimal number;
            if (text != null && decimal.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                setValue?.Invoke(number);
                setFormula?.Invoke(string.Empty);
                return true;
            }

            setFormula?.Invoke(text ?? string.Empty);
            return false;
        }

        private static bool TryParse(string text, out float number)
        {
            number = 0f;
            return text != null && float.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }
    }
}
