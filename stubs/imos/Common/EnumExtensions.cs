// Stand-in for imos.Common.EnumExtensions: reads the attributes of enum values.
using System;
using System.Linq;

namespace imos.Common
{
    public static class EnumExtensions
    {
        /// <summary>The attribute of type T on the enum value; null when it has none.</summary>
        public static T GetAttribute<T>(this Enum value) where T : Attribute
        {
            var field = value.GetType().GetField(value.ToString());
            return field == null ? null : field.GetCustomAttributes(typeof(T), false).OfType<T>().FirstOrDefault();
        }
    }
}
