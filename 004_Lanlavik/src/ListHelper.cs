using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik
{
    public static class ListHelper
    {
        /// <summary>
        /// Order does not matter, but each item must appear as often in both lists. Null and empty
        /// lists count as equal, and items are matched with the default equality comparer.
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
            var hashList = new List<TValue>(listComparer);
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
