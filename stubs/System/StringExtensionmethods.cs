// Stand-in for the framework's StringExtensionmethods (text checks), which it declares in namespace System.
using System.Linq;

namespace System
{
    public static class StringExtensionmethods
    {
        /// <summary>True when <paramref name="value"/> holds none of the characters of <paramref name="invalidChars"/>.</summary>
        public static bool ValidateString(this string value, string invalidChars)
        {
            return value == null || string.IsNullOrEmpty(invalidChars) || value.IndexOfAny(invalidChars.ToCharArray()) < 0;
        }

        /// <summary>True when <paramref name="value"/> holds at least one of <paramref name="chars"/>.</summary>
        public static bool ContainsAnyOf(this string value, params char[] chars)
        {
            return value != null && chars != null && value.IndexOfAny(chars) >= 0;
        }

        /// <summary>As WPFFramework.HelperClassen.DataFieldConverter.ConvertFloatFromString, for the text it is called on.</summary>
        public static bool ConvertFloatFromString(this string text, Action<float> setValue, Action<string> setFormula = null)
        {
            return WPFFramework.HelperClassen.DataFieldConverter.ConvertFloatFromString(text, setValue, setFormula);
        }

        /// <summary>True when both texts are equal (ordinal) or both are null.</summary>
        public static bool EqualsOrBothNull(this string value, string other)
        {
            return string.Equals(value, other);
        }
    }
}
