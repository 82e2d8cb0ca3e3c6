using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Data
{
    /// <summary>
    /// Entities a data provider keeps by technical key (thread-safe), with the state the provider records on it.
    /// </summary>
    public class Cache<TKey, TValue> : ICache
    {
        private readonly Dictionary<TKey, TValue> _items;
        private readonly object _lock = new object();

        /// <summary>
        /// Initializes an empty cache comparing keys with <paramref name="comparer"/> (null: the default one).
        /// </summary>
        public Cache(IEqualityComparer<TKey> comparer)
        {
            _items = new Dictionary<TKey, TValue>(comparer ?? EqualityComparer<TKey>.Default);
        }

        /// <summary>
        /// Gets or sets the state of the cache.
        /// </summary>
        public CacheState State { get; set; }

        /// <summary>
        /// Gets a copy of the values held.
        /// </summary>
        public IEnumerable<TValue> Values
        {
            get
            {
                lock (_lock)
                {
                    return _items.Values.ToList();
                }
            }
        }

        /// <summary>
        /// Gets a copy of the values held (as <see cref="ICache"/> shows them).
        /// </summary>
        System.Collections.IEnumerable ICache.Contents
        {
            get { return Values; }
        }

        /// <summary>
        /// Gets a copy of the keys held.
        /// </summary>
        public IEnumerable<TKey> TechnicalKeys
        {
            get
            {
                lock (_lock)
                {
                    return _items.Keys.ToList();
                }
            }
        }

        /// <summary>
        /// Adds a value (a key already held throws <see cref="ArgumentException"/>).
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            lock (_lock)
            {
                _items.Add(key, value);
            }
        }

        /// <summary>
        /// Adds or replaces a value under its key.
        /// </summary>
        public void Add(TValue value)
        {
            Add(new[] { value });
        }

        /// <summary>
        /// Adds or replaces each value under its key (its <see cref="EntityKey"/>, else its property marked with <see cref="KeyAttribute"/>);
        /// a null sequence adds nothing.
        /// </summary>
        public void Add(IEnumerable<TValue> values)
        {
            if (values == null)
            {
                return;
            }
            lock (_lock)
            {
                foreach (TValue value in values)
                {
                    _items[AsyncFullCache<TKey, TValue>.GetKey(value)] = value;
                }
            }
        }

        /// <summary>
        /// True when a value is held for the key.
        /// </summary>
        public bool ContainsByTechnicalKey(TKey key)
        {
            lock (_lock)
            {
                return _items.ContainsKey(key);
            }
        }

        /// <summary>
        /// The value held for the key (a key not held throws <see cref="KeyNotFoundException"/>).
        /// </summary>
        public TValue GetByTechnicalKey(TKey key)
        {
            lock (_lock)
            {
                return _items[key];
            }
        }

        /// <summary>
        /// Gets the value held for the key; false when there is none.
        /// </summary>
        public bool TryGetByTechnicalKey(TKey key, out TValue value)
        {
            lock (_lock)
            {
                return _items.TryGetValue(key, out value);
            }
        }

        /// <summary>
        /// Splits the keys into the values held for them and the keys not held.
        /// </summary>
        public void GetByTechnicalKeys(IEnumerable<TKey> keys, out IEnumerable<TValue> found, out IEnumerable<TKey> notFound)
        {
            if (keys == null)
            {
                throw new ArgumentNullException("keys");
            }
            List<TValue> values = new List<TValue>();
            List<TKey> missing = new List<TKey>();
            lock (_lock)
            {
                foreach (TKey key in keys)
                {
                    TValue value;
                    if (_items.TryGetValue(key, out value))
                    {
                        values.Add(value);
                    }
                    else
                    {
                        missing.Add(key);
                    }
                }
            }
            found = values;
            notFound = missing;
        }

        /// <summary>
        /// Removes the value held for the key; false when there was none.
        /// </summary>
        public bool RemoveByTechnicalKey(TKey key)
        {
            lock (_lock)
            {
                return _items.Remove(key);
            }
        }

        /// <summary>
        /// Removes the entries holding the value; false when none did.
        /// </summary>
        public bool Remove(TValue value)
        {
            lock (_lock)
            {
                List<TKey> keys = _items.Where(item => EqualityComparer<TValue>.Default.Equals(item.Value, value)).Select(item => item.Key).ToList();
                keys.ForEach(key => _items.Remove(key));
                return keys.Count > 0;
            }
        }

        /// <summary>
        /// Removes every value; the cache is <see cref="CacheState.Empty"/> again.
        /// </summary>
        public void Clear()
        {
            lock (_lock)
            {
                _items.Clear();
                State = CacheState.Empty;
            }
        }
    }
}
