// Stand-in for the framework's extension methods on values and collections, which it declares in namespace System.
using System.Collections.Generic;
using System.Linq;

namespace System
{
    public static class EnumerableExtensionmethods
    {
        /// <summary>True when <paramref name="value"/> equals one of <paramref name="values"/>.</summary>
        public static bool EqualsAnyOf<T>(this T value, IEnumerable<T> values)
        {
            return values != null && values.Contains(value);
        }

        /// <summary>True when <paramref name="items"/> holds at least one item.</summary>
        public static bool IsNotEmpty<T>(this IEnumerable<T> items)
        {
            return items != null && items.Any();
        }
    }
}
