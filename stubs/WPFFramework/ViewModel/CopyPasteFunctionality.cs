// Stand-in for WPFFramework.ViewModel.CopyPasteFunctionality: gathers the values of many view models into one dictionary and hands them back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WPFFramework.ViewModel
{
    /// <summary>
    /// A copy-paste dictionary maps the UniqueId of each ICopyPasteFunctionality to its
    /// GetCopyPasteValue(). Items that are collections are walked through. The "WithRowIds" forms
    /// add the position among the items with the same id, "id[0]", "id[1]" ..., so that the rows
    /// of a grid get their own values back.
    /// </summary>
    public static class CopyPasteFunctionality
    {
        /// <summary>The id and the optional ids joined by '.', e.g. "5.LAENGE".</summary>
        public static string FormatUniqueIdString(object id, params object[] optionalIds)
        {
            return string.Join(".", new[] { id }.Concat(optionalIds ?? new object[0]).Select(item => Convert.ToString(item)));
        }

        public static Dictionary<string, object> GetCopyPasteDictionary(params object[] items)
        {
            return GetCopyPasteDictionary((IEnumerable)items, null);
        }

        public static Dictionary<string, object> GetCopyPasteDictionary(IEnumerable items, Func<ICopyPasteFunctionality, string> getUniqueId = null)
        {
            var result = new Dictionary<string, object>();
            foreach (var item in Flatten(items).Where(item => item.IsCopyValueEnabled))
            {
                result[KeyOf(item, getUniqueId)] = item.GetCopyPasteValue();
            }
            return result;
        }

        public static Dictionary<string, object> GetCopyPasteDictionaryWithRowIds(this IEnumerable<object> items, Func<ICopyPasteFunctionality, string> getUniqueId = null)
        {
            var result = new Dictionary<string, object>();
            foreach (var entry in WithRowIds(items, getUniqueId).Where(entry => entry.Value.IsCopyValueEnabled))
            {
                result[entry.Key] = entry.Value.GetCopyPasteValue();
            }
            return result;
        }

        public static void SetCopyPasteValues(Dictionary<string, object> values, params object[] items)
        {
            SetCopyPasteValues(values, () => items, null);
        }

        /// <summary>Hands each item the value stored under its id; items without a value are left alone.</summary>
        public static void SetCopyPasteValues(Dictionary<string, object> values, Func<IEnumerable<object>> getItems, Func<ICopyPasteFunctionality, string> getUniqueId = null)
        {
            if (values == null || getItems == null)
                return;
            foreach (var item in Flatten(getItems()))
            {
                object value;
                if (values.TryGetValue(KeyOf(item, getUniqueId), out value))
                    item.SetCopyPasteValue(value);
            }
        }

        public static void SetCopyPasteValuesWithRowIds(Dictionary<string, object> values, params object[] items)
        {
            SetCopyPasteValuesWithRowIds(values, () => items, null);
        }

        public static void SetCopyPasteValuesWithRowIds(this Dictionary<string, object> values, Func<IEnumerable<object>> getItems, Func<ICopyPasteFunctionality, string> getUniqueId = null)
        {
            if (values == null || getItems == null)
                return;
            foreach (var entry in WithRowIds(getItems(), getUniqueId))
            {
                object value;
                if (values.TryGetValue(entry.Key, out value))
                    entry.Value.SetCopyPasteValue(value);
            }
        }

        private static List<KeyValuePair<string, ICopyPasteFunctionality>> WithRowIds(IEnumerable items, Func<ICopyPasteFunctionality, string> getUniqueId)
        {
            var counts = new Dictionary<string, int>();
            var result = new List<KeyValuePair<string, ICopyPasteFunctionality>>();
            foreach (var item in Flatten(items))
            {
                var id = KeyOf(item, getUniqueId);
                int count;
                counts.TryGetValue(id, out count);
                counts[id] = count + 1;
                result.Add(new KeyValuePair<string, ICopyPasteFunctionality>(string.Format("{0}[{1}]", id, count), item));
            }
            return result;
        }

        private static string KeyOf(ICopyPasteFunctionality item, Func<ICopyPasteFunctionality, string> getUniqueId)
        {
            return (getUniqueId != null ? getUniqueId(item) : item.UniqueId) ?? string.Empty;
        }

        private static IEnumerable<ICopyPasteFunctionality> Flatten(IEnumerable items)
        {
            if (items == null)
                yield break;
            foreach (var item in items)
            {
                var copyPaste = item as ICopyPasteFunctionality;
                if (copyPaste != null)
                {
                    yield return copyPaste;
                }
                else if (item is IEnumerable && !(item is string))
                {
                    foreach (var inner in Flatten((IEnumerable)item))
                        yield return inner;
                }
            }
        }
    }
}
