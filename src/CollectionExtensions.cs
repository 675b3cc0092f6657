/*
 * Appends each item of a sequence to any ICollection, calling Add once per item.
 */
using System.Collections.Generic;

namespace Cydetra.Enforcer
{
    internal static class CollectionExtensions
    {
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                collection.Add(item);
            }
        }
    }
}
