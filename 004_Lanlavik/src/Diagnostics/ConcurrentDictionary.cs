using System;
using System.Collections.Concurrent;

namespace Lanlavik.Diagnostics
{
    /// <summary>
    /// Defines a thread-safe dictionary with a two-dimensional key.
    /// </summary>
    /// <typeparam name="TKey1">The type of the first key.</typeparam>
    /// <typeparam name="TKey2">The type of the second key.</typeparam>
    /// <typeparam name="TValue">The type of the value.</typeparam>
    internal class ConcurrentDictionary<TKey1, TKey2, TValue> : ConcurrentDictionary<Tuple<TKey1, TKey2>, TValue>
    {
        /// <summary>
        /// Gets or sets the value associated with the two keys.
        /// </summary>
        /// <param name="key1">The first key.</param>
        /// <param name="key2">The second key.</param>
        /// <returns>The value associated with the keys.</returns>
        public TValue this[TKey1 key1, TKey2 key2]
        {
            get
            {
                // Reading a missing pair throws KeyNotFoundException, as in the base dictionary.
                return this[Tuple.Create(key1, key2)];
            }

            set
            {
                this[Tuple.Create(key1, key2)] = value;
            }
        }

        /// <summary>
        /// Attempts to add the specified key and value to the <see cref="T:System.Collections.Concurrent.ConcurrentDictionary`3"/>.
        /// </summary>
        /// <param name="key1">The first key.</param>
        /// <param name="key2">The second key.</param>
        /// <param name="value">The value to add.</param>
        /// <returns>True if the value was added, false if the key already exists.</returns>
        public Boolean TryAdd(TKey1 key1, TKey2 key2, TValue value)
        {
            // Tuple.Create gives a key equal by value to the Tuple<,> keys built elsewhere, so
            // both forms find the same entry.
            return TryAdd(Tuple.Create(key1, key2), value);
        }

        /// <summary>
        /// Determines whether the <see cref="T:System.Collections.Concurrent.ConcurrentDictionary`3"/> contains the specified keys.
        /// </summary>
        /// <param name="key1">The first key.</param>
        /// <param name="key2">The second key.</param>
        /// <returns>True if the keys are present.</returns>
        public Boolean ContainsKey(TKey1 key1, TKey2 key2)
        {
            return ContainsKey(Tuple.Create(key1, key2));
        }
    }
}
