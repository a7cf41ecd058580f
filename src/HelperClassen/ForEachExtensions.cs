using System;
using System.Collections.Generic;

namespace ElementManagerControl.HelperClassen
{
    /// <summary>
    /// ForEach that hands one more argument to the action, e.g. the name under which each item is
    /// saved.
    /// </summary>
    public static class ForEachExtensions
    {
        public static void ForEach<T, TArg>(this IEnumerable<T> items, Action<T, TArg> action, TArg argument)
        {
            foreach (var item in items)
            {
                action(item, argument);
            }
        }
    }
}
