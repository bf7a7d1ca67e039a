/*
 * Adds a ForEach extension that invokes an action on each item of any sequence, in enumeration
 * order.
 */
using System;
using System.Collections.Generic;

namespace Velteno.Controls
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> enumeration, Action<T> action)
        {
            foreach (T item in enumeration)
            {
                action(item);
            }
        }
    }
}
