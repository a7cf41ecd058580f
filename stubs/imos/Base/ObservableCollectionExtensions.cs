// Stand-in for the host library's collection extensions in imos.Base: Swap exchanges the places of two items of a list.
using System.Collections.ObjectModel;

namespace imos.Base
{
    public static class ObservableCollectionExtensions
    {
        /// <summary>Puts each of the two items at the other's place; nothing when one is not in the list.</summary>
        public static void Swap<T>(this ObservableCollection<T> collection, T first, T second)
        {
            int firstIndex = collection.IndexOf(first);
            int secondIndex = collection.IndexOf(second);
            if (firstIndex < 0 || secondIndex < 0 || firstIndex == secondIndex)
                return;
            collection[firstIndex] = second;
            collection[secondIndex] = first;
        }
    }
}
