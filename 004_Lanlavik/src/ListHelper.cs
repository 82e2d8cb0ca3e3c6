using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik
{
    public static class ListHelper
    {
        /// <summary>
        /// Compares as sets, so order does not matter. Null and empty lists count as equal. Counts
        /// must match, and items are matched with the default equality comparer.
        /// </summary>
        public static bool Compare<TValue>(this IList<TValue> list, IList<TValue> listComparer)
        {
            if (listComparer == null || !listComparer.Any())
            {
                return list == null || !list.Any();
            }
            if (list == null)
            {
                return false;
            }
            int listCount = list.Count;
            if (listCount != listComparer.Count)
            {
                return false;
            }
            var hashList = new HashSet<TValue>(listComparer);
            for (int i = 0; i < listCount; ++i)
            {
                if (!hashList.Remove(list[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
