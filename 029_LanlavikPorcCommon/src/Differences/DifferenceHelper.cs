using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Computes the differences between two versions of a list, items being matched by their <see cref="KeyAttribute"/> properties
    /// </summary>
    public static class DifferenceHelper
    {
        /// <summary>
        /// Added, updated (new version) and deleted items from <paramref name="currentItems"/> to <paramref name="newItems"/>
        /// </summary>
        public static ItemDifferences<T> GetDifferences<T>(IEnumerable<T> currentItems, IEnumerable<T> newItems, IResourceComparer<T> comparer)
        {
            if (comparer == null)
                throw new ArgumentNullException("comparer");

            ItemDifferences<T> differences = new ItemDifferences<T>();
            Dictionary<EntityKey, T> current = (currentItems ?? Enumerable.Empty<T>()).ToDictionary(item => EntityKey.GetKey(item));
            HashSet<EntityKey> newKeys = new HashSet<EntityKey>();
            foreach (T newItem in newItems ?? Enumerable.Empty<T>())
            {
                EntityKey key = EntityKey.GetKey(newItem);
                newKeys.Add(key);
                T currentItem;
                if (!current.TryGetValue(key, out currentItem))
                    differences.AddedItems.Add(newItem);
                else if (!comparer.Compare(currentItem, newItem).IsEqual)
                    differences.UpdatedItems.Add(newItem);
            }
            differences.DeletedItems.AddRange(current.Where(pair => !newKeys.Contains(pair.Key)).Select(pair => pair.Value));
            return differences;
        }

        /// <summary>
        /// True when the differences are known and hold an added, updated or deleted item
        /// </summary>
        public static bool HasDifferences<T>(ItemDifferences<T> differences)
        {
            return differences != null && differences.HasDifferences();
        }
    }
}
