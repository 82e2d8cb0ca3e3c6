using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Items added, updated and deleted between two versions of a list
    /// </summary>
    /// <typeparam name="T">Item type</typeparam>
    public class ItemDifferences<T>
    {
        /// <summary>
        /// Creates empty lists
        /// </summary>
        public ItemDifferences()
        {
            AddedItems = new List<T>();
            UpdatedItems = new List<T>();
            DeletedItems = new List<T>();
        }

        /// <summary>
        /// Items of the new list only
        /// </summary>
        public List<T> AddedItems { get; set; }

        /// <summary>
        /// Items of both lists that differ (new version)
        /// </summary>
        public List<T> UpdatedItems { get; set; }

        /// <summary>
        /// Items of the old list only
        /// </summary>
        public List<T> DeletedItems { get; set; }

        /// <summary>
        /// True when an item was added, updated or deleted
        /// </summary>
        public bool HasDifferences()
        {
            return !AddedItems.IsNullOrEmpty() || !UpdatedItems.IsNullOrEmpty() || !DeletedItems.IsNullOrEmpty();
        }
    }
}
