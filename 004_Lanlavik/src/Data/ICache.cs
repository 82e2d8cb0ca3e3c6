using System.Collections;
using System.Collections.Generic;

namespace Lanlavik.Data
{
    /// <summary>
    /// A cache whatever its key and value types, as the diagnostics show it: its contents.
    /// </summary>
    public interface ICache
    {
        /// <summary>
        /// Gets the values held.
        /// </summary>
        IEnumerable Contents { get; }

        /// <summary>
        /// Empties the cache.
        /// </summary>
        void Clear();
    }

    /// <summary>
    /// A cache whose values are loaded for a set of parameters (<typeparamref name="TParams"/>), keyed by technical key.
    /// </summary>
    public class Cache<TKey, TParams, TValue> : Cache<TKey, TValue>
    {
        /// <summary>
        /// Initializes an empty cache comparing keys with <paramref name="comparer"/> (null: the default one).
        /// </summary>
        public Cache(IEqualityComparer<TKey> comparer)
            : base(comparer)
        {
        }
    }
}
