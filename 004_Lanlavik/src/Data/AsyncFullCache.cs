using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Lanlavik.Data
{
    /// <summary>
    /// The whole list of an entity kept by technical key (thread-safe), loaded in one call of its callback: in the
    /// background once <see cref="PreloadAsync"/> is asked, else at the first read. Every read returns the errors
    /// of the load; a failed load is not kept, the next read asks again.
    /// </summary>
    public class AsyncFullCache<TKey, TValue>
    {
        private readonly Func<AsyncFullCacheCallBackEventArgs, BusinessResult<List<TValue>>> _loader;
        private readonly object _lock = new object();
        private Dictionary<TKey, TValue> _items = new Dictionary<TKey, TValue>();
        private bool _loaded;
        private object _parameter;
        private System.Threading.Tasks.Task<BusinessResult> _loading;
        private int _generation;

        /// <summary>
        /// Initializes an empty cache filled by <paramref name="loader"/>.
        /// </summary>
        public AsyncFullCache(Func<AsyncFullCacheCallBackEventArgs, BusinessResult<List<TValue>>> loader)
        {
            if (loader == null)
            {
                throw new ArgumentNullException("loader");
            }
            _loader = loader;
        }

        /// <summary>
        /// Starts loading the list in the background with <paramref name="parameter"/> (handed to the callback),
        /// unless it is loaded or being loaded already.
        /// </summary>
        public void PreloadAsync(object parameter = null)
        {
            lock (_lock)
            {
                if (_loaded || (_loading != null && !_loading.IsCompleted))
                {
                    return;
                }
                _parameter = parameter;
                int generation = _generation;
                _loading = System.Threading.Tasks.Task.Run(() => Load(parameter, generation));
            }
        }

        /// <summary>
        /// Gets a copy of the values, with the errors of the load.
        /// </summary>
        public BusinessResult<IEnumerable<TValue>> Values
        {
            get
            {
                var result = new BusinessResult<IEnumerable<TValue>>();
                result.Merge(EnsureLoaded());
                lock (_lock)
                {
                    result.Value = _items.Values.ToList();
                }
                return result;
            }
        }

        /// <summary>
        /// Tells whether a value is held for the key, with the errors of the load.
        /// </summary>
        public BusinessResult<bool> ContainsByTechnicalKey(TKey key)
        {
            var result = new BusinessResult<bool>();
            result.Merge(EnsureLoaded());
            lock (_lock)
            {
                result.Value = _items.ContainsKey(key);
            }
            return result;
        }

        /// <summary>
        /// Gets the value held for the key, with the errors of the load (a key not held throws
        /// <see cref="KeyNotFoundException"/> once the list is loaded).
        /// </summary>
        public BusinessResult<TValue> GetByTechnicalKey(TKey key)
        {
            var result = new BusinessResult<TValue>();
            result.Merge(EnsureLoaded());
            if (result.IsSuccess)
            {
                lock (_lock)
                {
                    result.Value = _items[key];
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the value held for the key (default when there is none), with the errors of the load.
        /// </summary>
        public BusinessResult<TValue> TryGetByTechnicalKey(TKey key)
        {
            var result = new BusinessResult<TValue>();
            result.Merge(EnsureLoaded());
            lock (_lock)
            {
                TValue value;
                if (_items.TryGetValue(key, out value))
                {
                    result.Value = value;
                }
            }
            return result;
        }

        /// <summary>
        /// Adds a value to the loaded list (a key already held throws <see cref="ArgumentException"/>); while the list
        /// is not loaded there is nothing to add to, its next load brings the value.
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            WaitLoading();
            lock (_lock)
            {
                if (_loaded)
                {
                    _items.Add(key, value);
                }
            }
        }

        /// <summary>
        /// Removes the value held for the key; false when there was none.
        /// </summary>
        public bool RemoveByTechnicalKey(TKey key)
        {
            WaitLoading();
            lock (_lock)
            {
                return _items.Remove(key);
            }
        }

        /// <summary>
        /// Empties the cache: the next read or preload asks the callback again (a load under way is dropped).
        /// </summary>
        public void Clear()
        {
            lock (_lock)
            {
                _generation++;
                _items = new Dictionary<TKey, TValue>();
                _loaded = false;
                _loading = null;
            }
        }

        private void WaitLoading()
        {
            System.Threading.Tasks.Task<BusinessResult> loading;
            lock (_lock)
            {
                loading = _loading;
            }
            if (loading != null)
            {
                loading.Wait();
            }
        }

        private BusinessResult EnsureLoaded()
        {
            System.Threading.Tasks.Task<BusinessResult> loading;
            bool loadHere = false;
            lock (_lock)
            {
                if (_loaded)
                {
                    return new BusinessResult();
                }
                loading = _loading;
                if (loading == null)
                {
                    // The first reader loads on its own thread; the others wait for that load.
                    object parameter = _parameter;
                    int generation = _generation;
                    loading = new System.Threading.Tasks.Task<BusinessResult>(() => Load(parameter, generation));
                    _loading = loading;
                    loadHere = true;
                }
            }
            if (loadHere)
            {
                loading.RunSynchronously();
            }
            try
            {
                return loading.GetAwaiter().GetResult();
            }
            finally
            {
                lock (_lock)
                {
                    // A failed load is given to one read; the next one asks again.
                    if (_loading == loading)
                    {
                        _loading = null;
                    }
                }
            }
        }

        private BusinessResult Load(object parameter, int generation)
        {
            BusinessResult<List<TValue>> loaded = _loader(new AsyncFullCacheCallBackEventArgs(parameter));
            var result = new BusinessResult();
            result.Merge(loaded);
            lock (_lock)
            {
                if (generation == _generation && result.IsSuccess)
                {
                    var items = new Dictionary<TKey, TValue>();
                    foreach (TValue value in loaded.Value ?? new List<TValue>())
                    {
                        items[GetKey(value)] = value;
                    }
                    _items = items;
                    _loaded = true;
                }
            }
            return result;
        }

        /// <summary>
        /// The key of a value: an <see cref="EntityKey"/> of its key properties, else the value of its property marked
        /// with <see cref="KeyAttribute"/>.
        /// </summary>
        internal static TKey GetKey(TValue value)
        {
            if (typeof(TKey) == typeof(EntityKey))
            {
                return (TKey)(object)EntityKey.GetKey(value);
            }
            PropertyInfo key = typeof(TValue).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(property => property.IsDefined(typeof(KeyAttribute), true) && typeof(TKey).IsAssignableFrom(property.PropertyType));
            if (key == null)
            {
                throw new InvalidOperationException(typeof(TValue).Name + " has no key property of type " + typeof(TKey).Name + ".");
            }
            return (TKey)key.GetValue(value, null);
        }
    }
}
