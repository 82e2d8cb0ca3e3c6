using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Data
{
    /// <summary>
    /// Emptiness tests on sequences (lists, arrays, dictionaries, strings), and an action run on each item.
    /// </summary>
    public static class EnumerableHelper
    {
        /// <summary>
        /// True when the sequence is null or has no item.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }

        /// <summary>
        /// True when the sequence is not null and has at least one item.
        /// </summary>
        public static bool IsNotNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return !IsNullOrEmpty(source);
        }

        /// <summary>
        /// True when the (non-null) sequence has no item.
        /// </summary>
        public static bool IsEmpty<T>(this IEnumerable<T> collection)
        {
            return !collection.Any();
        }

        /// <summary>
        /// Runs the action on each item of the sequence, in order.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> source, System.Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }
    }
}
